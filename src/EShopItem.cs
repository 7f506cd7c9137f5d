/// <summary>
/// Plain shop entry covering item, price, discount, purchase limits, VIP thresholds and reset day,
/// with no behaviour.
/// </summary>
public class EShopItem
{
    public uint id;
    public uint index;
    public float discount;
    public uint itemId;
    public int itemType;
    public int onceEx;
    public int onceNum;
    public int limit;
    public float priceNum;
    public uint priceType;
    public uint tag;
    public int vip;
    public int nextVip;
    public int nextLimit;
    public int resetDay;
}
