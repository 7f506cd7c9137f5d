public class ECsvRoleAttr : ECsvBase
{
}
