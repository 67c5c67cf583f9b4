using UnityEngine;

/// <summary>
/// What sign-in leaves for the games: the retailer, the game API addresses, the scene to come back
/// to and the last network error.
/// </summary>
public class loginID : MonoBehaviour
{
    public static string url;
    public static string urlFour;
    public static string logedId;
    public static string networkError;
    public static int sceneBack;
}
