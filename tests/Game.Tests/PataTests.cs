using IFUI;
using MG_RPG.TABLE;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class PataTests
{
    private readonly GameFixture game;

    public PataTests(GameFixture game)
    {
        this.game = game;
    }

    private GameServer.Gate.PataState Open()
    {
        game.EnterGame();
        Program.Windows["pata"]();
        GameFixture.RunUntil(() => UISingleton<UIPata>.Instance.IsActive && ShowsFloor(MPata.Instance.ChallengeLevel == -1 ? MPata.Instance.CurLevel : MPata.Instance.ChallengeLevel));
        return game.Server.Gate.Patas[LSingleton<MRole>.Instance.eActor.id];
    }

    private static bool ShowsFloor(int floor)
    {
        return GameFixture.Label("UIPata", MCsv.Instance.Str("pata_8", floor)) != null;
    }

    private static string Force()
    {
        return GameObject.Find("FontHurt").GetComponentInChildren<UILabel>().text;
    }

    private static void ClickSprite(string window, string id)
    {
        foreach (UISprite sprite in GameFixture.All<UISprite>(window))
        {
            if (sprite.spriteName == id)
            {
                Assert.True(UICamera.Click(sprite.transform.parent.gameObject));
                GameFixture.Frames(2);
                return;
            }
        }
        Assert.Fail("no sprite " + id);
    }

    [Fact]
    public void OpenPataShowsHeaderAndCurrentFloor()
    {
        GameServer.Gate.PataState state = Open();
        int floor = MPata.Instance.CurLevel;

        Assert.Equal(state.Highest + 1, floor);
        Assert.True(MPata.Instance.MyRank > 0);
        Assert.NotNull(GameFixture.Label("UIPata", CPata.ConvertTimeToString(state.PassTime)));
        Assert.Equal(MCsv.Instance.Get<ECsvPata>((uint)floor).force.ToString(), Force());
        Assert.NotNull(GameFixture.Label("UIPata", CPata.MakeLevelDesc(state.YtdHightest)));
        ClickSprite("UIPata", "3222");
        Assert.False(UISingleton<UIPata>.Instance.IsActive);
    }

    [Fact]
    public void FloorSelectStaysWithinOneAndHighestFloor()
    {
        Open();
        int top = MPata.Instance.CurLevel;
        GameFixture.Click("UIPata", MCsv.Instance.Str("select_layer"));
        UIPata_selectLayer select = TipsSingleton<UIPata_selectLayer>.Instance;
        Assert.True(select.IsActive);

        for (int i = 0; i <= top; i++)
        {
            ClickSprite("UIPata_selectLayer", "3062");
        }
        Assert.Equal(1, select.Layer);
        for (int i = 0; i <= top; i++)
        {
            ClickSprite("UIPata_selectLayer", "3063");
        }
        Assert.Equal(top, select.Layer);
        ClickSprite("UIPata_selectLayer", "3062");
        ClickSprite("UIPata_selectLayer", "3062");
        GameFixture.Click("UIPata_selectLayer", MCsv.Instance.Str("sure"));

        Assert.False(select.IsActive);
        GameFixture.RunUntil(() => ShowsFloor(top - 2));
        Assert.Equal(MCsv.Instance.Get<ECsvPata>((uint)(top - 2)).force.ToString(), Force());
        Assert.NotNull(GameFixture.Label("UIPata", MPata.Instance.Levels[top - 2].FirstPlayer));
        UISingleton<UIPata>.Instance.DestoryUI();
    }

    [Fact]
    public void WonChallengeRaisesHighestFloorAndLostOneKeepsIt()
    {
        GameServer.Gate.PataState state = Open();
        int floor = MPata.Instance.CurLevel;
        state.Combat = MCsv.Instance.Get<ECsvPata>((uint)floor).force;

        GameFixture.Click("UIPata", MCsv.Instance.Str("challenge"));
        GameFixture.RunUntil(() => ShowsFloor(floor + 1));
        Assert.Equal(floor + 1, MPata.Instance.CurLevel);
        Assert.Equal(floor, MPata.Instance.DayHightest);

        GameFixture.Click("UIPata", MCsv.Instance.Str("challenge"));
        GameFixture.RunUntil(() => MPata.Instance.ChallengeLevel == floor + 1);
        Assert.NotNull(GameFixture.Label("PanelBase", MCsv.Instance.Str("pata_lose", floor + 1)));
        Assert.Equal(floor + 1, MPata.Instance.CurLevel);
        Assert.Equal(floor + 1, MPata.Instance.ChallengeLevel);
        Assert.True(ShowsFloor(floor + 1));
        Assert.True(GameFixture.Label("UIPata", MCsv.Instance.Str("challenge")).transform.parent.GetComponent<Collider>().enabled);
        UISingleton<UIPata>.Instance.DestoryUI();
    }

    [Fact]
    public void YesterdayRewardIsTakenOnce()
    {
        GameServer.Gate.PataState state = Open();
        EEconomy economy = LSingleton<MRole>.Instance.eEconomy;
        ECsvItemEffect reward = MCsv.Instance.Get<ECsvItemEffect>(MCsv.Instance.Get<ECsvPata>((uint)state.YtdHightest).reward);
        uint gold = economy.gold;
        int items = LSingleton<CPackage>.Instance.GetItemNum((int)reward.items[0].Id);

        GameFixture.Click("UIPata", MCsv.Instance.Str("get_section_reward"));
        GameFixture.RunUntil(() => MPata.Instance.YtdGot);
        Assert.Equal(gold + reward.gold[reward.gold.Length - 1], economy.gold);
        Assert.Equal(items + reward.items[0].Num, LSingleton<CPackage>.Instance.GetItemNum((int)reward.items[0].Id));
        UILabel claimed = GameFixture.Label("UIPata", MCsv.Instance.Str("dailytask_label_accept"));
        Assert.False(claimed.transform.parent.GetComponent<Collider>().enabled);

        LSingleton<CPata>.Instance.ToGetYesterdayReward();
        GameFixture.RunUntil(() => ErrorSingleton<UIMessageBox>.Instance.IsActive);
        Assert.Equal(gold + reward.gold[reward.gold.Length - 1], economy.gold);
        ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
        UISingleton<UIPata>.Instance.DestoryUI();
    }
}
