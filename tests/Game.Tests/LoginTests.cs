/*
 * Drives the client's login flow against the GameFixture server. Each test builds or enters the
 * login UI and then acts through clicks, SDK callbacks or key presses. GameFixture helpers pump
 * frames until an expected window or label appears. The tests then compare client singletons such
 * as MRole, MCenterServer and CGateServer with the fixture's World and Gate state. Tests that
 * change global switches (AppConf.SetSDKPlatform, Gate.Silent) or open windows undo them in
 * finally blocks, so the next test starts from platform 0 with a fresh login UI.
 */
using IFUI;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in one xUnit collection never run in parallel with each other. That matters here because
/// every test drives the same client singletons.
/// </summary>
[Collection("Game")]
public class LoginTests
{
    private readonly GameFixture game;

    public LoginTests(GameFixture game)
    {
        this.game = game;
    }

    [Fact]
    public void StartShowsLoginScreenWithStandInServerTitle()
    {
        UILogin.Instance.CreateUI();
        // The expected title is looked up on the server by the id the client picked, so the check
        // holds for whichever server is current.
        EServerInfo current = MCenterServer.Instance.GetCurServerInfo();
        Assert.Equal(game.Server.World.FindServer(current.id).Title, current.title);
        // The login label wraps the server title in colour markup, so the lookup must match the
        // full marked-up text.
        Assert.NotNull(GameFixture.Label("UILogin", "[13102315]" + current.title + "[-]"));
        Assert.NotNull(GameFixture.Label("UILogin", LoadString.version + SConfig.BundleVersion));
    }

    [Fact]
    public void LoginEntersGateWithStandInPlayer()
    {
        game.EnterGame();

        // The server-side account is found by the token the client received at login, so the
        // client's decoded actor and economy can be compared with that account's player.
        GameServer.World.Player player = game.Server.World.Accounts.Find(a => a.Token == MUserInfo.Instance.userInfo.token).Player;
        Assert.True(LSingleton<CGateServer>.Instance.IsConnected);
        Assert.Equal(player.Nick, LSingleton<MRole>.Instance.eActor.nick);
        Assert.Equal(player.Level, LSingleton<MRole>.Instance.eActor.level);
        Assert.Equal(player.Diamond, LSingleton<MRole>.Instance.eEconomy.diamond);
        Assert.Equal("S1", MCenterServer.Instance.GetCurServerInfo().title);
    }

    [Fact]
    public void ClosedServerRefusesLoginWithItsMessage()
    {
        game.EnterGame();
        // The login UI is rebuilt after entering the game so that a second login can be attempted
        // on another server.
        UILogin.Instance.CreateUI();
        game.SelectServer("S3");
        Assert.NotNull(GameFixture.Label("UILogin", "[13102315]S3[-]"));

        GameFixture.Click("UILogin", MCsv.Instance.Str("landing_login"));
        // The refusal arrives asynchronously, so frames are pumped until the message box is shown.
        GameFixture.RunUntil(() => ErrorSingleton<UIMessageBox>.Instance.IsActive);

        Assert.NotNull(GameFixture.Label("UIMessageBox", "Server S3 is under maintenance"));
        // A refused login must not move on to role selection.
        Assert.False(UISingleton<UISelectedRole>.Instance.IsActive);
        ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
    }

    [Fact]
    public void RegisterWithTwoDifferentPasswordsShowsErrorAndSendsNothing()
    {
        int accounts = game.Server.World.Accounts.Count;
        game.Register("secret", "other");
        // Ten frames give any stray request time to reach the server before the account count is
        // compared.
        GameFixture.Frames(10);

        Assert.NotNull(GameFixture.Label("PanelBase", MCsv.Instance.Str("error_two_pwd_not_the_same")));
        Assert.Equal(accounts, game.Server.World.Accounts.Count);
        Assert.True(UISingleton<UIRegister>.Instance.IsActive);
        UISingleton<UIRegister>.Instance.DestoryUI();
    }

    [Fact]
    public void SdkChannelDrivesPhoneSdkAndLogsInWithItsAnswer()
    {
        AppConf.SetSDKPlatform = (int)SDKType.SD_egame;
        SdkFunc.Instance.IsLogined = false;
        // The recorded Java call log is cleared so that the sequence asserted below starts from
        // empty.
        AndroidJavaObject.calls.Clear();
        try
        {
            SdkFunc.Instance.InitSdk();
            UILogin.Instance.CreateUI();
            foreach (UISprite sprite in GameFixture.All<UISprite>("UILogin"))
            {
                if (sprite.spriteName == "100700002")
                {
                    // The click goes to the sprite's parent object, as ClickSprite in the pata
                    // tests also does.
                    UICamera.Click(sprite.transform.parent.gameObject);
                }
            }
            // Order matters: the SDK init calls come from InitSdk, and the login calls from the
            // button click.
            Assert.Equal(new[] { "SdkInit()", "SdkInit_ReYun(YOUR_REYUN_APP_KEY_1, official)", "DeviceId()", "SdkLoginAuto()", "SdkLogin(1)" }, AndroidJavaObject.calls);

            // This simulates the SDK's answer as an "id|token" string sent to the SdkCallback
            // object. The client then logs in with it.
            GameObject.Find("SdkCallback").SendMessage("OnLogin", "777|sdk-token");
            GameFixture.RunUntil(() => GameFixture.Label("UILogin", MCsv.Instance.Str("landing_login")) != null);
            Assert.True(SdkFunc.Instance.IsLogined);
            Assert.NotNull(game.Server.World.FindToken(MUserInfo.Instance.userInfo.token));
            game.SelectServer("S2");
            Assert.NotNull(GameFixture.Label("UILogin", "[13102315]S2[-]"));
        }
        finally
        {
            // The platform is reset and the login UI rebuilt even on failure, so later tests see
            // the default channel.
            AppConf.SetSDKPlatform = 0;
            UISingleton<UILogin>.Instance.CreateUI();
        }
    }

    [Fact]
    public void SdkAnswerOnChannel103KeepsOneLoginScreen()
    {
        AppConf.SetSDKPlatform = (int)SDKType.SD_dewu_fixed_pay;
        SdkFunc.Instance.IsLogined = false;
        try
        {
            UILogin.Instance.CreateUI();
            GameObject.Find("SdkCallback").SendMessage("OnLogin", "778|sdk-token");
            GameFixture.RunUntil(() => SdkFunc.Instance.IsLogined);
            // Assert.Single fails if the SDK answer built a second login button on this platform.
            Assert.Single(GameFixture.All<UILabel>("UILogin"), label => label.text == MCsv.Instance.Str("landing_login"));
        }
        finally
        {
            AppConf.SetSDKPlatform = 0;
            UISingleton<UILogin>.Instance.CreateUI();
        }
    }

    [Fact]
    public void BackKeyCancelKeepsAPausedFightPaused()
    {
        game.EnterGame();
        UISingleton<UIBattleStop>.Instance.CreateUI();
        // The fight is paused before the back key is pressed, so Time.timeScale is already 0.
        LSingleton<CFight>.Instance.ReqPause(true);
        AndroidJavaObject.calls.Clear();
        try
        {
            Engine.PressKey(KeyCode.Escape);
            GameFixture.Frames(2);
            // Escape must produce exactly one native call: a confirmation box whose callback
            // target is the Main Camera's "message" method.
            Assert.StartsWith("ConfirmationBox(Main Camera, message", Assert.Single(AndroidJavaObject.calls));
            // Answering Cancel through that callback must leave the fight paused.
            GameObject.Find("Main Camera").SendMessage("message", "Cancel");
            Assert.Equal(0f, Time.timeScale);
        }
        finally
        {
            LSingleton<CFight>.Instance.ReqPause(false);
            UISingleton<UIBattleStop>.Instance.DestoryUI();
        }
    }

    [Fact]
    public void GateThatStopsAnsweringLeadsToRelogin()
    {
        game.EnterGame();
        System.DateTime settled = System.DateTime.Now.AddSeconds(0.5);
        // Half a second of wall time lets the game-entry traffic settle before the gate stops
        // answering.
        GameFixture.RunUntil(() => System.DateTime.Now > settled);
        game.Server.Gate.Silent = true;
        try
        {
            // A heartbeat that gets no reply is what should trigger the disconnect and the relogin
            // window.
            LSingleton<CGateServer>.Instance.Request(null, Soul.SMsgDefine.REQ_HeartBeat, 1);
            GameFixture.RunUntil(() => ErrorSingleton<UIRelogin>.Instance.IsActive);
            Assert.False(LSingleton<CGateServer>.Instance.IsConnected);
            Assert.NotNull(GameFixture.Label("UIRelogin", MCsv.Instance.Str("DelayError")));
            // The first collider in the relogin window is clicked, and that must lead back to the
            // login screen.
            UICamera.Click(new System.Collections.Generic.List<BoxCollider>(GameFixture.All<BoxCollider>("UIRelogin"))[0].gameObject);
            Assert.True(UILogin.Instance.IsActive);
        }
        finally
        {
            // The gate is made to answer again before the window is closed, so later tests can
            // talk to it.
            game.Server.Gate.Silent = false;
            ErrorSingleton<UIRelogin>.Instance.DestoryUI();
        }
    }
}
