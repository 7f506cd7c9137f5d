/// <summary>
/// Talent level row with a description, a required level and a spirit cost.
/// </summary>
public class ECsvTalentLv : ECsvBase
{
    public string desc;
    public int needLv;
    public int needSpirit;
}
