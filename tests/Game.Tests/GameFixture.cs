using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using IFUI;
using UnityEngine;
using Xunit;

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}

public class GameFixture : IDisposable
{
    public readonly GameServer.Server Server;

    public GameFixture()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "GameTests" + Guid.NewGuid().ToString("N"));
        Server = GameServer.Server.Start(Directory.GetParent(Application.dataPath).FullName);
        Launcher.Start();
        RunUntil(() => MCenterServer.Instance.GetCurServerInfo() != null);
    }

    public void Dispose()
    {
        Server.Stop();
    }

    public static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 400; i++)
        {
            if (done())
            {
                return;
            }
            Engine.RunFrame(1f / 30f);
            Thread.Sleep(5);
        }
        throw new TimeoutException();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame(1f / 30f);
        }
    }

    public static IEnumerable<T> All<T>(string window) where T : Component
    {
        List<T> found = new List<T>();
        GameObject root = GameObject.Find(window);
        if (root != null)
        {
            Collect(root.transform, found);
        }
        return found;
    }

    private static void Collect<T>(Transform node, List<T> found) where T : Component
    {
        if (!node.gameObject.activeSelf)
        {
            return;
        }
        T component = node.gameObject.GetComponent<T>();
        if (component != null)
        {
            found.Add(component);
        }
        for (int i = 0; i < node.childCount; i++)
        {
            Collect(node.GetChild(i), found);
        }
    }

    public static UILabel Label(string window, string text)
    {
        foreach (UILabel label in All<UILabel>(window))
        {
            if (label.text.Contains(text))
            {
                return label;
            }
        }
        return null;
    }

    public static void Click(string window, string text)
    {
        Transform node = Label(window, text).transform;
        while (node.gameObject.GetComponent<Collider>() == null)
        {
            node = node.parent;
        }
        Assert.True(UICamera.Click(node.gameObject));
        Frames(2);
    }

    public static List<UIInput> Inputs(string window)
    {
        return new List<UIInput>(All<UIInput>(window));
    }

    public void SelectServer(string title)
    {
        Click("UILogin", "[13102315]");
        RunUntil(() => UISelectedServer.Instance.IsActive);
        Click("UISelectedServer", title);
    }

    public void Register(string password, string again)
    {
        UISingleton<UIRegister>.Instance.CreateUI();
        List<UIInput> inputs = Inputs("UIRegister");
        inputs[0].text = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
        inputs[1].text = password;
        inputs[2].text = again;
        Click("UIRegister", MCsv.Instance.Str("landing_login"));
    }

    public void EnterGame()
    {
        if (LSingleton<MScene>.Instance.SceneType == ESceneType.City)
        {
            return;
        }
        LSingleton<MRole>.Instance.eEconomy.gold = 0;
        Register("secret", "secret");
        RunUntil(() => UILogin.Instance.IsActive && !UISingleton<UIRegister>.Instance.IsActive);
        SelectServer("S1");
        Click("UILogin", MCsv.Instance.Str("landing_login"));
        RunUntil(() => UISingleton<UISelectedRole>.Instance.IsActive);
        Click("UISelectedRole", "Lv.");
        RunUntil(() => LSingleton<MScene>.Instance.SceneType == ESceneType.City && LSingleton<MRole>.Instance.eEconomy.gold > 0);
    }
}
