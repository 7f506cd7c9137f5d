public class ECsvVip : ECsvBase
{
    public uint privilege18;
}
