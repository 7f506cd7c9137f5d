/// <summary>
/// Switches scenes through MScene. It can go to the SelectServer login scene or to a City scene
/// whose name is looked up by id in the ECsvScene table. On the local landing-scene message it
/// opens the login UI and asks for the current server.
/// </summary>
public class CScene : LSingleton<CScene>
{
    public static void Change2SelectServerScene()
    {
        LSingleton<MScene>.Instance.SetScene("SelectServer", ESceneType.Login);
    }

    public void TransferScene(int sceneId)
    {
        LSingleton<MScene>.Instance.SetScene(LSingleton<MCsv>.Instance.Get<ECsvScene>((uint)sceneId).name, ESceneType.City);
    }

    public void Register()
    {
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine_Local.MSG_UI_LANDING_SCENE_CREATE, OnLandingSceneCreate);
    }

    private void OnLandingSceneCreate(byte[] data)
    {
        UILogin.Instance.CreateUI();
        LSingleton<CCenterServer>.Instance.GetCurServer();
    }
}
