/*
 * Front end for login, account switching, payments and channel feature flags. The official build
 * (sdktype 0) uses the center server and the local register screen; every other build passes calls
 * to AndroidSdk, configured from the sdk section of AppConf. IsInit and IsLogined are set along
 * the callback paths. curIdAndKey holds the per-channel ids that InitSdk loads and later calls
 * read.
 */
using System.Collections.Generic;
using IFUI;
using LitJson;
using UnityEngine;

public class SdkFunc : LSingleton<SdkFunc>
{
    public bool IsLogined;
    public bool IsInit;
    /// <summary>
    /// Filled only by InitSdk on non-official builds; InitPartyTrack throws KeyNotFoundException
    /// while it is empty.
    /// </summary>
    public Dictionary<string, string> curIdAndKey = new Dictionary<string, string>();

    public void InitSdk()
    {
        // Created first, so the SdkCallback object exists before the SDK is started.
        new GameObject("SdkCallback").AddComponent<SdkCallback>();
        if (SConfig.IsOfficial)
        {
            // The official build has nothing to initialize, so it marks itself ready directly.
            OnInit();
            return;
        }
        JsonData sdk = AppConf.ConfJson["sdk"][SConfig.sdktype.ToString()];
        foreach (string key in sdk.Keys)
        {
            // A later key overwrites an earlier one; appId and appKey must be present or the next
            // line throws.
            curIdAndKey[key] = sdk[key].ToString();
        }
        LSingleton<AndroidSdk>.Instance.Init(curIdAndKey["appId"], curIdAndKey["appKey"]);
    }

    public void OnInit()
    {
        IsInit = true;
    }

    public void InitPartyTrack()
    {
        // partytrackId must parse as an int, or this throws FormatException.
        Partytrack.start(int.Parse(curIdAndKey["partytrackId"]), curIdAndKey["partytrackKey"]);
    }

    public void OnLogOut()
    {
        IsLogined = false;
        ErrorSingleton<UIRelogin>.Instance.ReLogin(false);
    }

    public void LoginAuto()
    {
        LSingleton<AndroidSdk>.Instance.LoginAuto();
    }

    public void Login()
    {
        if (!SConfig.IsOfficial)
        {
            LSingleton<AndroidSdk>.Instance.Login();
            return;
        }
        // Official login reuses the first cached account; with none cached, the register screen
        // opens instead.
        EAccountInfo user = LSingleton<MCacheInfo>.Instance.GetUser(0);
        if (user == null)
        {
            UISingleton<UIRegister>.Instance.CreateUI();
        }
        else
        {
            LSingleton<CCenterServer>.Instance.Login(user.account, user.password);
        }
    }

    public void OnLogin(bool ok, string uid, string token, string account)
    {
        // Assigned on failure too, so a failed login clears an earlier success.
        IsLogined = ok;
        if (ok)
        {
            MUserInfo.Instance.SetUserInfo(uid, token);
            if (SConfig.sdktype == 230 && UILogin.Instance.IsActive)
            {
                UILogin.Instance.RefreshUI();
            }
        }
    }

    public bool IsSwitchAccountOff()
    {
        return SConfig.ChannelSwitch("switchAccountOff");
    }

    public bool IsOfficialBBSOff()
    {
        return SConfig.ChannelSwitch("bbsOff");
    }

    public bool IsExitOff()
    {
        return SConfig.ChannelSwitch("exitOff");
    }

    public bool IsBBSSystemOn()
    {
        return SConfig.ChannelSwitch("bbsSystemOn");
    }

    public uint[] NameLength()
    {
        // A new array on each call, so callers may change it freely.
        return new uint[] { 4, 14 };
    }

    public bool IsServerListSDK()
    {
        return SConfig.ChannelSwitch("serverListSDK");
    }

    public int[] LogoRange()
    {
        return new int[] { 400, 200 };
    }

    public void VerifyUserInfo()
    {
        LSingleton<AndroidSdk>.Instance.VerifyUserInfo();
    }

    public void ChangeServer()
    {
        LSingleton<AndroidSdk>.Instance.ChangeServer();
    }

    public void SwtichAccount()
    {
        IsLogined = false;
        // The gate connection is closed before the new login flow starts.
        LSingleton<CGateServer>.Instance.Close();
        if (!SConfig.IsOfficial)
        {
            LSingleton<AndroidSdk>.Instance.SwitchAccount();
        }
        else
        {
            UISingleton<UIRegister>.Instance.CreateUI();
        }
    }

    public void ShowUserCenter()
    {
        LSingleton<AndroidSdk>.Instance.ShowBBS();
    }

    public void EnterGame()
    {
        if (!SConfig.IsOfficial)
        {
            LSingleton<AndroidSdk>.Instance.EnterGame();
        }
    }

    public void QuitGame()
    {
        LSingleton<AndroidSdk>.Instance.ShowQuit();
    }

    public void ShowPause(bool pause)
    {
        LSingleton<AndroidSdk>.Instance.ShowPause(pause);
    }

    public bool IsSDKShop()
    {
        return SConfig.ChannelSwitch("sdkShop");
    }

    public bool IsNoMonthCard()
    {
        return SConfig.ChannelSwitch("noMonthCard");
    }

    public void ReCharge(string orderId, string billTitle, string productId, string productName, double price, int num, string roleId, int serverId, string time, int goodsid, string signature)
    {
        // Official payment sends only the order id, product id and price to the center server; the
        // other arguments are not passed on.
        if (SConfig.IsOfficial)
        {
            LSingleton<CCenterServer>.Instance.Pay(orderId, productId, price);
            return;
        }
        LSingleton<AndroidSdk>.Instance.Pay(orderId, billTitle, price, productId, productName, num, time, goodsid, signature);
    }

    public void ReCharge(string billNo, double price, int num, int waresId)
    {
        // Fields this shorter overload lacks are sent as empty strings.
        LSingleton<AndroidSdk>.Instance.Pay(billNo, "", price, "", "", num, "", waresId, "");
    }
}
