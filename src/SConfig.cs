/*
 * Global client settings: the parsed channel table, local paths and build flags, plus region, SDK
 * and feature checks that read the channel table by key. The table must be assigned before these
 * lookups mean anything; until then every key reads as an empty string.
 */
using IFUI;
using LitJson;
using UnityEngine;

public static class SConfig
{
    public static int StreamingMainVersion;
    public static JsonData stringChannel;
    public static string LocalPersistentDataPath;
    public static string LocalUIAssetDir;
    public static readonly bool UIDebug = false;
    public static readonly bool LogToScreen = false;
    public static readonly bool HideNGUIDrawCallGameObjectsInEditor = true;

    private static bool isChangePackage;

    public static string StreamingChannelFile
    {
        get { return "channel.txt"; }
    }

    /// <summary>
    /// Write-only half of the change-package flag; IsChangePackage below reads it.
    /// </summary>
    public static bool SetIsChangePackage
    {
        set { isChangePackage = value; }
    }

    public static bool IsChangePackage
    {
        get { return isChangePackage; }
    }

    public static int sdktype
    {
        get { return AppConf.SDKPlatform; }
    }

    public static bool IsOfficial
    {
        // SDK platform 0 marks the official build; every other value routes through AndroidSdk in
        // SdkFunc.
        get { return sdktype == 0; }
    }

    public static string BundleVersion
    {
        get { return Channel("bundleVersion"); }
    }

    public static string sdkChannelId_Name
    {
        get { return Channel("channelId"); }
    }

    public static string UrlGameLog
    {
        get { return AppConf.UrlGameLog; }
    }

    public static void CallOnChangeGraphicQuality(object sender)
    {
        LSingleton<MSettingData>.Instance.init();
    }

    public static bool ChannelSwitch(string key)
    {
        // Only the exact, case-sensitive text True switches a feature on; missing keys and a null
        // table read as off.
        return Channel(key) == "True";
    }

    public static string Channel(string key)
    {
        return stringChannel != null && stringChannel.ContainsKey(key) ? stringChannel[key].ToString() : "";
    }

    /// <summary>
    /// Must run before LocalUIAssetDir is read, because that field is null until then.
    /// </summary>
    public static void InitPaths()
    {
        LocalPersistentDataPath = AppConf.PersistentDataPath;
        LocalUIAssetDir = LocalPersistentDataPath + "ui/";
    }

    public static void TestUI()
    {
        UISingleton<UILogin>.Instance.CreateUI();
    }

    public static bool IsGoogleFunc()
    {
        // True on every platform other than the iPhone player, the editor included.
        return Application.platform != RuntimePlatform.IPhonePlayer;
    }

    public static bool IsBigVersion(int version)
    {
        // Inclusive: with StreamingMainVersion 3, IsBigVersion(3) is true and IsBigVersion(4) is
        // false.
        return StreamingMainVersion >= version;
    }

    public static bool IsJP()
    {
        return Channel("region") == "JP";
    }

    public static bool IsEN()
    {
        return Channel("region") == "EN";
    }

    public static bool IsOtb()
    {
        return Channel("region") == "OTB";
    }
}
