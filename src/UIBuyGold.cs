/*
 * Gold-purchase popup. RefreshItem stores the cost, the count and the gold amount and then builds
 * the window; the label formats those values, and the buy button sends the request through CShop.
 */
using IFUI;
using UnityEngine;

public class UIBuyGold : UISingleton<UIBuyGold>
{
    private uint mCost;
    private uint mTimes;
    private uint mGold;

    public uint Gold
    {
        get { return mGold; }
    }

    /// <summary>
    /// This is the way to open the popup, because OnCreateUI only reads the fields stored here.
    /// </summary>
    public void RefreshItem(uint cost, uint times, uint gold)
    {
        mCost = cost;
        mTimes = times;
        mGold = gold;
        CreateUI();
    }

    protected override void OnCreateUI()
    {
        FUIPanel panel = new FUIPanel(WindowParent, "main", 5009);
        panel.LocalScal = new Vector3(480, 300);
        // The format arguments are passed as cost, gold, times, which is not the order RefreshItem
        // takes them in.
        new FUILabel(panel.GameObj, MCsv.Instance.Str("BuyGold_Info", mCost, mGold, mTimes), 10102315, new FVector2(0, 40));
        FUIButton buy = new FUIButton(panel.GameObj, 3073, MCsv.Instance.Str("Shop_Buy"), 11111511);
        buy.SetVector2Pos(0, -80);
        buy.AddEvent(FEventType.OnClick, delegate { CShop.Instance.ReqBuyGold(); });
        FUIButton close = FUI.OneSpriteButtonWidthId(panel.GameObj, 3222, new FVector4(0, 0, 220, 130));
        close.AddEvent(FEventType.OnClick, delegate { DestoryUI(); });
    }
}
