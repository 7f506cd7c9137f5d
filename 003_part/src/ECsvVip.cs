public class ECsvVip : ECsvBase
{
    public int exp;
}
