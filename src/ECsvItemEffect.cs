/// <summary>
/// Item effect row holding reward arrays and parsed item entries.
/// </summary>
public class ECsvItemEffect : ECsvBase
{
    public uint[] gold;
    public uint[] diamond;
    public uint[] achievement;
    public uint[] integral;
    public ECsvWItems[] items;
}
