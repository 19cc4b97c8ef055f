/*
 * Counts every file under the project's data folder, subfolders included, once at Start and logs
 * the total.
 */
using UnityEngine;
using System.IO;

public class fileList : MonoBehaviour
{
    int count;
    // Start is called before the first frame update
    void Start()
    {
        DirectoryInfo dir = new DirectoryInfo(Application.dataPath);

        FileInfo[] files = dir.GetFiles("*", SearchOption.AllDirectories);

        foreach (FileInfo file in files)
        {
            count++;
        }

        Debug.Log("파일 개수 " + count.ToString());
    }

}
