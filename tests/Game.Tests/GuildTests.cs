/*
 * Drives the guild management window end to end against a running client and the fixture's server
 * gate. Each test opens the window and acts through the UI camera by clicking sprites, labels,
 * rows or checkboxes, or by typing into inputs. It then waits until the server's guild record and
 * the client's MGuild copy agree before asserting on rendered labels. Tests change shared server
 * and client state, so each restores that state in a finally block and closes the window last.
 */
using System.Linq;
using IFUI;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class GuildTests
{
    private const string Window = "UIGuildManage";
    private readonly GameFixture game;

    public GuildTests(GameFixture game)
    {
        this.game = game;
        game.EnterGame();
        // xUnit builds a new instance per test, so every test first waits until the client holds
        // member data for the local actor and a nonzero guild id.
        GameFixture.RunUntil(() => MGuild.Instance.GetMemData(Me) != null && MGuild.Instance.GetRoleData().guild_id > 0);
    }

    private uint Me
    {
        // The local actor's id, used to find both the server-side guild and this player's member
        // row.
        get { return LSingleton<MRole>.Instance.eActor.id; }
    }

    private GameServer.Gate.Guild Guild
    {
        // Looked up from the server on each access, so reads after an operation see whatever
        // record the gate now returns.
        get { return game.Server.Gate.GuildOf(Me); }
    }

    private static string Str(string key)
    {
        return MCsv.Instance.Str(key);
    }

    private static void Open()
    {
        UIGuildManage.Instance.CreateUI();
        // Two frames let the window build its widgets before labels are queried.
        GameFixture.Frames(2);
    }

    private static void ClickSprite(string window, string sprite)
    {
        // First throws when no sprite matches, which fails the test. The parent is clicked because
        // it is the object that receives the click. A row root can serve as the window, for
        // example asker.RoleId.ToString().
        UISprite found = GameFixture.All<UISprite>(window).First(s => s.spriteName == sprite);
        Assert.True(UICamera.Click(found.transform.parent.gameObject));
        GameFixture.Frames(2);
    }

    private static void ClickRow(object id)
    {
        // Row roots are looked up by the id's string, either a role id or a guild id.
        Assert.True(UICamera.Click(GameFixture.All<UIDragPanelContents>(id.ToString()).First().gameObject));
        GameFixture.Frames(2);
    }

    private static void Close()
    {
        UIGuildManage.Instance.DestoryUI();
    }

    private static void Settle()
    {
        // Ten rounds of a 20 ms sleep plus one frame, about 200 ms in total. This gives replies
        // and UI updates time to land when there is no specific condition to wait on.
        for (int i = 0; i < 10; i++)
        {
            System.Threading.Thread.Sleep(20);
            GameFixture.Frames(1);
        }
    }

    [Fact]
    public void OpenGuildShowsBaseInfoAndStandInMembers()
    {
        Open();
        try
        {
            GameServer.Gate.Guild guild = Guild;
            Assert.True(UIGuildManage.Instance.IsActive);
            Assert.NotNull(GameFixture.Label(Window, guild.Name));
            // The capacity label reads count slash max, for example 12 members of 30 gives
            // "12/30".
            Assert.NotNull(GameFixture.Label(Window, guild.Members.Count + "/" + guild.MemMax));
            Assert.NotNull(GameFixture.Label(Window, guild.Notice));
            foreach (GameServer.Gate.GuildMember member in guild.Members)
            {
                Assert.NotNull(GameFixture.Label(Window, member.Name));
            }
        }
        finally
        {
            Close();
        }
    }

    [Fact]
    public void WorldTabListsGuildsAndUpwardDragPastTheEndLoadsNextPage()
    {
        Open();
        try
        {
            GameFixture.Click(Window, Str("Guild_Page2"));
            // The first page holds exactly 10 guilds. Waiting on the tenth name ensures the rows
            // are rendered, not just received.
            GameFixture.RunUntil(() => MGuild.Instance.tGuildList.Count == 10 && GameFixture.Label(Window, MGuild.Instance.tGuildList[9].guild_name) != null);
            Settle();
            GameObject row = GameFixture.All<UIDragPanelContents>(Window).First().gameObject;

            // A downward drag (negative y) must not request anything, so curPage stays 0.
            UICamera.Drag(row, new Vector2(0f, -90f));
            Settle();
            Assert.Equal(0, MGuild.Instance.curPage);

            // An upward drag past the end loads the next page. Page two is appended after page
            // one: 20 rows, curPage 1, and index 10 carries rank place 11.
            UICamera.Drag(row, new Vector2(0f, 90f));
            GameFixture.RunUntil(() => MGuild.Instance.tGuildList.Count == 20);
            GameFixture.Frames(2);
            Assert.Equal(1, MGuild.Instance.curPage);
            Assert.Equal(20, GameFixture.All<UIDragPanelContents>(Window).Count());
            Assert.Equal(11, MGuild.Instance.tGuildList[10].guild_rank_place);
            Assert.NotNull(GameFixture.Label(Window, MGuild.Instance.tGuildList[19].guild_name));
        }
        finally
        {
            Close();
        }
    }

    private GameServer.Gate.GuildMember AnswerFirstRequest(string button)
    {
        // The first pending request is captured before the window opens, so the test needs at
        // least one request on the server.
        GameServer.Gate.GuildMember asker = Guild.Requests[0];
        Open();
        GameFixture.Click(Window, Str("Guild_Page1"));
        ClickSprite(asker.RoleId.ToString(), button);
        // Waits on both sides: the server drops the request and the client's request list no
        // longer holds that role id.
        GameFixture.RunUntil(() => !Guild.Requests.Contains(asker) && MGuild.Instance.GetGuildData().list_req_mem.All(m => m.role_id != asker.RoleId));
        GameFixture.Frames(2);
        return asker;
    }

    [Fact]
    public void AgreeingARequestMovesThePlayerIntoTheMembers()
    {
        try
        {
            // After clicking sprite 7033 on the asker's row, the asker is a server member. The
            // name vanishes from the requests tab and appears, with an updated count, on the
            // members tab.
            GameServer.Gate.GuildMember asker = AnswerFirstRequest("7033");
            Assert.Contains(asker, Guild.Members);
            Assert.Null(GameFixture.Label(Window, asker.Name));
            GameFixture.Click(Window, Str("Guild_Page0"));
            Assert.NotNull(GameFixture.Label(Window, asker.Name));
            Assert.NotNull(GameFixture.Label(Window, Guild.Members.Count + "/" + Guild.MemMax));
        }
        finally
        {
            Close();
        }
    }

    [Fact]
    public void RefusingARequestDropsIt()
    {
        try
        {
            int members = Guild.Members.Count;
            // After clicking sprite 3170, the member count must equal the count taken before the
            // click.
            GameServer.Gate.GuildMember asker = AnswerFirstRequest("3170");
            Assert.DoesNotContain(asker, Guild.Members);
            Assert.Equal(members, Guild.Members.Count);
            Assert.Null(GameFixture.Label(Window, asker.Name));
        }
        finally
        {
            Close();
        }
    }

    [Fact]
    public void AutoJoinBoxSwitchesTheGuildFlagAndADoubleToggleSettles()
    {
        Open();
        try
        {
            int before = Guild.AutoJoin;
            GameFixture.Click(Window, Str("Guild_Page1"));
            UICheckbox box = GameFixture.All<UICheckbox>(Window).Single();
            // The checkbox shows the server flag as checked when nonzero.
            Assert.Equal(before != 0, box.isChecked);

            UICamera.Click(box.gameObject);
            GameFixture.RunUntil(() => Guild.AutoJoin != before && MGuild.Instance.GetGuildData().guild_auto_join != before);

            // Two clicks without waiting in between. After settling, the flag must still differ
            // from the original and the box must match the server.
            UICamera.Click(box.gameObject);
            UICamera.Click(box.gameObject);
            Settle();
            Settle();
            Assert.NotEqual(before, Guild.AutoJoin);
            Assert.Equal(Guild.AutoJoin != 0, box.isChecked);

            UICamera.Click(box.gameObject);
            // The last click restores the original flag for later tests.
            GameFixture.RunUntil(() => Guild.AutoJoin == before);
        }
        finally
        {
            Close();
        }
    }

    [Fact]
    public void ClickingTheNoticeKeepsItAndReturnSubmitsTheTypedNotice()
    {
        Open();
        try
        {
            string old = Guild.Notice;
            UIInput input = GameFixture.Inputs(Window).Single();
            // Clicking the input only focuses it. Both the notice and the input text keep their
            // old value.
            Assert.True(UICamera.Click(input.gameObject));
            Settle();
            Assert.Equal(old, Guild.Notice);
            Assert.Equal(old, input.text);

            // Appending Me makes the awaited notice distinctive, and Return submits it.
            input.text = "Meet at the castle " + Me;
            Engine.PressKey(KeyCode.Return);
            GameFixture.RunUntil(() => Guild.Notice == "Meet at the castle " + Me);
        }
        finally
        {
            Close();
        }
    }

    [Fact]
    public void MemberWithoutRankCannotChangeTheNotice()
    {
        GameServer.Gate.GuildMember self = Guild.Members.Find(m => m.RoleId == Me);
        string old = Guild.Notice;
        // Sets jobs to 3 on the server row, then the REQUEST op refetches it so the client also
        // sees rank 3. Without rank, the Guild_Page1 tab label is absent.
        self.Jobs = 3;
        try
        {
            LSingleton<CGuild>.Instance.SendGuildOp(OP_GUILD_TYPE.OP_GUILD_TYPE_REQUEST, 0, "");
            GameFixture.RunUntil(() => MGuild.Instance.GetMemData(Me).jobs == 3);
            Open();
            Assert.Null(GameFixture.Label(Window, Str("Guild_Page1")));
            GameFixture.Inputs(Window).Single().text = "Not mine to say";
            // Clicking sprite 3222 with typed text must leave the server notice unchanged.
            ClickSprite(Window, "3222");
            Settle();
            Assert.Equal(old, Guild.Notice);

            // Sending the notice op directly, bypassing the UI, must raise the message box and
            // still leave the notice unchanged.
            LSingleton<CGuild>.Instance.SendGuildOp(OP_GUILD_TYPE.OP_GUILD_TYPE_NOTICE, 0, "Not mine to say");
            GameFixture.RunUntil(() => ErrorSingleton<UIMessageBox>.Instance.IsActive);
            Assert.Equal(old, Guild.Notice);
        }
        finally
        {
            ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
            // Restores jobs to 1 on the server and refetches, so later tests keep their rank.
            self.Jobs = 1;
            LSingleton<CGuild>.Instance.SendGuildOp(OP_GUILD_TYPE.OP_GUILD_TYPE_REQUEST, 0, "");
            GameFixture.RunUntil(() => MGuild.Instance.GetMemData(Me).jobs == 1);
            Close();
        }
    }

    [Fact]
    public void StaleNoGuildDataOnlyRequestsTheGuildThenNextOpenShowsIt()
    {
        // With guild id 0, Open only requests guild data and builds no Guild_Manage object. The
        // reply restores the id, so the second Open shows the guild.
        MGuild.Instance.GetRoleData().guild_id = 0;
        Open();
        Assert.Null(GameObject.Find("Guild_Manage"));
        GameFixture.RunUntil(() => MGuild.Instance.GetRoleData().guild_id == Guild.Id);
        Close();
        Open();
        try
        {
            Assert.NotNull(GameFixture.Label(Window, Guild.Name));
        }
        finally
        {
            Close();
        }
    }

    [Fact]
    public void RowsOpenMemberTipsAndGuildInfoAndBuildChangesScene()
    {
        Open();
        try
        {
            GameServer.Gate.GuildMember president = Guild.Members[0];
            ClickRow(president.RoleId);
            // The first member's tip shows the Guild_Job0 title and the fortune formatted through
            // Guild_Mem_Fortune.
            Assert.NotNull(GameFixture.Label("UIMemberPopTips", Str("Guild_Job0")));
            Assert.NotNull(GameFixture.Label("UIMemberPopTips", MCsv.Instance.Str("Guild_Mem_Fortune", president.Fortune)));
            TipsSingleton<UIMemberPopTips>.Instance.DestoryUI();

            GameFixture.Click(Window, Str("Guild_Page2"));
            GameFixture.RunUntil(() => GameFixture.Label(Window, "Golden Wolves") != null);
            Settle();
            // The row at index 4 opens an info tip showing place 5.
            ClickRow(MGuild.Instance.tGuildList[4].guild_id);
            Assert.NotNull(GameFixture.Label("UIGuildInfo", MCsv.Instance.Str("Guild_Info_Place", 5)));
            TipsSingleton<UIGuildInfo>.Instance.DestoryUI();

            // The building button switches the scene to GuildCastle. The finally block resets it
            // to City.
            GameFixture.Click(Window, Str("lianmengjianzhu"));
            Assert.Equal("GuildCastle", LSingleton<MScene>.Instance.CurScene);
        }
        finally
        {
            LSingleton<MScene>.Instance.SetScene("City", ESceneType.City);
            Close();
        }
    }

    [Fact]
    public void PresidentOfAMergedNameIsAskedToRename()
    {
        EGuild guild = MGuild.Instance.GetGuildData();
        string name = guild.guild_name;
        uint president = guild.guild_president_id;
        // Prefixing the name with "S1." while the local actor is president makes Open show the
        // rename window with that name. The original values are restored afterwards.
        guild.guild_name = "S1." + name;
        guild.guild_president_id = Me;
        try
        {
            Open();
            Assert.NotNull(GameFixture.Label("UIGuildReName", "S1." + name));
        }
        finally
        {
            guild.guild_name = name;
            guild.guild_president_id = president;
            TipsSingleton<UIGuildReName>.Instance.DestoryUI();
            Close();
        }
    }
}
