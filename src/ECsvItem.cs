/// <summary>
/// Item table row with an icon, a display name and a colour; CTrackItem reads the name.
/// </summary>
public class ECsvItem : ECsvBase
{
    public int icon;
    public string name;
    public int color;
}
