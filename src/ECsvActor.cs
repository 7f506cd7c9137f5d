/// <summary>
/// Table row adding an actor icon id to the base id.
/// </summary>
public class ECsvActor : ECsvBase
{
    public int icon;
}
