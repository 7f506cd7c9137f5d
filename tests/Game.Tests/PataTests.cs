/*
 * Exercises the pata screens end to end through the UIPata window and the MPata client model. Open
 * enters the game, opens the "pata" window through Program.Windows and waits until the panel shows
 * the floor MPata points to. It then returns the fixture gate's PataState for the current actor.
 * Tests read that state for expected values or write to it (for example Combat) before clicking,
 * which changes what the gate answers. Checks compare labels, economy and package counts with
 * values computed from MCsv tables. Tests that alter shared table rows reset them in finally.
 */
using System.Linq;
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
        // The floor to wait for is ChallengeLevel, unless that is -1, in which case it is
        // CurLevel. For example, CurLevel 5 with ChallengeLevel -1 waits for floor 5's label.
        GameFixture.RunUntil(() => UISingleton<UIPata>.Instance.IsActive && ShowsFloor(MPata.Instance.ChallengeLevel == -1 ? MPata.Instance.CurLevel : MPata.Instance.ChallengeLevel));
        // Patas is keyed by the actor id the client received on entering the game.
        return game.Server.Gate.Patas[LSingleton<MRole>.Instance.eActor.id];
    }

    private static bool ShowsFloor(int floor)
    {
        // A floor counts as shown when the "pata_8" text formatted with that floor number is
        // present.
        return GameFixture.Label("UIPata", MCsv.Instance.Str("pata_8", floor)) != null;
    }

    private static string Force()
    {
        // Force reads the first UILabel under the FontHurt object, which the tests compare with a
        // floor's force value.
        return GameObject.Find("FontHurt").GetComponentInChildren<UILabel>().text;
    }

    /// <summary>
    /// ClickSprite clicks the parent of the first sprite with the given name, waits two frames and
    /// returns. If no sprite has that name, the test fails.
    /// </summary>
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

    private static Transform Row(string text)
    {
        // Row returns the label's parent, whose children the tests read as the row's columns.
        return GameFixture.Label("UIPata", text).transform.parent;
    }

    [Fact]
    public void OpenPataShowsHeaderAndCurrentFloor()
    {
        GameServer.Gate.PataState state = Open();
        int floor = MPata.Instance.CurLevel;

        // The current floor is one above the highest floor cleared on the server.
        Assert.Equal(state.Highest + 1, floor);
        Assert.True(MPata.Instance.MyRank > 0);
        Assert.NotNull(GameFixture.Label("UIPata", CPata.ConvertTimeToString(state.PassTime)));
        Assert.Equal(MCsv.Instance.Get<ECsvPata>((uint)floor).force.ToString(), Force());
        Assert.NotNull(GameFixture.Label("UIPata", CPata.MakeLevelDesc(state.YtdHightest)));
        // Clicking this sprite must close the panel.
        ClickSprite("UIPata", "3222");
        Assert.False(UISingleton<UIPata>.Instance.IsActive);
    }

    [Fact]
    public void AchievementAndIntegralRewardsShowTheirOwnIcons()
    {
        game.EnterGame();
        foreach (ECsvItemEffect effect in MCsv.Instance.GetDict<ECsvItemEffect>(null).Values)
        {
            // Every item-effect row gets both extra rewards, so every reward block shown on the
            // panel carries both icons.
            effect.achievement = new uint[] { 5 };
            effect.integral = new uint[] { 7 };
        }
        try
        {
            GameServer.Gate.PataState state = Open();
            // Without a yesterday's highest floor (-1) one reward block is expected; otherwise two
            // are expected.
            int shown = state.YtdHightest == -1 ? 1 : 2;
            // Money icons are named 3021 plus the Money enum value, so each count finds the icons
            // of one currency.
            Assert.Equal(shown, GameFixture.All<UISprite>("UIPata").Count(sprite => sprite.spriteName == (3021 + (int)SCommon.Money.achievement).ToString()));
            Assert.Equal(shown, GameFixture.All<UISprite>("UIPata").Count(sprite => sprite.spriteName == (3021 + (int)SCommon.Money.integral).ToString()));
        }
        finally
        {
            foreach (ECsvItemEffect effect in MCsv.Instance.GetDict<ECsvItemEffect>(null).Values)
            {
                effect.achievement = null;
                effect.integral = null;
            }
            UISingleton<UIPata>.Instance.DestoryUI();
        }
    }

    [Fact]
    public void FloorSelectStaysWithinOneAndHighestFloor()
    {
        Open();
        int top = MPata.Instance.CurLevel;
        GameFixture.Click("UIPata", MCsv.Instance.Str("select_layer"));
        UIPata_selectLayer select = TipsSingleton<UIPata_selectLayer>.Instance;
        Assert.True(select.IsActive);

        // One more click than there are floors makes the layer clamp at 1 whatever it started
        // from. The second loop likewise clamps at top.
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
        // Two steps down from top select floor top - 2, which "sure" confirms.
        ClickSprite("UIPata_selectLayer", "3062");
        ClickSprite("UIPata_selectLayer", "3062");
        GameFixture.Click("UIPata_selectLayer", MCsv.Instance.Str("sure"));

        Assert.False(select.IsActive);
        GameFixture.RunUntil(() => ShowsFloor(top - 2));
        Assert.Equal(MCsv.Instance.Get<ECsvPata>((uint)(top - 2)).force.ToString(), Force());
        // Levels is indexed by floor, and that floor's first clearer must be listed.
        Assert.NotNull(GameFixture.Label("UIPata", MPata.Instance.Levels[top - 2].FirstPlayer));
        UISingleton<UIPata>.Instance.DestoryUI();
    }

    [Fact]
    public void WonChallengeRaisesHighestFloorAndLostOneKeepsIt()
    {
        GameServer.Gate.PataState state = Open();
        int floor = MPata.Instance.CurLevel;
        // With Combat equal to this floor's force, the test expects a win. With Combat unchanged,
        // it expects the next floor's challenge to be lost.
        state.Combat = MCsv.Instance.Get<ECsvPata>((uint)floor).force;

        GameFixture.Click("UIPata", MCsv.Instance.Str("challenge"));
        GameFixture.RunUntil(() => ShowsFloor(floor + 1));
        Assert.Equal(floor + 1, MPata.Instance.CurLevel);
        // DayHightest records the floor won today, one below the new current floor.
        Assert.Equal(floor, MPata.Instance.DayHightest);

        GameFixture.Click("UIPata", MCsv.Instance.Str("challenge"));
        GameFixture.RunUntil(() => MPata.Instance.ChallengeLevel == floor + 1);
        Assert.NotNull(GameFixture.Label("PanelBase", MCsv.Instance.Str("pata_lose", floor + 1)));
        Assert.Equal(floor + 1, MPata.Instance.CurLevel);
        // After a loss, CurLevel and the shown floor stay put, ChallengeLevel holds the lost
        // floor, and the challenge button stays enabled.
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
        // The reward row is the one referenced by yesterday's highest floor in ECsvPata.
        ECsvItemEffect reward = MCsv.Instance.Get<ECsvItemEffect>(MCsv.Instance.Get<ECsvPata>((uint)state.YtdHightest).reward);
        uint gold = economy.gold;
        int items = LSingleton<CPackage>.Instance.GetItemNum((int)reward.items[0].Id);

        GameFixture.Click("UIPata", MCsv.Instance.Str("get_section_reward"));
        GameFixture.RunUntil(() => MPata.Instance.YtdGot);
        // The gold granted is the last element of the reward's gold array.
        Assert.Equal(gold + reward.gold[reward.gold.Length - 1], economy.gold);
        Assert.Equal(items + reward.items[0].Num, LSingleton<CPackage>.Instance.GetItemNum((int)reward.items[0].Id));
        UILabel claimed = GameFixture.Label("UIPata", MCsv.Instance.Str("dailytask_label_accept"));
        // The claim button now reads "accepted" and its collider is disabled.
        Assert.False(claimed.transform.parent.GetComponent<Collider>().enabled);

        // Calling the request directly bypasses the disabled button. The second claim must be
        // answered with a message box, and gold must stay unchanged.
        LSingleton<CPata>.Instance.ToGetYesterdayReward();
        GameFixture.RunUntil(() => ErrorSingleton<UIMessageBox>.Instance.IsActive);
        Assert.Equal(gold + reward.gold[reward.gold.Length - 1], economy.gold);
        ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
        UISingleton<UIPata>.Instance.DestoryUI();
    }

    [Fact]
    public void RankingListsPlayersByHighestFloor()
    {
        GameServer.Gate.PataState state = Open();
        int floor = MPata.Instance.CurLevel;
        // Winning one floor raises the server's highest floor before the ranking is read.
        state.Combat = MCsv.Instance.Get<ECsvPata>((uint)floor).force;
        GameFixture.Click("UIPata", MCsv.Instance.Str("challenge"));
        GameFixture.RunUntil(() => ShowsFloor(floor + 1));
        string first = LSingleton<MRole>.Instance.eActor.nick;
        GameFixture.Click("UIPata", MCsv.Instance.Str("pata_tab1"));
        GameFixture.RunUntil(() => GameFixture.Label("UIPata", first) != null);
        // The third column of a ranking row shows that player's highest floor.
        Assert.Equal(CPata.MakeLevelDesc(state.Highest), Row(first).GetChild(2).GetComponent<UILabel>().text);

        UISingleton<UIPata>.Instance.DestoryUI();
        // The test expects a relogin followed by Open to enter as a different player, whose row it
        // then compares with the first.
        ErrorSingleton<UIRelogin>.Instance.ReLogin(false);
        GameFixture.Frames(2);
        Open();
        string second = LSingleton<MRole>.Instance.eActor.nick;
        GameFixture.Click("UIPata", MCsv.Instance.Str("pata_tab1"));
        GameFixture.RunUntil(() => GameFixture.Label("UIPata", second) != null);
        Assert.Equal(MPata.Instance.MyRank.ToString(), Row(second).GetChild(0).GetComponent<UILabel>().text);
        // A higher local y means the row is listed higher, so the first player, who climbed a
        // floor, must rank above the second.
        Assert.True(Row(first).localPosition.y > Row(second).localPosition.y);
        UISingleton<UIPata>.Instance.DestoryUI();
    }

    [Fact]
    public void RankRewardsListRangesAndPayTheRankOnce()
    {
        Open();
        GameFixture.Click("UIPata", MCsv.Instance.Str("pata_tab2"));
        // Waiting for the claim button to become enabled is what signals that the rank data has
        // arrived.
        GameFixture.RunUntil(() => GameFixture.Label("UIPata", MCsv.Instance.Str("get_section_reward")).transform.parent.GetComponent<Collider>().enabled);
        uint low = 1;
        ECsvItemEffect mine = null;
        foreach (ECsvPataRank range in MCsv.Instance.GetDict<ECsvPataRank>().Values)
        {
            ECsvItemEffect reward = MCsv.Instance.Get<ECsvItemEffect>(range.reward);
            // Ranges are walked in the order GetDict yields them, each spanning low to range.id.
            // For example, ids 1, 3 and 10 give labels "1", "2-3" and "4-10".
            Transform row = Row(MCsv.Instance.Str("pata_rank_range", low == range.id ? low.ToString() : low + "-" + range.id));
            Assert.Equal(reward.gold[0].ToString(), row.GetChild(1).gameObject.GetComponentInChildren<UILabel>().text);
            // mine ends up as the reward of the range containing MyRank, and stays null if no
            // range contains it.
            mine = MPata.Instance.MyRank >= low && MPata.Instance.MyRank <= range.id ? reward : mine;
            low = range.id + 1;
        }
        uint gold = LSingleton<MRole>.Instance.eEconomy.gold;

        GameFixture.Click("UIPata", MCsv.Instance.Str("get_section_reward"));
        GameFixture.RunUntil(() => MPata.Instance.RankRewardGot);
        // The rank reward pays the first element of its gold array.
        Assert.Equal(gold + mine.gold[0], LSingleton<MRole>.Instance.eEconomy.gold);
        Assert.False(GameFixture.Label("UIPata", MCsv.Instance.Str("dailytask_label_accept")).transform.parent.GetComponent<Collider>().enabled);
        UISingleton<UIPata>.Instance.DestoryUI();
    }

    [Fact]
    public void FloorRewardIsClaimedOnceWhenReached()
    {
        GameServer.Gate.PataState state = Open();
        GameFixture.Click("UIPata", MCsv.Instance.Str("pata_tab3"));
        GameFixture.RunUntil(() => MPata.Instance.Hightest == state.Highest);
        // Floor 3 is taken as reached and floor 10 as locked. The last child of each row is its
        // claim button.
        Transform reached = Row(MCsv.Instance.Str("pata_target_layer", 3));
        GameObject claim = reached.GetChild(reached.childCount - 1).gameObject;
        Transform locked = Row(MCsv.Instance.Str("pata_target_layer", 10));
        Assert.Equal(MCsv.Instance.Str("get_section_reward"), claim.GetComponentInChildren<UILabel>().text);
        ECsvItemEffect reward = MCsv.Instance.Get<ECsvItemEffect>(MCsv.Instance.Get<ECsvPataTarget>(3).reward);
        EEconomy economy = LSingleton<MRole>.Instance.eEconomy;
        uint gold = economy.gold;
        uint diamond = economy.diamond;

        Assert.True(UICamera.Click(claim));
        // The wait covers both the claimed flag and the gold rise so the economy checks below see
        // the reward.
        GameFixture.RunUntil(() => MPata.Instance.TargetGot.Contains(3) && economy.gold > gold);
        Assert.Equal(gold + reward.gold[0], economy.gold);
        Assert.Equal(diamond + reward.diamond[0], economy.diamond);
        Assert.Equal(MCsv.Instance.Str("dailytask_label_accept"), claim.GetComponentInChildren<UILabel>().text);

        // A second click on the claimed row and a click on the locked row must each give a hint
        // and pay nothing.
        Assert.True(UICamera.Click(claim));
        Assert.True(UICamera.Click(locked.GetChild(locked.childCount - 1).gameObject));
        GameFixture.Frames(2);
        Assert.NotNull(GameFixture.Label("PanelBase", MCsv.Instance.Str("pata_target_got", 3)));
        Assert.NotNull(GameFixture.Label("PanelBase", MCsv.Instance.Str("pata_target_not_reach", 10)));
        Assert.Equal(gold + reward.gold[0], economy.gold);
        UISingleton<UIPata>.Instance.DestoryUI();
    }
}
