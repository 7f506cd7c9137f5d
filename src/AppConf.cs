/*
 * Holds hot-update configuration in process-wide static state. Init copies a caller-built
 * InitParam into a private static field, and read-only static properties pass its values through.
 * The remaining settings (SDK platform, logo and server-type flags, parsed JSON config, icon
 * objects, version definitions) each live in their own static field, written through a set-only
 * property and read through a matching get-only one. Nothing here checks values or stops reads
 * before Init.
 */
using LitJson;
using System;
using System.Security.Cryptography;


/****热更新相关****/

public class AppConf
{
    [Serializable]
    public struct InitParam
    {
        public string CDNUrl; //cdn根目录
        public string UrlCDN_Platform_Switch_Dir {
            get
            {
                // No separator is inserted after CDNUrl, so it must end with one. For example,
                // "cdn/", "android" and "on" give "cdn/android/on/". Null parts format as empty
                // text.
                return string.Format("{0}{1}/{2}/", CDNUrl,PlatformKeyword,Switch);
            }
        }
        
        public string PlatformKeyword;//平台资源关键字
        public string Switch;//可动态开关
        public string CenterServerlUrl;//前后端交互地址
        public string UrlGameLog;
        public string StreamingAssetPathForWWW;//www根路径,StreamingAsset
        public string PersistentDataPath;//IO根路径,Persistent
        public string ServerResourceVersion;
        public string UrlPush;

        /// <summary>
        /// version.txt文件
        /// </summary>
        public string PersistentRootVersionFile;
        public string PersistentRootVersionFileTemp;
    }
    
    
    /// <summary>
    /// Until Init runs this is the default struct, so every string property returns null and
    /// UrlCDN_Platform_Switch_Dir returns "//".
    /// </summary>
    private static InitParam initParam_;
    /// <summary>
    /// The struct is copied by value, so the caller's later edits to its own copy do not reach
    /// AppConf. A second call replaces every field at once.
    /// </summary>
    public static void Init(InitParam p)
    {
        initParam_=p;
    }

    #region Config

    //CenterServer
    public static string CenterServerUrl { get { return initParam_.CenterServerlUrl; } }
    public static string UrlGameLog { get { return initParam_.UrlGameLog; } }
    public static string UrlCDN_Platform_Switch_Dir { get { return initParam_.UrlCDN_Platform_Switch_Dir; } }
    
    //download
    public static string StreamingAssetPathForWWW { get { return initParam_.StreamingAssetPathForWWW; } }
    public static string PersistentDataPath { get { return initParam_.PersistentDataPath; } }
    public static string ServerResourceVersion { get { return initParam_.ServerResourceVersion; } }
    
    public static string UrlPush { get { return initParam_.UrlPush; } }


    //version.txt文件
    public static string PersistentRootVersionFile { get { return initParam_.PersistentRootVersionFile; } }
    public static string PersistentRootVersionFileTemp { get { return initParam_.PersistentRootVersionFileTemp; } }


    //通用参数
    protected static int m_SDKPlatform = 0;
    /// <summary>
    /// The Set* properties are write-only and separate from their getters, so callers assign (for
    /// example SetShowLogo = 0) and read through the unprefixed name.
    /// </summary>
    public static int SetSDKPlatform { set { m_SDKPlatform = value; } }
    public static int SDKPlatform { get { return m_SDKPlatform; } }

    /// <summary>
    /// Defaults to 1, unlike the other int flags, which start at 0.
    /// </summary>
    protected static int m_ShowLogo = 1;
    public static int SetShowLogo { set { m_ShowLogo = value; } }
    public static int ShowLogo { get { return m_ShowLogo; } }

    protected static int m_ShowServerType = 0;
    public static int SetShowServerType { set { m_ShowServerType = value; } }
    public static int ShowServerType { get { return m_ShowServerType; } }

    protected static JsonData m_ConfJson;
    public static JsonData SetConfJson { set { m_ConfJson = value; } }
    public static JsonData ConfJson { get { return m_ConfJson; } }

    protected static object m_LogoTexture;
    public static object SetLogoTexture { set { m_LogoTexture = value; } }
    public static object LogoTexture { get { return m_LogoTexture; } }

    protected static object m_DownloadIconEx;
    public static object SetDownloadIconEx { set { m_DownloadIconEx = value; } }
    public static object DownloadIconEx { get { return m_DownloadIconEx; } }

    protected static object m_MainIconEx;
    public static object SetMainIconEx { set { m_MainIconEx = value; } }
    public static object MainIconEx { get { return m_MainIconEx; } }


    /// <summary>
    /// The three version definitions are untyped objects that start null. AppConf only stores and
    /// returns them.
    /// </summary>
    static object m_VersionDefPersistent = null;
    public static object SetVersionDefPersistent { set { m_VersionDefPersistent = value; } }

    static object m_VersionDefStreaming = null;
    public static object SetVersionDefStreaming { set { m_VersionDefStreaming = value; } }

    static object m_VersionDefServer = null;
    public static object SetVersionDefServer { set { m_VersionDefServer = value; } }


    public static object VersionDefPersistent { get { return m_VersionDefPersistent; } }
    public static object VersionDefStreaming { get { return m_VersionDefStreaming; } }
    public static object VersionDefServer { get { return m_VersionDefServer; } }

    #endregion
}
