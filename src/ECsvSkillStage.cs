/// <summary>
/// Skill stage table row with no fields beyond the base id.
/// </summary>
public class ECsvSkillStage : ECsvBase
{
}
