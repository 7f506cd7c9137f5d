/*
 * Purchase confirmation popup that lists the chosen shop items with their sale prices and totals
 * the cost per price type. Confirming checks every total against the player's money, then sends
 * one buy request per item.
 */
using IFUI;
using UnityEngine;

public class UIShopConfirm : TipsSingleton<UIShopConfirm>
{
    private EShopItem[] mItems;
    private int[] mCosts;

    public void Open(params EShopItem[] items)
    {
        mItems = items;
        CreateUI();
    }

    /// <summary>
    /// A discount of 0 or 1 means full price. Otherwise the discounted price is truncated with a
    /// floor of 1: price 10 at discount 0.05 gives 0.5, which truncates to 0 and is raised to 1.
    /// </summary>
    public static int SalePrice(EShopItem item)
    {
        if (item.discount.Equals(0) || item.discount.Equals(1))
        {
            return (int)item.priceNum;
        }
        return System.Math.Max(1, (int)(item.priceNum * item.discount));
    }

    protected override void OnCreateUI()
    {
        FUIPanel panel = new FUIPanel(WindowParent, "main", 5009);
        // The panel grows 50 units taller per item, matching the 50-unit row spacing around the
        // centre.
        panel.LocalScal = new Vector3(520, 160 + 50 * mItems.Length);
        new FUILabel(panel.GameObj, MCsv.Instance.Str("Shop_Confirm"), 12102315, new FVector2(0, 40 + 25 * mItems.Length));
        // There are three slots indexed by priceType, so a priceType outside 0-2 throws here.
        // These totals drive the money checks in OnOk.
        mCosts = new int[3];
        for (int i = 0; i < mItems.Length; i++)
        {
            EShopItem item = mItems[i];
            mCosts[item.priceType] += SalePrice(item);
            float y = 25 * mItems.Length - 50 * i - 10;
            new FUILabel(panel.GameObj, MCsv.Instance.Get<ECsvItem>(item.itemId).name + " x" + item.onceNum, 10102315, new FVector2(-200, y), UIWidget.Pivot.Left);
            FUISprite.Create(panel.GameObj, UIShop.IcoByPriceType(item.priceType), new FVector2(120, y)).LocalScal = new Vector3(32, 32);
            new FUILabel(panel.GameObj, SalePrice(item).ToString(), 11101015, new FVector2(140, y), UIWidget.Pivot.Left);
        }
        float bottom = -40 - 25 * mItems.Length;
        FUIButton ok = new FUIButton(panel.GameObj, 3073, MCsv.Instance.Str("Shop_Buy"), 11111511);
        ok.SetVector2Pos(-100, bottom);
        ok.AddEvent(FEventType.OnClick, OnOk);
        FUIButton cancel = new FUIButton(panel.GameObj, 3072, MCsv.Instance.Str("back"), 11111511);
        cancel.SetVector2Pos(100, bottom);
        cancel.AddEvent(FEventType.OnClick, delegate { DestoryUI(); });
    }

    private void OnOk(object obj, object arg, object backArg)
    {
        for (int type = 0; type < mCosts.Length; type++)
        {
            if (mCosts[type] > 0 && !SCommon.MoneyCostEnough((SCommon.Money)type, mCosts[type]))
            {
                // If any currency falls short, this returns with the window still open and sends
                // no buy request.
                return;
            }
        }
        DestoryUI();
        foreach (EShopItem item in mItems)
        {
            CShop.Instance.ReqBuy(item.id, 1);
        }
    }
}
