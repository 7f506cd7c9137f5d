/*
 * Runs the system menu and the screens it opens against the shared game fixture: settings toggles,
 * region choice, bug report, role change, rename and ID transfer. Most tests enter the game first,
 * then click widgets found by their label text. Results are checked on screen, in PlayerPrefs, in
 * client singletons and in the fixture's server world and logs. Every test leaves through Dispose,
 * which relogs and runs two frames. This hands the next test a fresh start on the same fixture.
 */
using System.Collections.Generic;
using IFUI;
using SoulProtocol;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in the "Game" collection share one GameFixture instance and run one after another rather
/// than in parallel.
/// </summary>
[Collection("Game")]
public class SystemTests : System.IDisposable
{
    private readonly GameFixture game;

    public SystemTests(GameFixture game)
    {
        this.game = game;
    }

    /// <summary>
    /// xUnit builds a new instance for every test and disposes it afterwards. The fixture outlives
    /// it, so this clean-up runs after each test.
    /// </summary>
    public void Dispose()
    {
        ErrorSingleton<UIRelogin>.Instance.ReLogin(false);
        GameFixture.Frames(2);
    }

    private void OpenSystem()
    {
        game.EnterGame();
        UISingleton<UISystem>.Instance.CreateUI();
        GameFixture.Frames(5);
    }

    /// <summary>
    /// Reads the sprite at child index 1 under the label's parent. It depends on the icon being the
    /// second child of that parent.
    /// </summary>
    private static string Icon(string text)
    {
        return GameFixture.Label("UISystem", text).transform.parent.GetChild(1).GetComponent<UISprite>().spriteName;
    }

    /// <summary>
    /// Touches PlayerPrefs while persistentDataPath points at a sibling folder, then restores the
    /// path. The next PlayerPrefs access therefore runs against the original folder again.
    /// </summary>
    private static void ReloadSettingsFromDisk()
    {
        string path = Application.persistentDataPath;
        Application.persistentDataPath = path + "-other";
        PlayerPrefs.HasKey("musicOff");
        Application.persistentDataPath = path;
    }

    [Fact]
    public void MusicSwitchedOffInSystemMenuIsStillOffAfterRestart()
    {
        OpenSystem();
        // The icon is expected to change from "3203" to "3210" after the click, and to stay "3210"
        // after the menu is destroyed and the settings are reloaded.
        Assert.Equal("3203", Icon("Music"));

        GameFixture.Click("UISystem", "Music");
        Assert.Equal("3210", Icon("Music"));
        UISingleton<UISystem>.Instance.DestoryUI();
        ReloadSettingsFromDisk();
        OpenSystem();

        Assert.False(LSingleton<CAudio>.Instance.IsMusicOn());
        Assert.Equal("3210", Icon("Music"));
        GameFixture.Click("UISystem", "Music");
        Assert.True(LSingleton<CAudio>.Instance.IsMusicOn());
    }

    [Fact]
    public void GraphicsCyclesLowMiddleHighAndViewHidesOtherPlayers()
    {
        // Both keys are cleared so that each sequence starts from the defaults. With them cleared,
        // three Graphics clicks give quality levels 0, 1 and 2 in that order.
        PlayerPrefs.DeleteKey("graphics");
        PlayerPrefs.DeleteKey("view");
        OpenSystem();
        List<string> icons = new List<string>();
        List<int> levels = new List<int>();
        for (int i = 0; i < 3; i++)
        {
            GameFixture.Click("UISystem", "Graphics");
            icons.Add(Icon("Graphics"));
            levels.Add(QualitySettings.GetQualityLevel());
        }
        GameFixture.Click("UISystem", "Other players");

        Assert.Equal(new[] { "3212", "3213", "3207" }, icons);
        Assert.Equal(new[] { 0, 1, 2 }, levels);
        // One click on Other players stores 0 under "view". The default of 1 would only come back
        // if no value had been written.
        Assert.Equal(0, PlayerPrefs.GetInt("view", 1));
        Assert.False(LSingleton<MScene>.Instance.ShowOther);
        Assert.Equal("3214", Icon("Other players"));
        GameFixture.Click("UISystem", "Other players");
        Assert.True(LSingleton<MScene>.Instance.ShowOther);
    }

    [Fact]
    public void RegionIsSavedOnlyAfterConfirmAndThenChecked()
    {
        // The key is deleted first, so the HasKey check below shows that picking a region alone
        // stores nothing.
        PlayerPrefs.DeleteKey("country");
        OpenSystem();
        GameFixture.Click("UISystem", "Region");
        Assert.False(UISingleton<UISystem>.Instance.IsActive);

        GameFixture.Click("UICountry", "Europe");
        Assert.False(UISingleton<UICountry>.Instance.IsActive);
        Assert.NotNull(GameFixture.Label("UIHintWindow", MCsv.Instance.Str("selCountry")));
        Assert.False(PlayerPrefs.HasKey("country"));
        // Clicks the first collider of the hint window. Only after that is "country" written, with
        // 1 for Europe.
        Assert.True(UICamera.Click(new List<BoxCollider>(GameFixture.All<BoxCollider>("UIHintWindow"))[0].gameObject));
        Assert.Equal(1, PlayerPrefs.GetInt("country", -1));

        // On reopening, the check mark sits only under Europe. Clicking the region already chosen
        // closes the window without asking for confirmation again.
        UISingleton<UICountry>.Instance.CreateUI();
        Assert.Equal("3158", CheckMark("Europe"));
        Assert.Equal("", CheckMark("Asia"));
        GameFixture.Click("UICountry", "Europe");
        Assert.False(ErrorSingleton<UIHintWindow>.Instance.IsActive);
        Assert.False(UISingleton<UICountry>.Instance.IsActive);
    }

    [Fact]
    public void BugReportRefusesEmptyTextThenPostsItToGameLog()
    {
        OpenSystem();
        GameFixture.Click("UISystem", "Report a bug");
        // The bug report screen must show both fixed texts before anything is sent.
        Assert.NotNull(GameFixture.Label("UIPlayerAsk", "800012345"));
        Assert.NotNull(GameFixture.Label("UIPlayerAsk", "400-820-0000"));

        // Sending with an empty field shows the player_Ask_Tips1 message and keeps the screen
        // open.
        GameFixture.Click("UIPlayerAsk", "Send");
        Assert.NotNull(GameFixture.Label("UIMessageBox", MCsv.Instance.Str("player_Ask_Tips1")));
        ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
        GameFixture.Inputs("UIPlayerAsk")[0].text = "stuck in a wall";
        GameFixture.Click("UIPlayerAsk", "Send");
        // Polls until the server log holds the message, taking the same lock on the list that the
        // assertions below use.
        GameFixture.RunUntil(() => { lock (game.Server.GameLogs) { return game.Server.GameLogs.Exists(l => l.Contains("[bugmsg, stuck in a wall]")); } });

        lock (game.Server.GameLogs)
        {
            string log = game.Server.GameLogs.Find(l => l.Contains("[bugmsg, stuck in a wall]"));
            Assert.Contains("[func, reportBugMsg]", log);
            Assert.Contains("[role_id, " + LSingleton<MRole>.Instance.eActor.id + "]", log);
            Assert.Contains("[token, " + MUserInfo.Instance.userInfo.token + "]", log);
        }
        Assert.False(UISingleton<UIPlayerAsk>.Instance.IsActive);
        Assert.NotNull(GameFixture.Label("UIMessageBox", MCsv.Instance.Str("player_Ask_Tips2")));
        ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
    }

    private GameServer.World.Player Player()
    {
        // Finds the server-side account by the client's current token. If no account matches, Find
        // gives null and reading Player throws.
        return game.Server.World.Accounts.Find(a => a.Token == MUserInfo.Instance.userInfo.token).Player;
    }

    private void BackToRoleScreen()
    {
        OpenSystem();
        GameFixture.Click("UISystem", "Change role");
        GameFixture.RunUntil(() => UISingleton<UISelectedRole>.Instance.IsActive);
    }

    private static void EnterAgain()
    {
        // Enters with the role whose button label contains "Lv.", then waits until the scene type
        // is City.
        GameFixture.Click("UISelectedRole", "Lv.");
        GameFixture.RunUntil(() => LSingleton<MScene>.Instance.SceneType == ESceneType.City);
    }

    [Fact]
    public void ChangeRoleClosesMenuAndGateThenListsRolesOfNewSession()
    {
        game.EnterGame();
        GameServer.World.Player player = Player();
        BackToRoleScreen();

        Assert.False(UISingleton<UISystem>.Instance.IsActive);
        Assert.Equal(ESceneType.Login, LSingleton<MScene>.Instance.SceneType);
        Assert.True(LSingleton<CGateServer>.Instance.IsConnected);
        // The role list shows the nick and "Lv." separated by two spaces, for example "Hero
        // Lv.12".
        Assert.NotNull(GameFixture.Label("UISelectedRole", player.Nick + "  Lv." + player.Level));
        EnterAgain();
        Assert.Equal(player.Nick, LSingleton<MRole>.Instance.eActor.nick);
    }

    private static void ShowRename()
    {
        // Opens the rename window for the first listed role, with id and career cast to int.
        AuthMsg.RoleList role = LSingleton<MRole>.Instance.roles[0];
        UIReRoleName.Instance.Show((int)role.id, role.nick, (int)role.career);
    }

    private static void Confirm(string name)
    {
        GameFixture.Inputs("UIReRoleName")[0].text = name;
        GameFixture.Click("UIReRoleName", MCsv.Instance.Str("change_sure"));
    }

    [Fact]
    public void RenameRefusesTakenNameThenTakesSuggestedOne()
    {
        game.EnterGame();
        GameServer.World.Player player = Player();
        string taken;
        lock (game.Server.World)
        {
            // Registers a second account under the world lock so that its nick is already taken.
            // The account name is "o" plus the first 8 of 32 hex digits of a new Guid, for example
            // "o1a2b3c4d".
            taken = game.Server.World.Regist("o" + System.Guid.NewGuid().ToString("N").Substring(0, 8), "secret").Player.Nick;
        }
        BackToRoleScreen();
        ShowRename();

        Confirm(taken);
        GameFixture.RunUntil(() => ErrorSingleton<UIMessageBox>.Instance.IsActive);
        Assert.NotNull(GameFixture.Label("UIMessageBox", MCsv.Instance.Str("errorCode10005")));
        ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
        // The refused rename leaves the player's nick unchanged on the server.
        Assert.NotEqual(taken, player.Nick);

        UIInput input = GameFixture.Inputs("UIReRoleName")[0];
        Assert.True(UICamera.Click(DiceButton()));
        // Waits for the dice click to replace the field text. Whatever appears there is then
        // confirmed and must become the nick.
        GameFixture.RunUntil(() => input.text != taken);
        string suggested = input.text;
        GameFixture.Click("UIReRoleName", MCsv.Instance.Str("change_sure"));
        GameFixture.RunUntil(() => !TipsSingleton<UIReRoleName>.Instance.IsActive);

        Assert.Equal(suggested, player.Nick);
        Assert.NotNull(GameFixture.Label("UISelectedRole", suggested + "  Lv."));
        EnterAgain();
        Assert.Equal(suggested, LSingleton<MRole>.Instance.eActor.nick);
    }

    private static GameObject DiceButton()
    {
        // Returns the parent object of the first sprite named "3064", or null when there is none.
        // A null makes the UICamera.Click assertion fail.
        foreach (UISprite sprite in GameFixture.All<UISprite>("UIReRoleName"))
        {
            if (sprite.spriteName == "3064")
            {
                return sprite.transform.parent.gameObject;
            }
        }
        return null;
    }

    [Fact]
    public void RenameStripsForbiddenCharactersIntoFieldAndSendsNothing()
    {
        game.EnterGame();
        GameServer.World.Player player = Player();
        string nick = player.Nick;
        BackToRoleScreen();
        ShowRename();

        // Space and "!" are dropped from the field, so "Bad name!" becomes "Badname". A message is
        // shown and the server nick stays as it was.
        Confirm("Bad name!");
        GameFixture.Frames(20);

        Assert.Equal("Badname", GameFixture.Inputs("UIReRoleName")[0].text);
        Assert.NotNull(GameFixture.Label("UIMessageBox", MCsv.Instance.Str("errorCode-10008")));
        Assert.Equal(nick, player.Nick);
        ErrorSingleton<UIMessageBox>.Instance.DestoryUI();
        // Both windows are destroyed here because this test never confirms a valid name.
        TipsSingleton<UIReRoleName>.Instance.DestoryUI();
    }

    [Fact]
    public void TransferIdIssueAsksPhoneWithCodeAndCancelStaysInGame()
    {
        OpenSystem();
        // The region is set to "JP" only for the clicks. The finally block puts back "CN" even if
        // a click throws, so later tests keep the usual region.
        SConfig.stringChannel["region"] = "JP";
        try
        {
            lock (AndroidJavaObject.calls)
            {
                // Clears the recorded Android calls under their lock, so only the calls from this
                // flow are compared.
                AndroidJavaObject.calls.Clear();
            }
            GameFixture.Click("UISystem", "Transfer ID");
            GameFixture.Inputs("UIInheritLogin")[0].text = "4321";
            GameFixture.Click("UIInheritLogin", "発行");
            GameFixture.Click("UIInheritLogin", "更新");
            GameFixture.Click("UIInheritLogin", "キャンセル");
        }
        finally
        {
            SConfig.stringChannel["region"] = "CN";
        }

        lock (AndroidJavaObject.calls)
        {
            // The recorded calls are expected in order: a refresh, GetInherit with the typed 4321,
            // and a second refresh.
            Assert.Equal(new[] { "refreshImgCode()", "GetInherit(4321)", "refreshImgCode()" }, AndroidJavaObject.calls);
        }
        Assert.False(UISingleton<UIInheritLogin>.Instance.IsActive);
        // After cancel, both the transfer window and the login screen are closed, so the player
        // stays in game.
        Assert.False(UILogin.Instance.IsActive);
    }

    private static string CheckMark(string text)
    {
        // Looks for a "3158" sprite that is a direct child of the same parent as the label. It
        // returns "3158" when one is found and "" otherwise.
        Transform button = GameFixture.Label("UICountry", text).transform.parent;
        foreach (UISprite sprite in GameFixture.All<UISprite>("UICountry"))
        {
            if (sprite.spriteName == "3158" && sprite.transform.parent == button)
            {
                return "3158";
            }
        }
        return "";
    }
}
