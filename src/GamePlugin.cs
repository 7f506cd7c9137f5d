/*
 * Starts the game by adding Main to the object named Main Camera, giving it a new Font and passing
 * the flag on.
 */
using UnityEngine;
using Utility;

public class GamePlugin : IGamePlugin
{
    public override void Start(int flag)
    {
        Main main = GameObject.Find("Main Camera").AddComponent<Main>();
        main.font_ = new Font();
        main.StartGame(flag);
    }
}
