/*
 * Runs as a coroutine that compares the local resource version with the CDN's and downloads newer
 * files into persistent storage. It reads the local version JSON, fetches Version.txt, and, if the
 * server's resVersion is higher, fetches each listed file in turn and writes it under
 * PersistentDataPath. The new version file is installed only after every file succeeds, so an
 * interrupted update is tried again on the next run. A start-of-game run then calls
 * Main.Instance.InitGame, after a failure as well as after success.
 */
using System.Collections;
using System.IO;
using LitJson;
using UnityEngine;

public class MainDownloadProcess : MonoBehaviour
{
    public IEnumerator CheckVersionAndDownload(DownloadType type)
    {
        // A missing or unparsable local version file throws here and ends the coroutine before
        // InitGame.
        JsonData local = JsonMapper.ToObject(File.ReadAllText(AppConf.PersistentRootVersionFile));
        AppConf.SetVersionDefPersistent = local;
        WWW www = new WWW(AppConf.UrlCDN_Platform_Switch_Dir + "Version.txt");
        while (!www.isDone)
        {
            yield return null;
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            LUtil.LogError(www.error);
        }
        else
        {
            JsonData server = JsonMapper.ToObject(www.text);
            AppConf.SetVersionDefServer = server;
            // Versions compare as integers, so 10 is newer than 9.
            if (int.Parse(server["resVersion"].ToString()) > int.Parse(local["resVersion"].ToString()))
            {
                bool fetched = true;
                foreach (JsonData file in server["files"])
                {
                    WWW fileWww = new WWW(AppConf.UrlCDN_Platform_Switch_Dir + file);
                    while (!fileWww.isDone)
                    {
                        yield return null;
                    }
                    if (!string.IsNullOrEmpty(fileWww.error))
                    {
                        LUtil.LogError(fileWww.error);
                        fetched = false;
                        // The first failed file stops the loop; files already written stay in
                        // place, but the version is not advanced.
                        break;
                    }
                    string path = AppConf.PersistentDataPath + file;
                    // Creates any folders the file's path needs.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, fileWww.bytes);
                }
                if (fetched)
                {
                    // The version is written to a temp file and then moved over the old one, so an
                    // interrupted write never leaves a partial version file.
                    File.WriteAllText(AppConf.PersistentRootVersionFileTemp, www.text);
                    File.Move(AppConf.PersistentRootVersionFileTemp, AppConf.PersistentRootVersionFile, true);
                }
            }
        }
        if (type == DownloadType.OnGameStart)
        {
            Main.Instance.InitGame();
        }
    }
}
