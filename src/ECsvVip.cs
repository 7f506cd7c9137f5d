/// <summary>
/// VIP level row holding an exp threshold and a privilege18 value.
/// </summary>
public class ECsvVip : ECsvBase
{
    public int exp;
    public uint privilege18;
}
