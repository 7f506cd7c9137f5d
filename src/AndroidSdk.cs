/*
 * Forwards the game's platform requests to the Android activity through JNI. The constructor
 * fetches the current Unity activity once into jo, and every method then calls a Java method on it
 * by name. Most methods switch on SConfig.sdktype cast to SDKType, so one build chooses the Java
 * method name and argument list for its configured channel SDK; a few methods call the same Java
 * method for every type. Many branches read shared game state at call time, such as the current
 * server from MCenterServer and the actor from MRole, so those calls need a selected server and a
 * loaded role. Several branches report back to the game through SdkFunc.
 */
using UnityEngine;
using System;
using System.Diagnostics;

/// <summary>
/// Singleton bridge, reached through LSingleton&lt;AndroidSdk&gt;, whose methods translate
/// game-level actions into Java calls on the activity held in jo.
/// </summary>
public class AndroidSdk : LSingleton<AndroidSdk>
{
    /// <summary>
    /// The Unity player's current Android activity, set once in the constructor. Every method below
    /// calls it without a null check, so all of them require that lookup to have succeeded.
    /// </summary>
    AndroidJavaObject jo;

    /// <summary>
    /// Looks up the activity when the singleton is created. Any exception is caught and logged,
    /// which leaves jo unassigned rather than stopping construction.
    /// </summary>
    public AndroidSdk()
    {
        try
        {
            // Turns on Unity's JNI debug logging, so each Java lookup made through jo is also
            // traced in the device log.
            AndroidJNIHelper.debug = true;
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            // Reads the static currentActivity field of UnityPlayer; the Java methods called later
            // by name must be defined on that activity.
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            // Only logs the result; a null jo is reported here but not otherwise handled.
            if (jo != null)
                UnityEngine.Debug.Log(jo);
            else
                UnityEngine.Debug.Log("get static object fail ***");
        }
        catch (Exception e)
        {
            // The exception text goes to the error log, and construction continues with jo still
            // null.
            UnityEngine.Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// Calls the SDK's SdkInit with the argument list its type expects. AndroidJavaObject.Call
    /// picks the Java overload from the C# argument types, so an int, a string or a bool here must
    /// match the Java signature exactly. Most types then call SdkFunc.Instance.OnInit immediately;
    /// the types without that call get no OnInit from this method.
    /// </summary>
    public void Init(string appId, string appKey)  
    {
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_byyc:
                // int.Parse throws on an appId that is not a plain integer, so for this type appId
                // must hold digits, for example "10086" becomes 10086.
                jo.Call("SdkInit", int.Parse(appId));
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_YYHXWei:
                jo.Call("SdkInit", appId, appKey);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_zynh_rongpan:
                jo.Call("SdkInit", appId, appKey);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_360:
                jo.Call("SdkInit");
                break;
            case SDKType.SD_uc:
                // Passes three int zeros and a bool false, so the Java side needs an (int, int,
                // int, boolean) SdkInit overload.
                jo.Call("SdkInit", 0, 0, 0, false);
                break;
            case SDKType.SD_dl:
                jo.Call("SdkInit", int.Parse(appId), appKey);
                break;
            case SDKType.SD_changxiangma:
                // Besides appId and appKey, reads the "packetid" and "signkey" entries from
                // SdkFunc's curIdAndKey, so those entries must be filled before Init runs for this
                // type.
                jo.Call("SdkInit", appId, appKey, SdkFunc.Instance.curIdAndKey["packetid"], SdkFunc.Instance.curIdAndKey["signkey"], 1);
                break;
            case SDKType.SD_xyz:
                jo.Call("SdkInit",appId);
                break;
            case SDKType.SD_qjy:
                jo.Call("SdkInit", appId, appKey);
                break;
            case SDKType.SD_ppzs:
                jo.Call("SdkInit", appId, appKey);
                break;
            case SDKType.SD_youku:
                jo.Call("SdkInit", appId, appKey, "901", "1");
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_yyhxw:
                jo.Call("SdkInit", appId, appKey);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_eQSdk:
                jo.Call("SdkInit");
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_zydd:
                jo.Call("SdkInit", appId, appKey);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_vivo:
                // The only case that calls OnInit without calling any Java SdkInit first.
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_xiaomi:
                jo.Call("SdkInit");
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_oppo_static:
                // Same int conversion of appId as the first case, but unlike SD_oppo it does not
                // call OnInit.
                jo.Call("SdkInit", int.Parse(appId), appKey);
                break;
            case SDKType.SD_oppo:
                jo.Call("SdkInit", appId, appKey);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_zynh_zhuleng:
                jo.Call("SdkInit", appKey);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_shandianwangluo:
                jo.Call("SdkInit", appId);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_lianxiang:
                jo.Call("SdkInit", appId, appKey);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_huawei:
                // This type needs seven extra string arguments, which are declared locally and
                // passed after appId in a single eight-string call.
                string sCpId = "YOUR_HUAWEI_CP_ID",
                      sPayId = "YOUR_HUAWEI_PAY_ID",
                      sRSAPriKey = "YOUR_RSA_PRIVATE_KEY",
                      sHuaWeiRsaPubKey = "YOUR_HUAWEI_RSA_PUBLIC_KEY",
                      sRSAPriKeyFor3des = "YOUR_RSA_PRIVATE_KEY_FOR_3DES",
                      sCompanyName = "Example Games Co., Ltd.",
                      sUrl = "http://pay-a.example/pay_huawei.php";
                jo.Call("SdkInit", appId, sCpId, sPayId, sRSAPriKey, sHuaWeiRsaPubKey, sRSAPriKeyFor3des, sCompanyName, sUrl);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_wanpu:
                jo.Call("SdkInit");
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_ppzhuanshi:
                jo.Call("SdkInit", appId, appKey);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_samsung:
                jo.Call("SdkInit", appId, appKey);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_kulian:
                jo.Call("SdkInit", appId, appKey);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_lewan:
                // These locals are passed after appId and appKey; note the Java order is public
                // key, private key, SDK name, then URL.
                string lewanPubKey = "YOUR_LEWAN_RSA_PUBLIC_KEY",
                      lewanPriKey = "YOUR_LEWAN_RSA_PRIVATE_KEY",
                      lewanUrl = "http://pay-b.example/pay_lewan.php",
                      lewanSdkName = "SD_lewan";
                jo.Call("SdkInit", appId, appKey, lewanPubKey, lewanPriKey, lewanSdkName, lewanUrl);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_egg:
                jo.Call("SdkInit");
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_360exg:
                string exgAppId = "YOUR_APP_ID",
                      exgAppKey = "",
                      gameCode = "zslm";
                // gameCode goes first here, ahead of the ids, unlike the other three-argument
                // initialisations.
                jo.Call("SdkInit", gameCode, exgAppId, exgAppKey);
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_egame:
                jo.Call("SdkInit");
                // A second Java init for ReYun, keyed by the channel name from
                // SConfig.sdkChannelId_Name, runs right after SdkInit.
                jo.Call("SdkInit_ReYun", "YOUR_REYUN_APP_KEY_1", SConfig.sdkChannelId_Name);
                SdkFunc.Instance.OnInit();
                // Caches the device id returned by Java in MOtherCache.deviceId once OnInit has
                // run.
                MOtherCache.deviceId = jo.Call<string>("DeviceId");
                break;
            case SDKType.SD_meizu:
                jo.Call("SdkInit");
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_yihuiwu_jquan:
                jo.Call("SdkInit", appId);
                jo.Call("SdkInit_ReYun", "YOUR_REYUN_APP_KEY_2", SConfig.sdkChannelId_Name);
                SdkFunc.Instance.OnInit();
                // Same ReYun init and device id caching as the SD_egame case, but SdkInit receives
                // appId.
                MOtherCache.deviceId = jo.Call<string>("DeviceId");
                break;
            case SDKType.SD_zynh_dewu:
                jo.Call("SdkInit");
                SdkFunc.Instance.OnInit();
                break;
            case SDKType.SD_dewu_fixed_pay:
            case SDKType.SD_dewu_fixed_pay2:
                jo.Call("SdkInit");
                SdkFunc.Instance.OnInit();
                break;
            // These six types share one path that also starts SdkFunc's party-track setup after
            // OnInit.
            case SDKType.SD_569:
            case SDKType.SD_zynh_dewu_rongpan:
            case SDKType.SD_zynh_dewu_tuxing:
            case SDKType.SD_zynh_yingyonghui_tuxing:
            case SDKType.SD_zynh_yingyonghui_tuxing2:
            case SDKType.SD_aas:
                jo.Call("SdkInit");
                SdkFunc.Instance.OnInit();
                SdkFunc.Instance.InitPartyTrack();
                break;
            default:
                break;
        }
        // Logged for every type, including unknown types that take the default branch and do
        // nothing.
        LUtil.Log("SPlatform_Android--Init!", LUtil.LogType.Normal, false);
    }
    /// <summary>
    /// Only SD_egame has an automatic login; for any other type this method makes no Java call.
    /// </summary>
    public void LoginAuto()
    {
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_egame:
                jo.Call("SdkLoginAuto");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Starts the SDK login. Most types call a no-argument SdkLogin through the default branch, and
    /// the listed cases differ only in the argument passed.
    /// </summary>
    public void Login()
    {
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_oppo:
                jo.Call("SdkLogin");
                // For SD_oppo the floating bar is shown right after login starts; ShowBar has an
                // SD_oppo case, so this reaches SdkShowBar.
                ShowBar();  
                break;
            case SDKType.SD_zynh_zhuleng:
                jo.Call("SdkLogin",true);
                break;
            case SDKType.SD_shandianwangluo:
                jo.Call("SdkLogin");
                break;
            case SDKType.SD_egame:
                // Passes MTencentInfo's PlatformType, so that value must be set before Login runs
                // for this type.
                jo.Call("SdkLogin", MTencentInfo.Instance.PlatformType);
                break;
            case SDKType.SD_yihuiwu_jquan:
                jo.Call("SdkLogin");
                break;
            case SDKType.SD_oppo_static:
                // Passes the fixed string "001" as the single login argument.
                jo.Call("SdkLogin", "001");
                break;
            default:
                jo.Call("SdkLogin");
                break;
        }
    }
    /// <summary>
    /// Has only a default branch, so every SDK type calls the same no-argument SdkSwitchAccount.
    /// </summary>
    public void SwitchAccount()
    { 
        switch ((SDKType)SConfig.sdktype)
        {
            default:
                jo.Call("SdkSwitchAccount");
                break;
        } 
    }
    /// <summary>
    /// Issues the SDK's SdkPay with the subset of order data its type takes. Casts decide both the
    /// value and the Java signature: (int)price truncates, so 6.99 becomes 6, while (int)(price *
    /// 100) converts to the smallest unit, so 6.0 becomes 600. Several types ignore the order
    /// arguments and read the current server and actor instead. Unknown types make no call.
    /// </summary>
    public void Pay(string billNo, string goodsInfo, double price, string productId, string productName, int num, string time, int goodsid, string signature)
    {
        // Scratch locals that individual cases fill before their Java call.
        string[] aTmp;
        int nTmp;
        string sTmp;
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_byyc:
                jo.Call("SdkPay", productId, productName, billNo);
                break;
            case SDKType.SD_YYHXWei:
                jo.Call("SdkPay", billNo, goodsInfo, (int)price);
                break;
            case SDKType.SD_zynh_rongpan:
                jo.Call("SdkPay", billNo, goodsInfo, (int)price);
                break;
            case SDKType.SD_360:
                // Price is sent as a string in hundredths, so 6.0 is sent as "600", along with
                // role id, nick, the uid from MCacheInfo and the access token from MOtherCache.
                jo.Call("SdkPay", billNo, "1", "http://pay-b.example/pay_360.php"
                    , productId, productName, MRole.Instance.eRole.id.ToString(), MRole.Instance.eRole.nick,
                     "女神雅典娜", (price * 100).ToString(), MCacheInfo.Instance.uid, MOtherCache.Instance.accessToken);
                break;
            case SDKType.SD_uc:
                jo.Call("SdkPay", billNo, (float)price, "http://pay-a.example/pay_uc.php");
                break;
            case SDKType.SD_dl:
                jo.Call("SdkPay", billNo, goodsInfo, productId, productName, price, num);
                break;
            case SDKType.SD_changxiangma:
                // Server merge_id is narrowed to int here, while the next case sends it as a
                // string, so the two Java signatures differ.
                jo.Call("SdkPay", (int)MCenterServer.Instance.GetCurServerInfo().merge_id, billNo, productName, (int)price);
                break;
            case SDKType.SD_xyz:
                jo.Call("SdkPay", MCenterServer.Instance.GetCurServerInfo().merge_id.ToString(), MRole.Instance.eActor.id.ToString(), billNo, (int)price);
                break;
            case SDKType.SD_qjy:
                jo.Call("SdkPay", (int)MCenterServer.Instance.GetCurServerInfo().merge_id, billNo, (int)price);
                break;
            case SDKType.SD_ppzs:
                jo.Call("SdkPay", (int)MCenterServer.Instance.GetCurServerInfo().merge_id, billNo, (int)price);
                break;
            case SDKType.SD_youku:
                jo.Call("SdkPay", billNo, productName, (float)price);
                break;
            case SDKType.SD_yyhxw:
                jo.Call("SdkPay", billNo, productName, (float)price);
                break;
            case SDKType.SD_eQSdk:
                jo.Call("SdkPay", billNo, (price * 100).ToString(), "0", "");
                break;
            case SDKType.SD_zydd:
                jo.Call("SdkPay", billNo, (int)price, productName, goodsInfo);
                break;
            case SDKType.SD_xiaomi:
                // Only aTmp[3], the plus sign, is used: it is removed from goodsInfo and
                // productName before the call, so "Gem+10" becomes "Gem10".
                aTmp = new string[] { "%", "&", "#", "+" };
                if (goodsInfo.Contains(aTmp[3]))
                {
                    goodsInfo = goodsInfo.Replace(aTmp[3], "");
                }
                if (productName.Contains(aTmp[3]))
                {
                    productName = productName.Replace(aTmp[3], "");
                }
                // Truncated int price comes first here, followed by goodsInfo, productId,
                // productName and billNo.
                jo.Call("SdkPay", (int)price, goodsInfo, productId, productName, billNo);
                break;
            case SDKType.SD_oppo_static:
                // Price is sent through double.ToString, so 6.0 is sent as "6", followed by a
                // fixed count of 1 and the merge_id as a string.
                jo.Call("SdkPay", billNo, price.ToString(),
                   productName, 1, productId, LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString());
                break;
            case SDKType.SD_oppo:
                // Sends the price in hundredths as an int, so 12.5 becomes 1250.
                jo.Call("SdkPay", billNo, productId, (int)(price * 100),
                    productName, goodsInfo, "http://pay-a.example/pay_oppo.php", 1);
                break;
            case SDKType.SD_vivo:
                jo.Call("SdkPay", billNo, goodsInfo, (int)(price * 100));
                break;
            case SDKType.SD_zynh_zhuleng:
                jo.Call("SdkPay", billNo, time); 
                break;
            case SDKType.SD_lianxiang:
                jo.Call("SdkPay", billNo, (int)price, "http://pay-a.example/pay_lenovo.php", goodsid);
                break;
            case SDKType.SD_huawei:
                // Appends ".00" to the price string, so a price of 6 is sent as "6.00".
                jo.Call("SdkPay", billNo, productName, goodsInfo, price.ToString() + ".00");
                break;
            case SDKType.SD_shandianwangluo:
            case SDKType.SD_egame:
            case SDKType.SD_yihuiwu_jquan:
                // These three types pass only MTencentInfo's tokenUrl and ignore every order
                // argument.
                jo.Call("SdkPay", MTencentInfo.Instance.tokenUrl);
                break;
            case SDKType.SD_wanpu:
                // The second amount casts before multiplying, so for 6.5 the first amount is
                // (int)650.0 = 650 and the second is 6 * 10 = 60.
                jo.Call("SdkPay", (int)(price * 100), productName, (int)price * 10, billNo, "http://pay-a.example/pay_wanpu.php");
                break;
            case SDKType.SD_ppzhuanshi:
                jo.Call("SdkPay", billNo, (int)price, productName);
                break;
            case SDKType.SD_samsung:
                jo.Call("SdkPay", billNo, (int)price, productName);
                break;
            case SDKType.SD_kulian:
                jo.Call("SdkPay", billNo, (int)price, productName);
                break;
            case SDKType.SD_lewan:
                jo.Call("SdkPay", billNo, time, price.ToString(), productId, LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString());
                break;
            case SDKType.SD_egg:
                // The only case that passes signature; price goes through as a Java double.
                jo.Call("SdkPay", billNo, price, productName, goodsInfo, signature);
                break;
            case SDKType.SD_360exg:
                nTmp = 1;
                // nTmp is fixed to 1 and sent as an int after the price string.
                jo.Call("SdkPay", billNo, price.ToString(), nTmp);
                break;
            case SDKType.SD_meizu:
                // Sends server id and title and the actor's nick and level as an int, plus the
                // truncated price, with billNo as the only order field.
                jo.Call("SdkPay", billNo,  

                   LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString()
                   ,LSingleton<MCenterServer>.Instance.GetCurServerInfo().title, LSingleton<MRole>.Instance.eActor.nick, (int)LSingleton<MRole>.Instance.eActor.level, (int)price);
                break;
            case SDKType.SD_zynh_dewu:
                jo.Call("SdkPay", billNo, price.ToString(), goodsInfo, productName);
                break;
            case SDKType.SD_dewu_fixed_pay:
            case SDKType.SD_dewu_fixed_pay2:
                // Uses merge_id when it is non-zero and otherwise the server's own id, so merge_id
                // 0 with id 17 gives "17" and merge_id 5 gives "5". No order fields besides these
                // server and actor values are sent.
                sTmp = LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id == 0 ? LSingleton<MCenterServer>.Instance.GetCurServerInfo().id.ToString() : LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString();
                jo.Call("SdkPay", sTmp, LSingleton<MCenterServer>.Instance.GetCurServerInfo().title, LSingleton<MRole>.Instance.eActor.id.ToString(), LSingleton<MRole>.Instance.eActor.nick);
                break;
            case SDKType.SD_569:
                // Sends the fixed int 25 between the truncated price and billNo.
                jo.Call("SdkPay",productId, (int)price,25, billNo);
                break;
            case SDKType.SD_zynh_dewu_rongpan:
            case SDKType.SD_zynh_dewu_tuxing:
            case SDKType.SD_zynh_yingyonghui_tuxing:
            case SDKType.SD_zynh_yingyonghui_tuxing2:
            case SDKType.SD_aas:
                // Price goes through Math.Round to two decimals and stays a double, so 6.499 is
                // sent as 6.5.
                jo.Call("SdkPay", productId, billNo, LSingleton<MRole>.Instance.eActor.id.ToString(),
                    LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString(),
                    LSingleton<MRole>.Instance.eActor.nick,
                    LSingleton<MRole>.Instance.eActor.level.ToString(),
                    Math.Round(price, 2));
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Calls SdkQuit for every SDK type.
    /// </summary>
    public void ShowQuit()
    {
        jo.Call("SdkQuit");
    }
    /// <summary>
    /// Only SD_dl forwards the pause, with background defaulting to true.
    /// </summary>
    public void ShowPause(bool background = true)
    {
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_dl:
                jo.Call("SdkPause", background);
                break;
            default:
                break;
        }
    }
    public void ShowBBS()
    { 
        // The two fixed-pay types pass the server title and the actor nick to the BBS call; every
        // other type calls it with no arguments.
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_dewu_fixed_pay:
            case SDKType.SD_dewu_fixed_pay2:
                jo.Call("SdkBBS", LSingleton<MCenterServer>.Instance.GetCurServerInfo().title, LSingleton<MRole>.Instance.eActor.nick);
                break;
            default:
                jo.Call("SdkBBS");
                break;
        }
    }
    /// <summary>
    /// Picks the server id the same way as the fixed-pay branch of Pay and prefixes the literal
    /// "4062", so merge_id 0 with id 17 sends "406217". No SDK type check is made.
    /// </summary>
    public void SetServerID()
    {
        string id;
        id = LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id == 0 ? LSingleton<MCenterServer>.Instance.GetCurServerInfo().id.ToString() : LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString();
        jo.Call("SetServerId", "4062"+id);
    }
    /// <summary>
    /// Logs out through the SDK. Which side acts depends on the type: some call Java and then
    /// SdkFunc.OnLogOut, some call only OnLogOut, and some call only Java.
    /// </summary>
    public void LogOut()
    { 
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_xiaomi:
            case SDKType.SD_huawei:
            case SDKType.SD_lewan:
                jo.Call("SdkLogOut");
                // OnLogOut runs right after the Java call, so the game-side logout does not wait
                // for any Java callback.
                SdkFunc.Instance.OnLogOut();
                break;
            case SDKType.SD_oppo:
            case SDKType.SD_oppo_static:
            case SDKType.SD_360exg:
                // For these types no Java call is made; only the game-side logout runs.
                SdkFunc.Instance.OnLogOut();
                break;
            case SDKType.SD_zydd:
                jo.Call("SdkLogOut");
                break;
            case SDKType.SD_YYHXWei:
                // SD_YYHXWei does nothing on logout.
                break;
            case SDKType.SD_569:
                // This type uses a differently named Java method, SdkLoginOut.
                jo.Call("SdkLoginOut");
                break;
            default:
                jo.Call("SdkLogOut");
                break;
        }
    }
    /// <summary>
    /// Shows the SDK floating bar for the listed types and does nothing for the rest. HideBar keeps
    /// the same two type lists, so a type added here needs adding there too.
    /// </summary>
    public void ShowBar()
    {
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_uc:
            case SDKType.SD_dl:
            case SDKType.SD_qjy:
            case SDKType.SD_yyhxw:
            case SDKType.SD_changxiangma:
            case SDKType.SD_oppo:
            case SDKType.SD_huawei:
            case SDKType.SD_ppzs:
            case SDKType.SD_lewan:
                jo.Call("SdkShowBar");
                break;
            case SDKType.SD_zynh_dewu_rongpan:
            case SDKType.SD_zynh_dewu_tuxing:
            case SDKType.SD_zynh_yingyonghui_tuxing:
            case SDKType.SD_zynh_yingyonghui_tuxing2:
            case SDKType.SD_aas:
                jo.Call("SdkShowBar");
                break;
            default:
                break;
        }
    }
    public void HideBar()
    {
        // Logged for every type, before the switch decides whether any Java call happens.
        LUtil.Log("HideBar!!!!",LUtil.LogType.Normal,false);
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_uc:
            case SDKType.SD_dl:
            case SDKType.SD_qjy:
            case SDKType.SD_yyhxw:
            case SDKType.SD_changxiangma:
            case SDKType.SD_oppo:
            case SDKType.SD_huawei:
            case SDKType.SD_ppzs:
            case SDKType.SD_lewan:
                jo.Call("SdkHideBar");
                break;
            case SDKType.SD_zynh_dewu_rongpan:
            case SDKType.SD_zynh_dewu_tuxing:
            case SDKType.SD_zynh_yingyonghui_tuxing:
            case SDKType.SD_zynh_yingyonghui_tuxing2:
            case SDKType.SD_aas:
                jo.Call("SdkHideBar");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Reports role and zone data after a role is known. The Java method name and argument order
    /// vary by type, and the listed no-op cases behave the same as the default.
    /// </summary>
    public void UpExternData(string roleId, string roleName, string roleLevel, int zoneId, string zoneName)
    {
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_uc:
                jo.Call("SdkUpExternData", roleId, roleName, roleLevel, zoneId, zoneName);
                break;
            case SDKType.SD_changxiangma:
                // Same method name as the SD_uc case but without roleId, so Java needs a
                // four-argument overload.
                jo.Call("SdkUpExternData",  roleName, roleLevel, zoneId, zoneName);
                break;
            case SDKType.SD_ppzhuanshi:
                // These three types share an identical call that sends zoneId as a string first.
                jo.Call("SdkSubmitRoleInfo", zoneId.ToString(), zoneName, roleId, roleName, roleLevel);
                break;
            case SDKType.SD_samsung:
                jo.Call("SdkSubmitRoleInfo", zoneId.ToString(), zoneName, roleId, roleName, roleLevel);
                break;
            case SDKType.SD_kulian:
                jo.Call("SdkSubmitRoleInfo", zoneId.ToString(), zoneName, roleId, roleName, roleLevel);
                break;
            case SDKType.SD_oppo:
                int gameId = 0;
                // Always sends 0 as the int gameId, with zoneId converted to a string.
                jo.Call("SdkSubmitRoleInfo",  gameId, zoneId.ToString(), roleName, roleLevel);
                break;
            case SDKType.SD_360exg:
                // Despite feeding role data, this type calls SdkGetUserInfo with the zone and role
                // ids.
                jo.Call("SdkGetUserInfo", zoneId.ToString(), roleId);
                break;
            case SDKType.SD_lewan:
                jo.Call("SdkUpRoleInfo", roleName, roleLevel, LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString());
                break;
            case SDKType.SD_egame:
                // SendIsRegist runs for every version. The ReYun login below runs only when
                // IsBigVersion(141) is true, and EnterGame sends role info only when it is false.
                LSingleton<CCenterServer>.Instance.SendIsRegist();
                if (SConfig.IsBigVersion(141))
                {
                    // int.Parse throws if roleLevel is not an integer string, for example "45"
                    // becomes 45.
                    jo.Call("SdkLogin_ReYun", int.Parse(roleLevel), MCenterServer.Instance.GetCurServerInfo().merge_id.ToString(), MOtherCache.openId);
                }
                break;
            case SDKType.SD_yihuiwu_jquan:
                LSingleton<CCenterServer>.Instance.SendIsRegist();
                if (SConfig.IsBigVersion(141))
                {
                    jo.Call("SdkLogin_ReYun", int.Parse(roleLevel), MCenterServer.Instance.GetCurServerInfo().merge_id.ToString(), MOtherCache.openId);
                }
                break;
            case SDKType.SD_meizu:
                // Uses the current server's merge_id and title instead of the zoneId and zoneName
                // arguments, and parses roleLevel to an int.
                jo.Call("SdkUpRoleInfo", LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString(), LSingleton<MCenterServer>.Instance.GetCurServerInfo().title, roleName, int.Parse(roleLevel));
                break;
            case SDKType.SD_huawei:
            case SDKType.SD_xyz:
            case SDKType.SD_lianxiang:
            case SDKType.SD_shandianwangluo:
            case SDKType.SD_wanpu:
            case SDKType.SD_qjy:
            case SDKType.SD_egg:
            case SDKType.SD_ppzs:
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Sends the ReYun registration with the cached openId and the server merge_id whenever
    /// IsBigVersion(141) is true, with no SDK type check.
    /// </summary>
    public void Rigist_ReYun()
    {
        if (SConfig.IsBigVersion(141))
        {
            jo.Call("SdkRegist_ReYun", MOtherCache.openId, MCenterServer.Instance.GetCurServerInfo().merge_id.ToString());
        }
    }
    /// <summary>
    /// Reports role creation only for SD_changxiangma and SD_xyz; with no default branch, other
    /// types make no call.
    /// </summary>
    public void CreateRole(string roleId, string roleName, string roleLevel, int zoneId, string zoneName)
    {
        switch ((SDKType)SConfig.sdktype)
        { 
            case SDKType.SD_changxiangma:
                jo.Call("SdkCreateRole", roleName, roleLevel, zoneId, zoneName);
                break;
            case SDKType.SD_xyz:
                jo.Call("SdkCreateRole", zoneId.ToString());
                break;
             
        }
    }
    /// <summary>
    /// Forwards the user id and token to SdkAntiAddictionQuery for every SDK type.
    /// </summary>
    public void SdkAntiAddictionQuery(string userId, string accessToken)
    {
        jo.Call("SdkAntiAddictionQuery", userId, accessToken);
    }
    /// <summary>
    /// Called the same way for every SDK type.
    /// </summary>
    public void SdkRealNameRegister(string qihooUserId)
    {
        jo.Call("SdkRealNameRegister", qihooUserId);
    }
    /// <summary>
    /// Only SD_byyc triggers an SDK update check.
    /// </summary>
    public void Upgrade()
    {
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_byyc:
                jo.Call("SdkUpdate");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Returns the Java auth code for SD_byyc and an empty string for every other type.
    /// </summary>
    public string AuthCode()
    {
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_byyc:
                return jo.Call<string>("SdkAuthCode");
            default:
                break;
        }
        return "";
    }
    /// <summary>
    /// Unconditional getter; the Java string is returned as a C# string.
    /// </summary>
    public string UserId()
    {
        return jo.Call<string>("SdkUid");
    }

    public string TimeStamp()
    {
        return jo.Call<string>("SdkTimeStamp"); 
    }
    public string Sign()
    {
        return jo.Call<string>("SdkSign");
    }
    /// <summary>
    /// Tells the SDK that the player has entered the game. Unlisted types make no call, and
    /// SD_meizu explicitly does nothing.
    /// </summary>
    public void EnterGame()
    {
        switch ((SDKType)SConfig.sdktype)
        {
            case SDKType.SD_eQSdk:
                jo.Call("SdkEnterGame");
                break;
            case SDKType.SD_xyz:
                jo.Call("SdkEnterGame", LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString());
                break;
            case SDKType.SD_qjy:
                jo.Call("SdkEnterGame");
                break;
            case SDKType.SD_ppzs:
                jo.Call("SdkEnterGame");
                break;
            case SDKType.SD_lewan:
                jo.Call("SdkEnterGame", LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString());
                break;
            case SDKType.SD_egame:
                // The inverse of the IsBigVersion(141) check in UpExternData: older versions send
                // role info to the center server here instead.
                if (!SConfig.IsBigVersion(141))
                {
                    LSingleton<CCenterServer>.Instance.SendRoleInfo();
                }
                break;
            case SDKType.SD_zynh_dewu_rongpan:
            case SDKType.SD_zynh_dewu_tuxing:
            case SDKType.SD_zynh_yingyonghui_tuxing:
            case SDKType.SD_zynh_yingyonghui_tuxing2:
            case SDKType.SD_aas:
                // Sends actor id, merge_id, nick and level as strings, followed by an empty fifth
                // string.
                jo.Call("SdkEnterGame", LSingleton<MRole>.Instance.eActor.id.ToString(), LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString(),
                    LSingleton<MRole>.Instance.eActor.nick,
                    LSingleton<MRole>.Instance.eActor.level.ToString(),
                    "");
                break;
            case SDKType.SD_meizu:
                break;
        }
    }
    /// <summary>
    /// Unconditional getter that returns whatever string the Java SdkChannelId gives.
    /// </summary>
    public string ChannelId()
    {
        return jo.Call<string>("SdkChannelId");
    }
    public string ProductCode()
    {
        return jo.Call<string>("SdkProductCode");
    }
    public void ChangeServer()
    {
        jo.Call("SdkChangeServer");
    }
    public void BindAccount()
    {
        jo.Call("SdkBindAccount");
    }
    /// <summary>
    /// The Java boolean result is returned directly; no SDK type check is made.
    /// </summary>
    public bool IsGuest()
    {
        return jo.Call<bool>("SdkIsGuest");
    }
    public void VerifyUserInfo()
    {
        jo.Call("SdkVerifyUserInfo");
    }

    /// <summary>
    /// Forwards the image code to the Java GetInherit method.
    /// </summary>
    public void GetInheritFunc(string imgCode)
    {
        jo.Call("GetInherit", imgCode);
    }

    /// <summary>
    /// Sends both codes to the Java SetInherit method, with the image code first.
    /// </summary>
    public void SetInheritFunc(string imgCode,string pwdCode)
    {
        jo.Call("SetInherit",imgCode,pwdCode);
    }

    /// <summary>
    /// The Java method name here is lower camel case, unlike the Sdk-prefixed names elsewhere.
    /// </summary>
    public void RefreshImgCode()
    {
        jo.Call("refreshImgCode");
    }

    /// <summary>
    /// Reuses the SdkUpExternData Java name, but with five strings including combat and vipbadgeLv,
    /// so it resolves to a different Java overload than the SD_uc call in UpExternData. It also
    /// runs for every SDK type.
    /// </summary>
    public void SetRoleLevel()
    {
        EActor actor=LSingleton<MRole>.Instance.eActor;
        jo.Call("SdkUpExternData",actor.actorId.ToString(), actor.nick, actor.level.ToString(), actor.combat.ToString(), actor.vipbadgeLv.ToString());
    }
    /// <summary>
    /// Logs the achievement id, then passes it to jp_unlockAchievements for every SDK type.
    /// </summary>
    public void JPUnlockAchievements(string achievementId)
    {
        UnityEngine.Debug.Log("日本版谷歌解锁成就：" + achievementId);
        jo.Call("jp_unlockAchievements", achievementId);
    }

    /// <summary>
    /// Opens the achievements view through jp_showAchievements, with no SDK type check.
    /// </summary>
    public void JPShowAchievements()
    {
        jo.Call("jp_showAchievements");
    }
}
