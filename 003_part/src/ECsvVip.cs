public class ECsvVip : ECsvBase
{
}
