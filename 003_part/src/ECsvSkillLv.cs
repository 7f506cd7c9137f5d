public class ECsvSkillLv : ECsvBase
{
}
