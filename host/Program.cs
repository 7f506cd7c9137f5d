/*
 * Drives the game from the console. It starts a local game server and the launcher, runs some
 * frames, and then reads one text command per line from standard input. Each command acts on the
 * UI, and a text snapshot of the visible UI tree is printed after it. Screen rebuilds the numbered
 * lists of clickable objects and input fields every time it prints, so the numbers used by
 * "click", "drag" and "type" always refer to the latest printout. Windows maps the names used by
 * "open" to actions that bring up particular windows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using LitJson;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Filled by Print in tree order. Entry n-1 is the object shown as [n] on the last screen.
    /// </summary>
    private static readonly List<GameObject> sClickable = new List<GameObject>();
    /// <summary>
    /// Filled the same way. Entry n-1 is the field shown as &lt;input n&gt;.
    /// </summary>
    private static readonly List<UIInput> sInputs = new List<UIInput>();

    /// <summary>
    /// Keys for "open &lt;name&gt;". An unknown name throws KeyNotFoundException. The three skill
    /// tabs go through RoleTab, which hides the other tabs and returns the shared "UIRole"
    /// container, and each tab is created only on first use.
    /// </summary>
    public static readonly Dictionary<string, Action> Windows = new Dictionary<string, Action>
    {
        { "pata", () => LSingleton<CPata>.Instance.ToGetInfo() },
        { "system", () => IFUI.UISingleton<UISystem>.Instance.CreateUI() },
        { "rename", () => UIReRoleName.Instance.Show((int)LSingleton<MRole>.Instance.roles[0].id, LSingleton<MRole>.Instance.roles[0].nick, (int)LSingleton<MRole>.Instance.roles[0].career) },
        { "shop", () => CShop.Instance.EnterShop() },
        { "vip", () => IFUI.UISingleton<UIVip>.Instance.Show() },
        { "signin", () => CSignin.Instance.MustOpen() },
        { "guild", () => UIGuildManage.Instance.CreateUI() },
        { "skill", () => { GameObject tab = RoleTab(); if (!UIRoleSkill_Active.Instance.IsCreate()) UIRoleSkill_Active.Instance.Create(tab); UIRoleSkill_Active.Instance.Active = true; } },
        { "exskill", () => { GameObject tab = RoleTab(); if (!UIRoleSkill_Ex.Instance.IsCreate()) UIRoleSkill_Ex.Instance.Create(tab); UIRoleSkill_Ex.Instance.Active = true; } },
        { "talent", () => { GameObject tab = RoleTab(); if (!UIRoleSkill_Passivity.Instance.IsCreate()) UIRoleSkill_Passivity.Instance.Create(tab); UIRoleSkill_Passivity.Instance.Active = true; } },
        { "wing", () => UIWing.Instance.CreateUI(Container("UIBaseSystem")) },
    };

    /// <summary>
    /// Panels created by Container, keyed by name, so each panel is created once and then reused.
    /// </summary>
    private static readonly Dictionary<string, GameObject> sContainers = new Dictionary<string, GameObject>();

    public static int Main(string[] args)
    {
        // The same parsed config goes to the local server and to Launcher.Start.
        JsonData conf = JsonMapper.ToObject(File.ReadAllText(Launcher.Streaming + "launcher.json"));
        GameServer.Server server = GameServer.Server.Start(Directory.GetParent(Application.dataPath).FullName, conf);
        Launcher.Start(conf);
        // The first screen is printed only after 30 startup frames have run.
        Frames(30);
        Console.Write(Screen());
        string line;
        // The loop ends at end of input or once the application reports that it is quitting. Blank
        // lines are skipped with no echo and no new screen.
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            Command(line.Trim());
            Console.Write(Screen());
        }
        // Quit is called only if the loop ended without quitting, for example when standard input
        // closed. The server is stopped in both cases.
        if (!Application.isQuitting)
        {
            Engine.Quit();
        }
        server.Stop();
        return 0;
    }

    private static void Frames(int count)
    {
        // Each step advances the engine by a fixed 1/30 s and then sleeps 15 ms of real time. The
        // loop stops early once quitting begins.
        for (int i = 0; i < count && !Application.isQuitting; i++)
        {
            Engine.RunFrame(1f / 30f);
            Thread.Sleep(15);
        }
    }

    private static void Command(string line)
    {
        // Words are split on single spaces. Object numbers are 1-based to match the screen labels.
        // A missing or non-numeric argument throws.
        string[] words = line.Split(' ');
        switch (words[0])
        {
            case "click":
                UICamera.Click(sClickable[int.Parse(words[1]) - 1]);
                break;
            case "drag":
                UICamera.Drag(sClickable[int.Parse(words[1]) - 1], new Vector2(0f, float.Parse(words[2])));
                break;
            case "type":
                // The typed text is everything after the number word. For "type 2 hello world",
                // "2" is found from position 5 (just past "type "), and input 2 gets "hello
                // world".
                sInputs[int.Parse(words[1]) - 1].text = line.Substring(line.IndexOf(words[1], 5) + words[1].Length).Trim();
                break;
            case "key":
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "pause":
                Engine.Pause(true);
                break;
            case "resume":
                Engine.Pause(false);
                break;
            case "frames":
                // "frames", "screen", "quit" and unknown commands return early, skipping the 20
                // frames that run after every other command.
                Frames(int.Parse(words[1]));
                return;
            case "screen":
                return;
            case "quit":
                Engine.Quit();
                return;
            case "open":
                Windows[words[1]]();
                break;
            case "reply":
                // Form is "reply <object name> <method> <arg>". The name may contain spaces, and
                // the last two words are the method and its one string argument. For example,
                // "reply Login Panel OnResult ok" finds "Login Panel" and sends OnResult("ok").
                GameObject.Find(string.Join(" ", words, 1, words.Length - 3)).SendMessage(words[words.Length - 2], words[words.Length - 1]);
                break;
            default:
                Console.WriteLine("unknown command");
                return;
        }
        // The 20 frames let a command's effect appear before the next screen is printed.
        Frames(20);
    }

    private static string Screen()
    {
        StringBuilder text = new StringBuilder();
        // Recorded AndroidJavaObject calls are printed as "phone:" lines and then cleared. Both
        // steps happen under a lock on that list.
        lock (AndroidJavaObject.calls)
        {
            foreach (string call in AndroidJavaObject.calls)
            {
                text.Append("phone: ").Append(call).Append('\n');
            }
            AndroidJavaObject.calls.Clear();
        }
        // The lists are cleared before the tree walk, so numbering restarts at 1 on every screen.
        sClickable.Clear();
        sInputs.Clear();
        text.Append("---- screen ----\n");
        // The player name, level and gate state are shown only outside the login scene.
        if (LSingleton<MScene>.Instance.SceneType != ESceneType.Login)
        {
            EActor actor = LSingleton<MRole>.Instance.eActor;
            text.Append("in game: ").Append(actor.nick).Append(" Lv.").Append(actor.level).Append(LSingleton<CGateServer>.Instance.IsConnected ? ", gate connected\n" : ", gate closed\n");
        }
        GameObject root = GameObject.Find("UI Root");
        if (root != null)
        {
            Print(root.transform, 0, text);
        }
        text.Append("----------------\n");
        return text.ToString();
    }

    private static void Print(Transform node, int depth, StringBuilder text)
    {
        GameObject go = node.gameObject;
        // An object that is not active itself is skipped along with its whole subtree.
        if (!go.activeSelf)
        {
            return;
        }
        StringBuilder line = new StringBuilder();
        Collider collider = go.GetComponent<Collider>();
        if (collider != null && collider.enabled)
        {
            sClickable.Add(go);
            line.Append("[").Append(sClickable.Count).Append("] ");
        }
        UIInput input = go.GetComponent<UIInput>();
        if (input != null)
        {
            sInputs.Add(input);
            line.Append("<input ").Append(sInputs.Count).Append("> ");
        }
        UILabel label = go.GetComponent<UILabel>();
        if (label != null)
        {
            // Password labels are printed as asterisks of the same length, so the real text never
            // reaches the console.
            line.Append('"').Append(label.password ? new string('*', label.text.Length) : label.text).Append("\" ");
        }
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null)
        {
            line.Append("sprite ").Append(sprite.spriteName).Append(' ');
        }
        UITexture texture = go.GetComponent<UITexture>();
        if (texture != null && texture.mainTexture != null)
        {
            line.Append("texture ").Append(texture.mainTexture.name).Append(' ');
        }
        int childDepth = depth;
        // Only objects with something to show, or with a UIPanel, get a line. Other objects print
        // nothing, and their children keep the same indent. For example, an empty wrapper under a
        // panel at depth 1 leaves its labelled child at depth 2.
        if (line.Length > 0 || go.GetComponent<UIPanel>() != null)
        {
            text.Append(new string(' ', depth * 2)).Append(go.name).Append(": ").Append(line.ToString().TrimEnd()).Append('\n');
            childDepth++;
        }
        for (int i = 0; i < node.childCount; i++)
        {
            Print(node.GetChild(i), childDepth, text);
        }
    }

    private static GameObject Container(string name)
    {
        // Every cached container is hidden before the requested one is shown, so only one is
        // active at a time. The first request for a name creates the panel through FUITool under
        // PanelBase.
        foreach (GameObject other in sContainers.Values)
        {
            other.SetActive(false);
        }
        GameObject go;
        if (!sContainers.TryGetValue(name, out go))
        {
            sContainers[name] = go = IFUI.FUITool.GetAPanel(IFUI.FUITool.PanelBase, name).gameObject;
        }
        go.SetActive(true);
        return go;
    }

    private static GameObject RoleTab()
    {
        // Any skill tab that has already been created is hidden before the shared UIRole container
        // is returned.
        if (UIRoleSkill_Active.Instance.IsCreate())
        {
            UIRoleSkill_Active.Instance.Active = false;
        }
        if (UIRoleSkill_Ex.Instance.IsCreate())
        {
            UIRoleSkill_Ex.Instance.Active = false;
        }
        if (UIRoleSkill_Passivity.Instance.IsCreate())
        {
            UIRoleSkill_Passivity.Instance.Active = false;
        }
        return Container("UIRole");
    }
}
