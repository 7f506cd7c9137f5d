using UnityEngine;
using Utility;

public class GamePlugin : IGamePlugin
{
    public override void Start(int flag)
    {
        GameObject camera = GameObject.Find("Main Camera");
        Main main = camera.GetComponent<Main>() ?? camera.AddComponent<Main>();
        main.StartGame(flag);
    }
}
