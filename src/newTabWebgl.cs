/*
 * Writes content to filename under Application.persistentDataPath, overwriting any existing file.
 */
using UnityEngine;

public class newTabWebgl : MonoBehaviour
{
    public void DownloadToFile(string content, string tickNum, string filename)
    {
        System.IO.File.WriteAllText(Application.persistentDataPath + "/" + filename, content);
    }
}
