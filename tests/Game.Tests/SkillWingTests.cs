/*
 * Covers the skill, talent, rune and wing panels of the role UI, checking both the UI and the
 * server's values. The constructor enters the game and waits until active skills arrive. Dispose
 * hides the UIRole and UIBaseSystem roots, closes message and hint windows and pumps 60 frames.
 * Level reads the client's skill-to-stage-to-level map, Upgrade finds an upgrade button by its
 * composite name, and UpgradeBy clicks it and waits for the level to rise by one. Tests that add
 * MCsv rows or replace MWing.TheEWing undo that before finishing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IFUI;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class SkillWingTests : IDisposable
{
    private readonly GameFixture game;

    public SkillWingTests(GameFixture game)
    {
        this.game = game;
        game.EnterGame();
        // The panels are built from eSkill.active, so tests wait until the server has filled it.
        GameFixture.RunUntil(() => LSingleton<MRole>.Instance.eActor.eSkill.active.Count > 0);
    }

    public void Dispose()
    {
        foreach (string name in new[] { "UIRole", "UIBaseSystem" })
        {
            GameObject root = GameObject.Find(name);
            if (root != null)
            {
                root.SetActive(false);
            }
        }
        ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
        ErrorSingleton<UIHintWindow>.Instance.DestoryUI();
        // Sixty frames let the closed windows finish before the next test opens its own.
        GameFixture.Frames(60);
    }

    private GameServer.World.Player Player
    {
        get { return game.Server.World.Accounts.Find(a => a.Token == MUserInfo.Instance.userInfo.token).Player; }
    }

    private static List<uint> Skills(SkillType type)
    {
        // Returns the MCsv skill ids of the actor's career and the given type. Tests pick skills
        // by index into this list.
        return LSingleton<MCsv>.Instance.GetSkill_ByJobType(LSingleton<MRole>.Instance.eActor.career, type);
    }

    /// <summary>
    /// Child searches depth-first and returns the first descendant with the given name, or null if
    /// there is none.
    /// </summary>
    private static Transform Child(Transform node, string name)
    {
        for (int i = 0; i < node.childCount; i++)
        {
            Transform found = node.GetChild(i).gameObject.name == name ? node.GetChild(i) : Child(node.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private static void ClickObject(GameObject go)
    {
        Assert.True(UICamera.Click(go));
        GameFixture.Frames(2);
    }

    private static void ClickText(string text)
    {
        ClickObject(GameFixture.All<UILabel>("UIRole").First(l => l.text == text).transform.parent.gameObject);
    }

    private static GameObject Upgrade(uint id, uint level, int stage)
    {
        // The button name joins the stage id, the current level, the next level's spirit cost and
        // the stage index with "&". For example, id 1201, level 1, cost 50 and stage 0 give
        // "1201&1&50&0". Find returns null when no such button exists.
        return GameObject.Find(id + "&" + level + "&" + LSingleton<MCsv>.Instance.GetSkillLv(id, level + 1).needSpirit + "&" + stage);
    }

    /// <summary>
    /// Level returns 0 when the skill or the stage is absent from the map.
    /// </summary>
    private static uint Level(uint skillId, uint stageId)
    {
        Dictionary<uint, uint> stages;
        uint level = 0;
        if (LSingleton<MRole>.Instance.eActor.eSkill.active.TryGetValue(skillId, out stages))
        {
            stages.TryGetValue(stageId, out level);
        }
        return level;
    }

    private static void UpgradeBy(uint skillId, uint stageId, int stage)
    {
        uint level = Level(skillId, stageId);
        ClickObject(Upgrade(stageId, level, stage));
        // The target is captured before the click, so the wait ends on exactly one level gained.
        GameFixture.RunUntil(() => Level(skillId, stageId) == level + 1);
    }

    [Fact]
    public void SkillArrowRaisesLevelAndSpendsSpirit()
    {
        uint id = Skills(SkillType.Skill)[1];
        Program.Windows["skill"]();
        GameFixture.Click("UIRole", LSingleton<MCsv>.Instance.Get<ECsvSkill>(id).title);
        uint credit = Player.Credit;
        // The first upgrade is expected to move the skill to level 2, so the cost is read from
        // that row.
        uint cost = LSingleton<MCsv>.Instance.GetSkillLv(id, 2).needSpirit;

        UpgradeBy(id, id, 0);

        Assert.Equal(credit - cost, Player.Credit);
        // The server is charged first, then the client's credit catches up.
        GameFixture.RunUntil(() => LSingleton<MRole>.Instance.eEconomy.credit == Player.Credit);
        // After the upgrade, the panel previews the following level's description, which is level
        // 3.
        Assert.NotNull(GameFixture.Label("UIRole", LSingleton<MCsv>.Instance.GetSkillLv(id, 3).desc));
        Assert.NotNull(Upgrade(id, 2, 0));
    }

    [Fact]
    public void TalentTooDearShowsCostMessageAndSendsNothing()
    {
        // Picks the first talent of the career whose ECsvTalentLv row at key id * 100 costs more
        // spirit than the player holds. For example, talent 12 reads row 1200.
        ECsvTalent dear = LSingleton<MCsv>.Instance.JobToTalents((int)LSingleton<MRole>.Instance.eActor.career)
            .First(t => ((ECsvTalentLv)LSingleton<MCsv>.Instance.GetDict<ECsvTalentLv>()[t.id * 100]).needSpirit > Player.Credit);
        Program.Windows["talent"]();
        GameFixture.Click("UIRole", dear.title);
        uint credit = Player.Credit;

        GameFixture.Click("UIRole", LSingleton<MCsv>.Instance.Str("skill_shengji"));
        // Ten frames give any request time to arrive before the checks confirm nothing was spent
        // or learned.
        GameFixture.Frames(10);

        Assert.NotNull(GameFixture.Label("PanelBase", LSingleton<MCsv>.Instance.Str("not_enough_credit")));
        Assert.Equal(credit, Player.Credit);
        Assert.False(LSingleton<MRole>.Instance.eActor.eSkill.passive.ContainsKey(dear.id));
    }

    [Fact]
    public void EquipFillsTheChosenSlot()
    {
        ECsvSkill skill = LSingleton<MCsv>.Instance.Get<ECsvSkill>(Skills(SkillType.Skill)[0]);
        Program.Windows["skill"]();
        GameFixture.Click("UIRole", LSingleton<MCsv>.Instance.Str("skill_peizhi"));
        GameFixture.Click("UIRole", skill.title);
        // The target is an empty-slot sprite whose parent is named "Button". The click goes to
        // that parent.
        GameObject slot = GameFixture.All<UISprite>("UIRole").First(s => s.spriteName == "12015" && s.transform.parent.gameObject.name == "Button").transform.parent.gameObject;

        ClickObject(slot);
        GameFixture.RunUntil(() => LSingleton<MSkill>.Instance.GetSetSkill(0) == skill.id);
        GameFixture.Frames(2);

        Assert.Contains(GameFixture.All<UISprite>("UIRole"), s => s.spriteName == skill.ico.ToString() && s.transform.parent.gameObject == slot);
        // The equipped skill's title must appear once under a "set" node, not once per slot.
        Assert.Equal(1, GameFixture.All<UILabel>("UIRole").Count(l => l.text == skill.title && l.transform.parent.gameObject.name == "set"));

        ClickText(LSingleton<MCsv>.Instance.Str("role_back"));
        Assert.Contains(GameFixture.All<UISprite>("UIRole"), s => s.spriteName == "12010");
        Assert.Contains(GameFixture.All<UISprite>("UIRole"), s => s.spriteName == "12012");
    }

    [Fact]
    public void ReopenedSkillPanelShowsSkillAndStageHighlights()
    {
        ECsvSkill skill = LSingleton<MCsv>.Instance.Get<ECsvSkill>(Skills(SkillType.Skill)[1]);
        // The window is opened twice so that the test covers a reopened panel.
        Program.Windows["skill"]();
        Program.Windows["skill"]();

        GameFixture.Click("UIRole", skill.title);

        Assert.Contains(GameFixture.All<UISprite>("UIRole"), s => s.spriteName == "12010" && s.transform.parent.gameObject.name == skill.id.ToString());
        Assert.Contains(GameFixture.All<UISprite>("UIRole"), s => s.spriteName == "12012");
    }

    [Fact]
    public void SkillPanelWithASixthSkillBuildsTheFirstFive()
    {
        uint career = LSingleton<MRole>.Instance.eActor.career;
        // five is read before the extra row is added, so it holds the table's original skills.
        List<uint> five = Skills(SkillType.Skill);
        Dictionary<uint, ECsvBase> table = LSingleton<MCsv>.Instance.GetDict<ECsvSkill>();
        // A sixth Skill row is added for the career at id career * 1000 + 60 (career 2 gives
        // 2060). The panel must build entries only for the first five.
        table[career * 1000 + 60] = new ECsvSkill { id = career * 1000 + 60, job = career, type = (int)SkillType.Skill, ico = 1, title = "Sixth", lvMax = 1, stageIds = new uint[2], stageLvMaxs = new uint[2] };
        GameObject parent = new GameObject("SixSkills");
        try
        {
            UIRoleSkill_Active panel = new UIRoleSkill_Active();
            panel.Create(parent);
            panel.Active = true;

            // Labels whose parent name parses as a uint are the panel's skill entries, listed in
            // build order.
            Assert.Equal(five.Select(id => LSingleton<MCsv>.Instance.Get<ECsvSkill>(id).title), GameFixture.All<UILabel>("SixSkills").Where(l => uint.TryParse(l.transform.parent.gameObject.name, out uint _)).Select(l => l.text));
        }
        finally
        {
            // The added row and the test object are removed even if the assertion fails.
            table.Remove(career * 1000 + 60);
            GameObject.Destroy(parent);
        }
    }

    private void TakeWingFeathers()
    {
        // The feathers are removed on the server, and a purchase request is what brings the client
        // a package count of zero.
        Player.Items.Remove(1401001);
        CShop.Instance.ReqBuy(401, 1);
        GameFixture.RunUntil(() => LSingleton<CPackage>.Instance.GetItemNum(1401001) == 0);
    }

    [Fact]
    public void WingDiamondUpgradeRaisesLevel()
    {
        TakeWingFeathers();
        Program.Windows["wing"]();
        GameFixture.RunUntil(() => LSingleton<MWing>.Instance.TheEWing != null && GameFixture.Label("UIBaseSystem", "Lv.0") != null);
        uint cost = LSingleton<MCsv>.Instance.Get<ECsvWingStage>(1).costLvUp;
        uint diamond = Player.Diamond;

        // The price label's text is four spaces followed by the cost. The click goes to its parent
        // button.
        ClickObject(GameFixture.All<UILabel>("UIBaseSystem").First(l => l.text == "    " + cost).transform.parent.gameObject);
        // The first collider in the hint window confirms the diamond upgrade.
        ClickObject(GameFixture.All<Collider>("UIHintWindow").First().gameObject);
        // The wait ends when the level shows 1 and the price button is enabled again.
        GameFixture.RunUntil(() => GameFixture.Label("UIBaseSystem", "Lv.1") != null && GameFixture.All<UILabel>("UIBaseSystem").Any(l => l.text == "    " + cost && l.transform.parent.gameObject.GetComponent<Collider>().enabled));

        Assert.Equal(1u, LSingleton<MWing>.Instance.TheEWing.level);
        Assert.Equal(diamond - cost, Player.Diamond);
        Assert.Equal(Player.Diamond, LSingleton<MRole>.Instance.eEconomy.diamond);
    }

    [Fact]
    public void LastStageAtMaxLevelShowsNoPriceOnTheButtons()
    {
        TakeWingFeathers();
        Program.Windows["wing"]();
        GameFixture.RunUntil(() => LSingleton<MWing>.Instance.TheEWing != null && GameFixture.All<UISprite>("UIBaseSystem").Any(s => s.spriteName == "3023"));
        // The last stage id is taken as the stage count, which relies on stage ids running from 1
        // upward.
        uint last = (uint)LSingleton<MCsv>.Instance.GetDict<ECsvWingStage>().Count;
        // A wing at the last stage and its maximum level is shown, and a refresh then must hide
        // every price icon.
        LSingleton<MWing>.Instance.TheEWing = new EWing(new SoulProtocol.WingGetMsg { stage = last, level = LSingleton<MCsv>.Instance.Get<ECsvWingStage>(last).lvMax });

        LSingleton<UIWing>.Instance.Refresh(true);
        LSingleton<MWing>.Instance.TheEWing = null;

        Assert.DoesNotContain(GameFixture.All<UISprite>("UIBaseSystem"), s => s.spriteName == "3023");
    }

    [Fact]
    public void StageUpReplyEnablesTheNewWingsCheckbox()
    {
        Program.Windows["wing"]();
        GameFixture.RunUntil(() => LSingleton<MWing>.Instance.TheEWing != null && GameFixture.Label("UIBaseSystem", "Lv.") != null);
        // The first refresh shows stage 1 at its maximum level. The next refresh passes stage 2
        // with a list, as a stage-up reply does.
        LSingleton<MWing>.Instance.TheEWing = new EWing(new SoulProtocol.WingGetMsg { stage = 1, level = LSingleton<MCsv>.Instance.Get<ECsvWingStage>(1).lvMax, showPro = 7500 });
        LSingleton<UIWing>.Instance.Refresh(true);

        LSingleton<MWing>.Instance.TheEWing = new EWing(new SoulProtocol.WingGetMsg { stage = 2 });
        LSingleton<UIWing>.Instance.Refresh(new List<uint> { 2500 });
        GameFixture.RunUntil(() => GameFixture.All<UILabel>("UIBaseSystem").Any(l => l.text == "R2"));
        LSingleton<MWing>.Instance.TheEWing = null;

        Assert.True(GameFixture.Label("UIBaseSystem", LSingleton<MCsv>.Instance.Str("Wing_Select")).transform.parent.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void TalentGridPagesTwelveAtATime()
    {
        List<ECsvTalent> talents = LSingleton<MCsv>.Instance.JobToTalents((int)LSingleton<MRole>.Instance.eActor.career);
        Program.Windows["talent"]();
        Assert.True(talents.Count > 12);
        // The first page holds 12 talent labels even though the career has more.
        Assert.Equal(12, GameFixture.All<UILabel>("ScrollGroup").Count());

        ClickObject(GameFixture.All<UISprite>("UIRole").First(s => s.spriteName == "3063").transform.parent.gameObject);

        Assert.Equal(talents.Skip(12).Select(t => t.title), GameFixture.All<UILabel>("ScrollGroup").Select(l => l.text));
        ClickObject(GameFixture.All<UISprite>("UIRole").First(s => s.spriteName == "3062").transform.parent.gameObject);
        Assert.Equal(12, GameFixture.All<UILabel>("ScrollGroup").Count());

        uint career = LSingleton<MRole>.Instance.eActor.career;
        Dictionary<uint, ECsvBase> table = LSingleton<MCsv>.Instance.GetDict<ECsvTalent>();
        // Twelve extra talents for the career, ids 4901 to 4912, lengthen the grid for the layout
        // check below.
        for (uint id = 4901; id <= 4912; id++)
        {
            table[id] = new ECsvTalent { id = id, jobs = new[] { career }, ico = 34001, title = "T" + id, lvMax = 3 };
        }
        GameObject parent = new GameObject("ManyTalents");
        try
        {
            new UIRoleSkill_Passivity().Create(parent);
            Transform grid = Child(parent.transform, "ScrollGroup");
            Assert.Equal(talents.Count + 12, grid.childCount);
            for (int k = 0; k < grid.childCount; k++)
            {
                // Each page is 12 cells wide by 510, with 4 columns 130 apart and 3 rows 160
                // apart. For example, k = 13 falls on page 1, column 1, row 0, giving x = 10 + 510
                // + 130 = 650 and y = -10.
                Assert.Equal(new Vector3(10 + k / 12 * 510 + k % 4 * 130, -10 - k / 4 % 3 * 160), grid.GetChild(k).localPosition);
            }
        }
        finally
        {
            for (uint id = 4901; id <= 4912; id++)
            {
                table.Remove(id);
            }
            GameObject.Destroy(parent);
        }
    }

    [Fact]
    public void StageUpgradeKeepsBaseArrowAtItsOwnCap()
    {
        ECsvSkill skill = LSingleton<MCsv>.Instance.Get<ECsvSkill>(Skills(SkillType.Skill)[2]);
        Program.Windows["skill"]();
        GameFixture.Click("UIRole", skill.title);
        // The base skill is raised until it meets the level that the first stage's level 1
        // requires.
        while (LSingleton<MCsv>.Instance.GetSkillLv(skill.stageIds[0], 1).needSkillLv > Level(skill.id, skill.id))
        {
            UpgradeBy(skill.id, skill.id, 0);
        }

        // This upgrades the first stage (stage index 1), after which the base upgrade button must
        // still be found at the base level.
        UpgradeBy(skill.id, skill.stageIds[0], 1);
        GameFixture.Frames(2);

        // The base level must lie between the first stage's cap and the skill's lvMax.
        Assert.True(Level(skill.id, skill.id) < skill.lvMax && Level(skill.id, skill.id) >= skill.stageLvMaxs[0]);
        Assert.NotNull(Upgrade(skill.id, Level(skill.id, skill.id), 0));
    }

    [Fact]
    public void RuneGridHoldsEachRuneOnceAfterReopening()
    {
        Program.Windows["exskill"]();
        Program.Windows["exskill"]();
        int frames = 0;
        // Forty frames are pumped so the two openings finish building the rune grid.
        GameFixture.RunUntil(() => ++frames > 40);

        // Even after two openings, the grid must hold one child per rune.
        Assert.Equal(Skills(SkillType.Rune).Count, Child(Child(GameObject.Find("UIRole").transform, "rune"), "ScrollGroup").childCount);

        ClickText(LSingleton<MCsv>.Instance.Str("rune"));
        Assert.NotNull(GameFixture.Label("UIRole", LSingleton<MCsv>.Instance.Str("rune_effect")));
        ClickText(LSingleton<MCsv>.Instance.Str("role_back"));
        Assert.Null(GameFixture.Label("UIRole", LSingleton<MCsv>.Instance.Str("rune_effect")));
    }
}
