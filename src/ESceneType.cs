/// <summary>
/// Scene categories passed to MScene with each scene name.
/// </summary>
public enum ESceneType
{
    Login,
    City,
    Battle,
}
