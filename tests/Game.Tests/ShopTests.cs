/*
 * Drives the shop, recharge, VIP and sign-in flows through UI clicks and checks the outcome on the
 * fixture's server. The Player property resolves the server-side player from the client's token,
 * so checks read the server's values. OpenShop enters the shop, picks a tab and waits for MShop to
 * hold that tab's data. ClickBuy then presses the buy button inside a row found by its title.
 * Tests that switch the SDK platform or the channel region restore them in finally.
 */
using IFUI;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class ShopTests
{
    private readonly GameFixture game;

    public ShopTests(GameFixture game)
    {
        this.game = game;
    }

    private GameServer.World.Player Player
    {
        // This works only after EnterGame: Find returns null for an unknown token, and reading
        // Player on null throws.
        get { return game.Server.World.Accounts.Find(a => a.Token == MUserInfo.Instance.userInfo.token).Player; }
    }

    private static void OpenShop(MShop.Type type)
    {
        CShop.Instance.EnterShop();
        GameFixture.RunUntil(() => UIShop.Instance.IsActive);
        GameFixture.Click("UIShop", MCsv.Instance.Str("Shop_Type" + (int)type));
        // Waiting until MShop has an entry for this type makes sure the tab's rows exist before
        // any click.
        GameFixture.RunUntil(() => MShop.Instance.ContainsKey(type));
    }

    private static void ClickBuy(string row)
    {
        foreach (UILabel label in GameFixture.All<UILabel>("UIShop"))
        {
            // A label is this row's buy button when its grandparent is the parent of the row's
            // title label and its text is Shop_Buy.
            if (label.transform.parent.parent == GameFixture.Label("UIShop", row).transform.parent && label.text == MCsv.Instance.Str("Shop_Buy"))
            {
                Assert.True(UICamera.Click(label.transform.parent.gameObject));
            }
        }
        GameFixture.Frames(2);
    }

    [Fact]
    public void BuyingAnAffordableItemShowsSussAndTheBarDrops()
    {
        game.EnterGame();
        uint diamond = Player.Diamond;
        int potions;
        // TryGetValue leaves potions at 0 when the player holds none.
        Player.Items.TryGetValue(2001, out potions);
        OpenShop(MShop.Type.Vip);

        ClickBuy("Health Potion");
        GameFixture.Click("UIShopConfirm", MCsv.Instance.Str("Shop_Buy"));
        GameFixture.RunUntil(() => GameFixture.Label("PanelBase", MCsv.Instance.Str("Shop_Suss")) != null);

        // The test expects the Health Potion to cost 20 diamonds and give 5 of item 2001.
        Assert.Equal(diamond - 20, Player.Diamond);
        Assert.Equal(potions + 5, Player.Items[2001]);
        // The diamond label updates after the server answer, so the test waits for it rather than
        // asserting at once.
        GameFixture.RunUntil(() => GameFixture.Label("UIShop", (diamond - 20).ToString()) != null);
        UIShop.Instance.DestoryUI();
    }

    [Fact]
    public void TooDearOrVipLockedBuysAreRefused()
    {
        game.EnterGame();
        OpenShop(MShop.Type.Vip);
        ClickBuy("Dragon Scale");
        GameFixture.Click("UIShopConfirm", MCsv.Instance.Str("Shop_Buy"));
        // The unaffordable item is refused on the client with not_enough_diamond before any
        // request is sent.
        Assert.NotNull(GameFixture.Label("PanelBase", MCsv.Instance.Str("not_enough_diamond")));
        GameFixture.Click("UIShopConfirm", MCsv.Instance.Str("back"));
        ClickBuy("Phoenix Feather");
        // The VIP-locked item opens a message box straight from the buy click.
        Assert.True(ErrorSingleton<UIMessageBox>.Instance.IsActive);
        ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
        UIShop.Instance.DestoryUI();

        uint diamond = Player.Diamond;
        int potions;
        Player.Items.TryGetValue(2001, out potions);
        // These direct requests bypass the UI checks. The test expects the server to refuse 403
        // and 404 and to grant 401. Waiting on 401's potions, sent last, is what the test relies
        // on to see the two earlier answers.
        CShop.Instance.ReqBuy(403, 1);
        CShop.Instance.ReqBuy(404, 1);
        CShop.Instance.ReqBuy(401, 1);
        GameFixture.RunUntil(() => Player.Items.ContainsKey(2001) && Player.Items[2001] == potions + 5);

        Assert.Equal(diamond - 20, Player.Diamond);
        Assert.False(Player.Items.ContainsKey(2003));
        Assert.False(Player.Items.ContainsKey(2004));
    }

    [Fact]
    public void RechargeAsksAnOrderAndBillingAnswersUnpaid()
    {
        game.EnterGame();
        uint diamond = Player.Diamond;
        CShop.Instance.EnterShop();
        GameFixture.RunUntil(() => UIShop.Instance.IsActive);

        ClickBuy("60 diamonds");
        GameFixture.RunUntil(() => GameFixture.Label("PanelBase", "unpaid") != null);

        // The third space-separated word of the "unpaid" toast is the order id, which keys
        // Gate.Orders.
        GameServer.Gate.Order order = game.Server.Gate.Orders[GameFixture.Label("PanelBase", "unpaid").text.Split(' ')[2]];
        Assert.Equal(Player.Id, order.PlayerId);
        Assert.Equal(102u, order.GoodsId);
        // An unpaid order must change diamonds neither on the server nor on the client.
        Assert.Equal(diamond, Player.Diamond);
        Assert.Equal(diamond, LSingleton<MRole>.Instance.eEconomy.diamond);
        UIShop.Instance.DestoryUI();
    }

    [Fact]
    public void VipPagesTurnAndTheTrialIsGivenOnceUntilItEnds()
    {
        game.EnterGame();
        CVip.Instance.VipInfo(false);
        GameFixture.RunUntil(() => GameFixture.Label("PanelBase", MCsv.Instance.Str("VIPTest")) != null);
        // Two clicks on this arrow turn the pages to VIP 3's description.
        foreach (string arrow in new[] { "3063", "3063" })
        {
            foreach (UISprite sprite in GameFixture.All<UISprite>("UIVip"))
            {
                if (sprite.spriteName == arrow)
                {
                    UICamera.Click(sprite.transform.parent.gameObject);
                }
            }
            GameFixture.Frames(2);
        }
        Assert.NotNull(GameFixture.Label("UIVip", MCsv.Instance.Get<ECsvVipdepict>(3).depict1));

        GameFixture.Click("PanelBase", MCsv.Instance.Str("VIPTest"));
        // The trial raises the client's VIP level to TasteLevel and closes the window.
        GameFixture.RunUntil(() => MVip.Instance.mLv == GameServer.Gate.TasteLevel);
        Assert.False(UIVip.Instance.IsActive);
        CVip.Instance.VipInfo(false);
        GameFixture.RunUntil(() => UIVip.Instance.IsActive);
        // On reopening, the trial button must be gone because the trial was already given.
        Assert.Null(GameFixture.Label("PanelBase", MCsv.Instance.Str("VIPTest")));
        UIVip.Instance.DestoryUI();

        // Thread.Sleep blocks for the whole trial length in real time, so the trial has ended when
        // frames resume.
        System.Threading.Thread.Sleep(GameServer.Gate.TasteSeconds * 1000);
        GameFixture.RunUntil(() => UISingleton<UIVipTasteEnd>.Instance.IsActive);
        // After the end window, the client level falls back to the player's real VIP level.
        Assert.Equal(Player.Vip, MVip.Instance.mLv);
        UISingleton<UIVipTasteEnd>.Instance.DestoryUI();
    }

    [Fact]
    public void RechargeOnChannel230ReachesThePhonePayWithTheCenterTokenUrl()
    {
        game.EnterGame();
        uint diamond = Player.Diamond;
        AppConf.SetSDKPlatform = (int)SDKType.SD_egame;
        AndroidJavaObject.calls.Clear();
        try
        {
            CShop.Instance.EnterShop();
            GameFixture.RunUntil(() => UIShop.Instance.IsActive);
            ClickBuy("300 diamonds");
            GameFixture.RunUntil(() => AndroidJavaObject.calls.Count > 0);

            Assert.Equal(new[] { "SdkPay(" + MTencentInfo.Instance.tokenUrl + ")" }, AndroidJavaObject.calls);
            // The pay URL carries the gate's order id followed by "&", which ties the phone
            // payment to that order.
            Assert.Contains("orderId=" + MOtherCache.orderId + "&", MTencentInfo.Instance.tokenUrl);
            Assert.Equal(Player.Id, game.Server.Gate.Orders[MOtherCache.orderId].PlayerId);
            Assert.Equal(diamond, Player.Diamond);
            Assert.Equal(diamond, LSingleton<MRole>.Instance.eEconomy.diamond);
        }
        finally
        {
            AppConf.SetSDKPlatform = 0;
            UIShop.Instance.DestoryUI();
        }
    }

    [Fact]
    public void RechargeOnChannel112AndOnTheEnglishBuildCarriesTheGateOrder()
    {
        game.EnterGame();
        AppConf.SetSDKPlatform = (int)SDKType.SD_yyhxw;
        AndroidJavaObject.calls.Clear();
        try
        {
            CShop.Instance.EnterShop();
            GameFixture.RunUntil(() => UIShop.Instance.IsActive);
            ClickBuy("980 diamonds");
            GameFixture.RunUntil(() => AndroidJavaObject.calls.Exists(c => c.StartsWith("SdkPay(")));
            // "SdkPay(" is seven characters long, so Substring(7) drops it, and the first
            // comma-separated argument is the order id. For example, "SdkPay(ab12,980)" gives
            // "ab12".
            string order = AndroidJavaObject.calls.Find(c => c.StartsWith("SdkPay(")).Substring(7).Split(',')[0];
            Assert.Equal(Player.Id, game.Server.Gate.Orders[order].PlayerId);
            UIShop.Instance.DestoryUI();

            AppConf.SetSDKPlatform = 0;
            // With the region set to EN and platform 0, this purchase goes through the gate's
            // "unpaid" order path.
            SConfig.stringChannel["region"] = "EN";
            CShop.Instance.EnterShop();
            GameFixture.RunUntil(() => UIShop.Instance.IsActive);
            ClickBuy("Monthly card");
            GameFixture.RunUntil(() => GameFixture.Label("PanelBase", "unpaid") != null);
            Assert.Equal(Player.Id, game.Server.Gate.Orders[GameFixture.Label("PanelBase", "unpaid").text.Split(' ')[2]].PlayerId);
            // Waiting for the toast to vanish keeps it from matching a later test's label lookup.
            GameFixture.RunUntil(() => GameFixture.Label("PanelBase", "unpaid") == null);
        }
        finally
        {
            AppConf.SetSDKPlatform = 0;
            SConfig.stringChannel["region"] = "CN";
            UIShop.Instance.DestoryUI();
        }
    }

    [Fact]
    public void SigninTakesOnlyTheNextDay()
    {
        game.EnterGame();
        CSignin.Instance.MustOpen();
        GameFixture.RunUntil(() => GameFixture.Label("UISignin", "sign today") != null);
        GameServer.Gate.ShopState state = game.Server.Gate.State(Player);

        // A day three past the next one is refused by TrySignin, with no message box and no change
        // on the server.
        Assert.False(CSignin.Instance.TrySignin(state.SigninDay + 3));
        GameFixture.Frames(10);
        Assert.False(ErrorSingleton<UIMessageBox>.Instance.IsActive);
        Assert.Equal(0, state.SigninDay);

        GameFixture.Click("UISignin", "sign today");
        // Signing today moves SigninDay from 0 to 1 and removes the button.
        GameFixture.RunUntil(() => GameFixture.Label("UISignin", MCsv.Instance.Str("signin_signed", 1)) != null);
        Assert.Equal(1, state.SigninDay);
        Assert.Null(GameFixture.Label("UISignin", "sign today"));
        UISingleton<UISignin>.Instance.DestoryUI();
    }
}
