/// <summary>
/// Carries the item id that IFUIEx.OnClickItem reads from its arg.
/// </summary>
public class ItemPressCallArg
{
    public uint itemId;

    public ItemPressCallArg(uint itemId, object data, object backArg)
    {
        this.itemId = itemId;
    }
}
