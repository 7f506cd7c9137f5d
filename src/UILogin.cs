/*
 * Builds the login screen and handles its button callbacks, with two layouts chosen by
 * SConfig.sdktype. For sdktype 230, a pre-login screen with two platform buttons is shown until
 * the SDK reports a login, and the full login screen is shown after that; both are built under
 * loginUIRoot, which is destroyed and recreated on each build so the two screens replace each
 * other. Any other sdktype gets one screen built directly under WindowParent, and an SDK login
 * starts if none exists yet. The login button either asks the SDK to verify the user or requests
 * the status of the current server. OnChangeCurServer rewrites serverLabel whenever the selected
 * server changes.
 */
using NetProto;
using NetSerializer;
using System;
using UnityEngine;
using Utility;
using IFUI;
using Object = UnityEngine.Object;

/// <summary>
/// 登录界面类
/// 1 登录
/// 2 选则服务器
/// </summary>
public class UILogin : UISingleton<UILogin>
{
    /// <summary>
    ///  login界面UI父级对象
    /// </summary>
    private GameObject loginUIRoot;
    /// <summary>
    /// 初始推荐服务器显示
    /// </summary>
    FUILabel mLbRecommendServer;
    /// <summary>
    ///  记住密码选择框    
    /// </summary>
    FUICheckBox mCheckPsw;
    /// <summary>
    /// 用户名输入框
    /// </summary>
    FUIInput accountIp;
    /// <summary>
    ///     密码输入框
    /// </summary>
    FUIInput pwdIp;
    /// <summary>
    ///     登录按钮
    /// </summary>
    FUIButton loginBtn;
    /// <summary>
    /// Only the sdktype 230 builders assign this field, and they create the label only while it is
    /// null, so a single version label survives swaps between the pre-login and full screens.
    /// </summary>
    FUILabel versionLabel = null;
    /// <summary>
    /// Assigned by both layouts when the server button is built; until then OnChangeCurServer skips
    /// updating it.
    /// </summary>
    FUILabel serverLabel = null;

    /// <summary>
    /// Uses the popup animation type as this window's opening tween.
    /// </summary>
    protected override  uint OnActiveTween()
    {
        return (uint)AnimationClip.UITypePopup;
    }
    
    /// <summary>
    /// Closes the loading overlay first, then rebuilds through CreateUIBase, so the sdktype 230
    /// path can move from the pre-login screen to the full one.
    /// </summary>
    public void RefreshUI()
    {
        UIMomentLoad.Instance.DestoryUI();
        CreateUIBase();
    }

    protected override void OnCreateUI()
    {
        
        CreateUIBase();
    }

    public void OnChangeCurServer()
    {
        // Logged before the null check so the server state is recorded even when the login screen
        // is not built yet.
        LUtil.Log("OnChangeCurServer in:=======>>"+(MCenterServer.Instance.GetCurServerInfo()==null?"null":"not null"), LUtil.LogType.Normal);
        if (serverLabel != null)
        {
            LUtil.Log("OnChangeCurServer serverLabel != null:=======>>" + (MCenterServer.Instance.GetCurServerInfo() == null ? "null" : "not null"), LUtil.LogType.Normal);
            EServerInfo currServer = MCenterServer.Instance.GetCurServerInfo();
            // The same text is built in both layouts; a null current server leaves the title empty
            // instead of failing.
            serverLabel.text = MCsv.Instance.Str("loginServer") + " [13102315]" + (currServer != null ? currServer.title : "") + "[-] [13101415]" + MCsv.Instance.Str("click_server") + "[-]";
        }
    }
    /// <summary> 
    /// 创建登录界面的UI
    /// </summary>
    public void CreateUIBase()
    {
        // Not yet logged in shows only the platform buttons and starts an automatic SDK login;
        // once logged in, the full screen replaces them.
        if(SConfig.sdktype == 230)
        {
            if (!SdkFunc.Instance.IsLogined) {
                CreateLoginUIBefore();
                LUtil.Log("UiLoginCreateUI---Login!!!!!!!!!!!!!!!!", LUtil.LogType.Normal);
                SdkFunc.Instance.LoginAuto();
            }
            else 
            {
                CreateLoginUI();
            }
        }
        else
        {
            // This layout parents everything to WindowParent rather than loginUIRoot, and it calls
            // ReLoginClear before building.
            LSingleton<CCenterServer>.Instance.ReLoginClear();
            //创建logo
            Texture logoTex = AppConf.LogoTexture as Texture;
            if (logoTex == null) { LUtil.LogError("Error logo"); }
            else
            {
                FUISprite logoSprite = FUISprite.Create(WindowParent, logoTex, UIWidget.Pivot.TopLeft);
                if (logoSprite != null) {
                    logoSprite.LocalScal = new Vector3(400, 200, 1);
                    logoSprite.LocalPosition = new Vector3(0, 200, 0);
                }
            }

            FUIButton btnSelServer = FUI.OneSpriteButtonWidthId(WindowParent, 3059,new FVector4(0, 0, -20, -155));
            btnSelServer.AddEvent(FEventType.OnClick, OnChangeServer);
            
            LUtil.Log("MCenterServer.Instance.GetCurServerInfo():====draw creat===", LUtil.LogType.Normal);
            EServerInfo currServer = MCenterServer.Instance.GetCurServerInfo();
            serverLabel = new FUILabel(btnSelServer.GameObj, MCsv.Instance.Str("loginServer") + " [13102315]" + (currServer != null ? currServer.title : "") + "[-] [13101415]" + MCsv.Instance.Str("click_server") + "[-]", 13101815, null, UIWidget.Pivot.TopLeft);

            // The switch-account, forum and JP terms buttons are optional. Each is a label plus an
            // underline sprite whose width copies the label's x scale and whose z sits one below
            // the button background's z.
            if (!SdkFunc.Instance.IsSwitchAccountOff())
            {
                FUIButton BtnSwitchAcc = FUI.OneSpriteButtonWidthId(WindowParent,3059 ,new FVector4(200, 56, -500, -280));

                FUILabel BtnLab = FUI.Label(BtnSwitchAcc.GameObj, MCsv.Instance.Str("click_account"), 13102315, UIWidget.Pivot.TopLeft);

                FUISprite BtnLine = FUI.SpriteWithId(BtnSwitchAcc.GameObj, 3085, UIWidget.Pivot.TopLeft, new FVector4(BtnLab.LocalScal.x, 1, 0, 0));
                BtnLine.transform.localPosition = new Vector3(0, -20, BtnSwitchAcc.BackSprite.transform.localPosition.z - 1);
                BtnSwitchAcc.AddEvent(FEventType.OnClick, OnChangeAccount);
            }

            if (!SdkFunc.Instance.IsOfficialBBSOff())
            {
                FUIButton bbsBtn = FUI.OneSpriteButtonWidthId(WindowParent, 3059, new FVector4(200, 56, 500, -280));

                FUILabel BtnLab = FUI.Label(bbsBtn.GameObj, MCsv.Instance.Str("click_bbs"), 13102315, UIWidget.Pivot.TopLeft);
                // For sdktype 103 or 107 the forum button is relabelled with the userCenter
                // string; its click still opens ShowUserCenter.
                if (SConfig.sdktype == 103 || SConfig.sdktype == 107) BtnLab.text = Main.ChineseStr["userCenter"].ToString();

                FUISprite BtnLine = FUI.SpriteWithId(bbsBtn.GameObj, 3085, UIWidget.Pivot.TopLeft, new FVector4(BtnLab.LocalScal.x, 1, 0, 0));
                BtnLine.transform.localPosition = new Vector3(0, -20, bbsBtn.BackSprite.transform.localPosition.z - 1);
                bbsBtn.AddEvent(FEventType.OnClick, OnEnterBbs);
            }

            if (SConfig.IsJP())
            {
                FUIButton userRuleBtn = FUI.OneSpriteButtonWidthId(WindowParent, 3059, new FVector4(200, 56, -500, -155));

                FUILabel BtnLab = FUI.Label(userRuleBtn.GameObj, "利用規約", 13102315, UIWidget.Pivot.TopLeft);

                FUISprite BtnLine = FUI.SpriteWithId(userRuleBtn.GameObj, 3085, UIWidget.Pivot.TopLeft, new FVector4(BtnLab.LocalScal.x, 1, 0, 0));
                BtnLine.transform.localPosition = new Vector3(0, -20, userRuleBtn.BackSprite.transform.localPosition.z - 1);
                userRuleBtn.AddEvent(FEventType.OnClick, OnUserRule);
            }

            //创建登录button
            loginBtn = new FUIButton(WindowParent, 7059,LSingleton<MCsv>.Instance.Str("landing_login"), 13102315);
            loginBtn.LocalPosition = new Vector3(0, -280, 0);
            loginBtn.AddEvent(FEventType.OnPress, loginOnPress);

            // The scene switches to server selection while the login screen is still showing.
            CScene.Change2SelectServerScene();

            // The UI is built first, then the SDK login starts when no login exists yet.
            if (!SdkFunc.Instance.IsLogined)
            {
                LUtil.Log("UiLoginCreateUI---Login!!!!!!!!!!!!!!!!", LUtil.LogType.Normal);
                SdkFunc.Instance.Login();
            }

            //右下角版本标签
           
            FUILabel versionLabel = new FUILabel(BottomRight, LoadString.version + SConfig.BundleVersion, 13101815, new FVector2(-20, 0), UIWidget.Pivot.BottomRight);
            versionLabel.LocalScal = new Vector3(21, 21, 1);
        }
    }

    public void CreateLoginUIBefore()
    {
        // The previous root is removed at once, so a rebuild never stacks the pre-login and full
        // screens.
        if (loginUIRoot != null) { Object.DestroyImmediate(loginUIRoot); }
        loginUIRoot = FUITool.AddEmptyObject(WindowParent, "UILoginBefore");

        // Each button passes its TxPlatformType as the event argument; loginOnPressWithPlaform
        // reads it back.
        FUIButton btn_QQlogin = new FUIButton(loginUIRoot, 100700002,"",-1);
        btn_QQlogin.LocalPosition = new Vector3(-200, -215, 0);
        btn_QQlogin.AddEvent(FEventType.OnPress, loginOnPressWithPlaform,TxPlatformType.QQ);

        FUIButton btn_WXlogin = new FUIButton(loginUIRoot, 100700001, "", -1);
        btn_WXlogin.LocalPosition = new Vector3(210, -215, 0);
        btn_WXlogin.AddEvent(FEventType.OnPress, loginOnPressWithPlaform,TxPlatformType.WX);

        // The label hangs from BottomRight, outside loginUIRoot, so it survives the root's
        // destruction; the null check stops a duplicate.
        if (versionLabel == null)
        {
            versionLabel = new FUILabel(BottomRight, LoadString.version + SConfig.BundleVersion, 13101815, new FVector2(-20, 0), UIWidget.Pivot.BottomRight);
            versionLabel.LocalScal = new Vector3(21, 21, 1);
        }
    }

    public void CreateLoginUI()
    {
        
        if (loginUIRoot != null) { Object.DestroyImmediate(loginUIRoot); }
        loginUIRoot = FUITool.AddEmptyObject(WindowParent, "UILogin");

        //创建logo
        Texture logoTex = AppConf.LogoTexture as Texture;
        if (logoTex == null) { LUtil.LogError("Error logo"); }
        else
        {
            FUISprite logoSprite = FUISprite.Create(loginUIRoot, logoTex, UIWidget.Pivot.TopLeft);
            if (logoSprite != null)
            {
                // The logo size comes from the first two entries of LogoRange, not the fixed 400
                // by 200 used in the other layout.
                logoSprite.LocalScal = new Vector3(SdkFunc.Instance.LogoRange()[0], SdkFunc.Instance.LogoRange()[1], 1);
                logoSprite.LocalPosition = new Vector3(0, 200, 0);
            }
        }

        FUIButton btnSelServer = FUI.OneSpriteButtonWidthId(loginUIRoot,3059, new FVector4(0, 0, -20, -155));
        btnSelServer.AddEvent(FEventType.OnClick, OnChangeServer);
        EServerInfo currServer = MCenterServer.Instance.GetCurServerInfo();
        serverLabel = new FUILabel(btnSelServer.GameObj, MCsv.Instance.Str("loginServer") + " [13102315]" + (currServer != null ? currServer.title : "") + "[-] [13101415]" + MCsv.Instance.Str("click_server") + "[-]", 13101815, null, UIWidget.Pivot.TopLeft);

        // Unlike the other layout, this one always shows the switch-account button, with no SDK
        // check.
        FUIButton BtnSwitchAcc = FUI.OneSpriteButtonWidthId(loginUIRoot,3059, new FVector4(200, 56, -500, -280));

        FUILabel BtnLab = FUI.Label(BtnSwitchAcc.GameObj, MCsv.Instance.Str("click_account"), 13102315, UIWidget.Pivot.TopLeft);

        FUISprite BtnLine = FUI.SpriteWithId(BtnSwitchAcc.GameObj, 3085, UIWidget.Pivot.TopLeft, new FVector4(BtnLab.LocalScal.x, 1, 0, 0));
        BtnLine.transform.localPosition = new Vector3(0, -20, BtnSwitchAcc.BackSprite.transform.localPosition.z-1);
        BtnSwitchAcc.AddEvent(FEventType.OnClick, OnChangeAccount);

        //创建登录button
        loginBtn = new FUIButton(loginUIRoot, 7059,LSingleton<MCsv>.Instance.Str("landing_login"), 13102315);
        loginBtn.LocalPosition = new Vector3(0, -280, 0);
        loginBtn.AddEvent(FEventType.OnPress, loginOnPress);

        CScene.Change2SelectServerScene();


        //右下角版本标签        
        if (versionLabel == null)
        {
            versionLabel = new FUILabel(BottomRight, LoadString.version + SConfig.BundleVersion, 13101815, new FVector2(-20, 0), UIWidget.Pivot.BottomRight);
            versionLabel.LocalScal = new Vector3(21, 21, 1);
        }
    }

    /// <summary>
    /// 右下角登录按钮是否置灰
    /// </summary>
    /// <param name="isGrey"></param>
    public void LoginButtonGrey(bool isGrey = false)
    {
        // Greying can be requested before any screen has built loginBtn; that case logs an error
        // and returns.
        if (loginBtn==null)
        {
            LUtil.LogError("LoginButtonGrey loginBtn is null");
            return;
        }
        // Only re-enabling closes the loading overlay. This lets the verification path grey the
        // button and have it restored later through LoginButtonGrey(false).
        if (isGrey) loginBtn.Enable = false;
        else
        {
            loginBtn.Enable = true;
            UIMomentLoad.Instance.DestoryUI();
        }
    }
    /// <summary>
    /// The string index is parsed with Convert.ToInt32 to look up a cached user, and each input
    /// field is filled only if it and its object still exist.
    /// </summary>
    public void OnSelect(string index, FUIButton selectButton)
    {
        EAccountInfo info = MCacheInfo.Instance.GetUser(Convert.ToInt32(index));
        if (accountIp != null && accountIp.GameObj != null)
        {
            accountIp.text = info.account;
        }
        if (pwdIp != null && pwdIp.GameObj != null)
        {
            // A stored password fills the field masked; an empty or null one clears the field and
            // turns masking off.
            if (string.IsNullOrEmpty(info.password))
            {
                pwdIp.text = "";
                pwdIp.InputComponent.label.password = false;
            }
            else
            {
                pwdIp.text = info.password;
                pwdIp.InputComponent.label.password = true;
            }
        }
    }

    /// <summary>
    /// 点击登录按钮的回调
    /// </summary>
    /// <param name="ReceiveObj"></param>
    /// <param name="Arguments"></param>
    /// <param name="backArg"></param>
    public void loginOnPress(object ReceiveObj, object Arguments, object backArg)
    {
        // The press handler fires on both press and release; backArg true means the press, so the
        // login runs only then, and the release or any non-bool value just plays the button
        // animation.
        bool isPressed = backArg is bool ? (bool)backArg : false;
        if (isPressed)
        {
            // In the package-change state, login is replaced by a message box; its callback,
            // QuitAppOnPress, only closes that box.
            if(SConfig.IsChangePackage)
            {
                ErrorSingleton<UIMessageBox>.Instance.CreateMessageBox(Main.ChineseStr["packUpdate"].ToString(), QuitAppOnPress);
            }
            else
            {
                // For server-list SDKs the button is greyed before verification, so a second press
                // cannot start another one.
                if (SdkFunc.Instance.IsServerListSDK())
                {
                    UILogin.Instance.LoginButtonGrey(true);
                    SdkFunc.Instance.VerifyUserInfo();
                }
                else if (LSingleton<MCenterServer>.Instance.GetCurServerInfo() != null)
                {
                    
                    // In the JP build, a tracking event is sent before the server status request.
                    if (SConfig.IsJP())
                    {
                        //Partytrack分析 進入服選択
                        Partytrack.sendEvent(42413);
                    }

                    // Without a current server nothing is sent; Arguments is passed through to the
                    // status check unchanged.
                    LSingleton<CCenterServer>.Instance.GetServerStatus(LSingleton<MCenterServer>.Instance.GetCurServerInfo().id, true, Arguments);
                }
            }
        }
        else
        {
            // The cast assumes the sender is an FUIButton; any other sender throws here.
            FUIButton btn = (FUIButton)ReceiveObj;
            FUITool.UIAnimation(btn.transform, (uint)AnimationClip.UITypeSmall, null, null);
        }
    }

    public void loginOnPressWithPlaform(object ReceiveObj, object Arguments, object backArg)
    {
        bool isPressed = backArg is bool ? (bool)backArg : false;

        if (isPressed)
        {
            // In the Windows editor the SDK is skipped: OnLogin is called with a success flag and
            // null data, and the screen is rebuilt at once.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                SdkFunc.Instance.OnLogin(true, null, null, null);
                RefreshUI();

            } else {
                // The chosen platform is stored as an int in MTencentInfo before Login is called,
                // and a loading overlay is shown while the SDK works.
                TxPlatformType platform = (TxPlatformType)Arguments;
                MTencentInfo.Instance.PlatformType = (int)platform;
                SdkFunc.Instance.Login();
                UIMomentLoad.Instance.Create(5);
            }
            
        }
        else
        {
            FUIButton btn = (FUIButton)ReceiveObj;
            FUITool.UIAnimation(btn.transform, (uint)AnimationClip.UITypeSmall, null, null);
        }
    }

    /// <summary>
    /// Despite its name, this only closes the message box and does not quit.
    /// </summary>
    public void QuitAppOnPress(object ReceiveObj, object Arguments, object backArg)
    {
        ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
    }

    private void OnSureExit(object ReceiveObj, object Arguments, object backArg)
    {
        Application.Quit();
    }

    /// <summary>
    /// The rotation changes only on the release half of the press (onpress false). A true Arguments
    /// turns the top sprite 180 degrees, and false resets it. A non-bool value in either argument
    /// throws.
    /// </summary>
    public void popupListBtnOnPress(object ReceiveObj, object Arguments, object onpress)
    {
        FUIButton sender = ReceiveObj as FUIButton;
        if (!(bool)onpress)
        {
            if ((bool)Arguments) sender.TopSprite.transform.localRotation = Quaternion.Euler(0, 0, 180);
            else sender.TopSprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }

    /// <summary>
    /// Server-list SDKs handle the change themselves. Otherwise the server list is requested for
    /// the page UISelectedServer currently shows.
    /// </summary>
    private void OnChangeServer(object ReceiveObj, object Arguments, object backArg)
    {
        if (SdkFunc.Instance.IsServerListSDK())
        {
            SdkFunc.Instance.ChangeServer();
        }
        else
        {
            LSingleton<CCenterServer>.Instance.GetServerList(UISelectedServer.Instance.currentPage);
        }
    }

    /// <summary>
    /// The jump argument is ignored, and the window is simply created.
    /// </summary>
    public override void DoJumpUi(object arg)
    {
        CreateUI();
    }
    
    private void OnUserRule(object ReceiveObj, object Arguments, object backArg)
    {
        TipsSingleton<UIUserRule>.Instance.CreateUI();
    } 

    /// <summary>
    /// The Android SDK logs out before the account switch is requested.
    /// </summary>
    private void OnChangeAccount(object ReceiveObj, object Arguments, object backArg)
    {
        LSingleton<AndroidSdk>.Instance.LogOut();
        SdkFunc.Instance.SwtichAccount();
    }

    private void OnEnterBbs(object ReceiveObj, object Arguments, object backArg)
    {
        SdkFunc.Instance.ShowUserCenter();
    }

    /// <summary>
    /// The account field is set only when it and its object exist; otherwise the text is dropped.
    /// </summary>
    public void SetInput(string txt)
    {
        if (accountIp != null && accountIp.GameObj != null) accountIp.text = txt;
    }
}
