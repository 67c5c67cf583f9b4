// Sign-in stand-in (scene 0): the real sign-in service is not rebuilt. It signs the retailer in,
// gives loginID the game API addresses (answered by the server stand-in, stubs/server), keeps the
// banner call (logIm) and the last tickets (allVal) across scene loads, and shows a network error.
using TMPro;
using UnityEngine;

public static class SignIn
{
    public static string retailer = "1001";

    public static void Build()
    {
        loginID.logedId = retailer;
        loginID.url = "https://api0.lottery.example/Home/";
        loginID.urlFour = "https://card.lottery.example/Home/";
        if (GameObject.Find("logIm") == null)
        {
            GameObject logIm = new GameObject("logIm");
            logIm.AddComponent<loginImageCall>();
            Object.DontDestroyOnLoad(logIm);
            GameObject allVal = new GameObject("allVal");
            allVal.AddComponent<allval>();
            Object.DontDestroyOnLoad(allVal);
        }
        Make.Text("networkError", null, loginID.networkError);
    }
}
