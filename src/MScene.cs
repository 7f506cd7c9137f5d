/// <summary>
/// Tracks the current scene name and type; IsBattleField is derived from the type, and
/// ShowOtherAcotor records the visibility flag.
/// </summary>
public class MScene : LSingleton<MScene>
{
    public string CurScene;
    public ESceneType SceneType;
    public bool ShowOther = true;

    public bool IsBattleField
    {
        get { return SceneType == ESceneType.Battle; }
    }

    public void ShowOtherAcotor(bool show, EActor self)
    {
        ShowOther = show;
    }

    public void SetScene(string scene, ESceneType type)
    {
        CurScene = scene;
        SceneType = type;
    }
}
