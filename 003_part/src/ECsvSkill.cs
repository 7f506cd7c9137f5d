public class ECsvSkill : ECsvBase
{
}
