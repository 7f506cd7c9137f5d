/*
 * Keeps the item counts from the latest package message and maps item quality to a display color.
 * Each package message replaces all counts.
 */
using System.Collections.Generic;
using Soul;
using SoulProtocol;
using UnityEngine;

public class CPackage : LSingleton<CPackage>
{
    private static readonly Color[] QualityColors = { Color.white, new Color(0.2f, 0.9f, 0.2f), new Color(0.2f, 0.5f, 1f), new Color(0.7f, 0.3f, 1f), new Color(1f, 0.6f, 0.1f) };

    private Dictionary<uint, int> mItems = new Dictionary<uint, int>();

    public static Color GetItemColor(int quality)
    {
        // Quality 1 to 5 maps to entries 0 to 4, and values outside that range are clamped. For
        // example, quality 3 gives entry 2, 9 gives entry 4, and 0 gives white.
        return QualityColors[System.Math.Max(0, System.Math.Min(quality - 1, QualityColors.Length - 1))];
    }

    public void Register()
    {
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_PackageInfo, OnPackageInfo);
    }

    public int GetItemNum(int itemId)
    {
        int num;
        // An item not in the package gives 0, because TryGetValue leaves the default value. The id
        // is cast to uint to match the stored keys.
        mItems.TryGetValue((uint)itemId, out num);
        return num;
    }

    private void OnPackageInfo(byte[] data)
    {
        mItems.Clear();
        foreach (PItem item in ProtobufNet.Deserialize<PackageInfoMsg>(data).items)
        {
            // If an item_id appears twice, the later count wins.
            mItems[item.item_id] = item.num;
        }
    }
}
