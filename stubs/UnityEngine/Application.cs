// Stand-in for the Unity engine: Application paths, frame rate, reachability, platform and Quit, the device id (SystemInfo), Screen size and sleep, QualitySettings, PlayerPrefs (kept in a file under the persistent path) and Debug (log lines to standard error).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        private static string sDataPath;

        public static string dataPath
        {
            get
            {
                if (sDataPath == null)
                {
                    sDataPath = FindAssets(System.Environment.CurrentDirectory) ?? FindAssets(System.AppContext.BaseDirectory) ?? "Assets";
                }
                return sDataPath;
            }
        }

        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "Game");

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static bool isQuitting { get; internal set; }

        public static NetworkReachability internetReachability
        {
            // Only a local network or none is reported in this stub, unlike Unity, which also
            // tells a carrier data network apart.
            get { return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        public static RuntimePlatform platform
        {
            get { return System.OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : System.OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }

        public static void Quit()
        {
            Engine.Quit();
        }

        private static string FindAssets(string dir)
        {
            for (; dir != null; dir = Path.GetDirectoryName(dir))
            {
                string assets = Path.Combine(dir, "Assets");
                if (Directory.Exists(assets))
                {
                    return assets;
                }
            }
            return null;
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        WindowsEditor,
        LinuxPlayer,
        IPhonePlayer,
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            // Gives the host's machine name in this stub, unlike Unity, which gives an identifier
            // for the device itself.
            get { return System.Environment.MachineName; }
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }

        public static int width { get; set; } = 1280;

        public static int height { get; set; } = 720;
    }

    public static class QualitySettings
    {
        private static int sLevel;

        public static int masterTextureLimit { get; set; }

        public static void SetQualityLevel(int level)
        {
            sLevel = level;
        }

        public static int GetQualityLevel()
        {
            return sLevel;
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> sValues;
        private static string sPath;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (sValues == null || sPath != FilePath)
                {
                    sPath = FilePath;
                    sValues = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                }
                return sValues;
            }
        }

        private static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void SetString(string key, string value)
        {
            Values[key] = "s" + value;
            // The whole file is rewritten on every change in this stub, unlike Unity, which keeps
            // changes in memory until PlayerPrefs.Save or quit.
            Save();
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = "i" + value;
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            int result;
            return Values.TryGetValue(key, out value) && value[0] == 'i' && int.TryParse(value.Substring(1), out result) ? result : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Values.TryGetValue(key, out value) && value[0] == 's' ? value.Substring(1) : defaultValue;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            System.Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            System.Console.Error.WriteLine("Error: " + message);
        }
    }
}
