/*
 * Builds the app's startup settings from the parsed launcher JSON, puts a version file into
 * persistent storage on first run, then creates the first scene objects and starts the game
 * plugin. Both folder paths end in "/" so that file names can be appended to them directly.
 */
using System.IO;
using LitJson;
using UnityEngine;

public static class Launcher
{
    public static string Streaming
    {
        // The StreamingAssets folder under Application.dataPath, with a trailing slash. Program
        // also reads launcher.json from this folder.
        get { return Path.Combine(Application.dataPath, "StreamingAssets") + "/"; }
    }

    public static void Start(JsonData conf)
    {
        string streaming = Streaming;
        string persistent = Application.persistentDataPath + "/";
        // CreateDirectory does nothing when the folder already exists. It has to run before
        // File.Copy below, which needs the target folder.
        Directory.CreateDirectory(persistent);
        AppConf.InitParam param = new AppConf.InitParam();
        param.CDNUrl = conf["CDNUrl"].ToString();
        param.PlatformKeyword = conf["PlatformKeyword"].ToString();
        param.Switch = conf["Switch"].ToString();
        param.CenterServerlUrl = conf["CenterServerlUrl"].ToString();
        param.UrlGameLog = conf["UrlGameLog"].ToString();
        param.UrlPush = conf["UrlPush"].ToString();
        param.StreamingAssetPathForWWW = streaming;
        param.PersistentDataPath = persistent;
        param.PersistentRootVersionFile = persistent + "Version.txt";
        param.PersistentRootVersionFileTemp = persistent + "Version.txt.tmp";
        // Version.txt is copied from streaming assets only when no persistent copy exists, so a
        // copy written on an earlier run is kept.
        if (!File.Exists(param.PersistentRootVersionFile))
        {
            File.Copy(streaming + "Version.txt", param.PersistentRootVersionFile);
        }
        AppConf.Init(param);
        AppConf.SetConfJson = conf;
        // LitJson's explicit int conversion needs "sdktype" stored as a JSON integer.
        AppConf.SetSDKPlatform = (int)conf["sdktype"];
        AppConf.SetLogoTexture = Resources.Load("logo");

        // The camera object also carries the AssetLoader and Fps components. GamePlugin starts
        // last, after AppConf has been filled.
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AssetLoader>();
        camera.AddComponent<Fps>();
        new GameObject("NpcMovie");
        new GamePlugin().Start(0);
    }
}
