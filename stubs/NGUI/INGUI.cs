// Stand-in for the hook API of the game's customized NGUI build: INGUI keeps the game's callbacks (main camera, sound on, font colour) and settings.
using UnityEngine;

public delegate Camera DelegateMainCamera();

public delegate bool DelegateBoolFun();

public delegate Color DelegateFontColor(int id);

public static class INGUI
{
    public static DelegateMainCamera mainCamera { get; private set; }

    public static DelegateBoolFun soundOn { get; private set; }

    public static DelegateFontColor fontColor { get; private set; }

    public static bool hiderawCallGameObjectsInEditor { get; set; }

    public static string DataPath { get; set; }

    public static void RegisterMainCamera(DelegateMainCamera d)
    {
        mainCamera = d;
    }

    public static void RegisterSoundOn(DelegateBoolFun d)
    {
        soundOn = d;
    }

    public static void RegisterFontColor(DelegateFontColor d)
    {
        fontColor = d;
    }
}
