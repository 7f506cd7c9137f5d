/// <summary>
/// Skill level row; CSkill.IsHavePreSkill checks its needSkillId and needSkillLv prerequisite.
/// </summary>
public class ECsvSkillLv : ECsvBase
{
    public string title;
    public uint level;
    public string desc;
    public uint needLv;
    public uint needSpirit;
    public uint needSkillId;
    public uint needSkillLv;
    public uint needItemId;
}
