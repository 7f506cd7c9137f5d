public class ECsvSkillStage : ECsvBase
{
}
