/*
 * Keeps shop items grouped by shop type and keyed by each item's index. Add creates a type's group
 * on first use and replaces any item that has the same index. Get never returns null: for an
 * unknown type it returns a new empty dictionary that is not stored, so any changes made to it are
 * lost.
 */
using System.Collections.Generic;

public class MShop : LSingleton<MShop>
{
    public enum Type
    {
        Recharge = 1,
        Fashion = 3,
        Vip = 4,
    }

    public class ItemType
    {
        public const int FUNC = -1;
        public const int ITEM = 1;
        public const int PRICE = 2;
        public const int AVATAR = 3;
    }

    private Dictionary<Type, Dictionary<uint, EShopItem>> mShops = new Dictionary<Type, Dictionary<uint, EShopItem>>();

    public void Add(Type type, EShopItem item)
    {
        if (!mShops.ContainsKey(type))
        {
            mShops[type] = new Dictionary<uint, EShopItem>();
        }
        mShops[type][item.index] = item;
    }

    public void Clear()
    {
        mShops.Clear();
    }

    public bool ContainsKey(Type type)
    {
        return mShops.ContainsKey(type);
    }

    public Dictionary<uint, EShopItem> Get(Type type)
    {
        Dictionary<uint, EShopItem> items;
        return mShops.TryGetValue(type, out items) ? items : new Dictionary<uint, EShopItem>();
    }
}
