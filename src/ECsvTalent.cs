/// <summary>
/// Talent row listing allowed jobs, an icon, a title and a maximum level.
/// </summary>
public class ECsvTalent : ECsvBase
{
    public uint[] jobs;
    public uint ico;
    public string title;
    public int lvMax;
}
