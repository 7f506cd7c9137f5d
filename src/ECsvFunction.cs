/// <summary>
/// Function table row with an icon, a title text and a level.
/// </summary>
public class ECsvFunction : ECsvBase
{
    public int icon;
    public string title;
    public uint level;
}
