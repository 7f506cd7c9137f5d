/// <summary>
/// Avatar row with four part ids and four value and attribute pairs.
/// </summary>
public class ECsvAvatar : ECsvBase
{
    public int head;
    public int body;
    public int righthand;
    public int lefthand;
    public int value0, value1, value2, value3;
    public int attr0, attr1, attr2, attr3;
}
