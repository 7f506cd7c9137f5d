/// <summary>
/// Skill row: job, type, icon, title, maximum level and per-stage limits.
/// </summary>
public class ECsvSkill : ECsvBase
{
    public uint job;
    public int type;
    public uint ico;
    public string title;
    public uint lvMax;
    public uint[] stageIds;
    public uint[] stageLvMaxs;
}
