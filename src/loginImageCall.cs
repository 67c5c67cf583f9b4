/*
 * At start, fetches a JSON document naming an image link and a sentence. When the link is present,
 * it stores the sentence in line, sets link, and downloads that image into spriteIm. A failed
 * request only logs or stops, so spriteIm and line keep whatever they held before.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.IO;
using System;


public class loginImageCall : MonoBehaviour
{
    public Sprite spriteIm;
    public string line;
    public bool link;
    public static bool oneTimeOnly;

    void Start()
    {
        StartCoroutine(getLinkFunc());
    }

    IEnumerator getLinkFunc()
    {
        imageGet linkGet = new imageGet();
        using UnityWebRequest www = UnityWebRequest.Get("https://login-media.example/getImageLink");
        www.timeout = 4;
        yield return www.SendWebRequest();

        Debug.Log(www.downloadHandler.text);

        if (www.error == null)
        {
            // JsonUtility fills only the public fields of the [Serializable] imageGet whose names
            // match keys in the JSON.
            linkGet = JsonUtility.FromJson<imageGet>(www.downloadHandler.text);

            if (linkGet != null && !string.IsNullOrEmpty(linkGet.imageLink))
            {
                link = true;
                line = linkGet.sentence;
                StartCoroutine(getImage(linkGet.imageLink));
            }
        }
    }


    IEnumerator getImage(string media)
    {
        Debug.Log("sfndjkb");
        using var request = UnityWebRequestTexture.GetTexture(media);

        yield return request.SendWebRequest();

        if (request.error != null)
        {
            Debug.Log(request.error);
        }
        else
        {
            Texture2D myTexture = ((DownloadHandlerTexture)request.downloadHandler).texture;
            // The sprite covers the whole texture, with its pivot at the centre and 100 pixels per
            // unit.
            spriteIm = Sprite.Create(myTexture, new Rect(0, 0, myTexture.width, myTexture.height), new Vector2(0.5f, 0.5f), 100.0f);
        }
    }


    [Serializable]
    public class imageGet
    {

        public string imageLink;
        public string sentence;
    }

}
