public class ECsvBase
{
    public uint id;
}
