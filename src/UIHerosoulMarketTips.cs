/*
 * Declares UIHerosoulMarketTips, a TipsSingleton subclass whose only addition is the uint mItemid.
 */
using IFUI;

public class UIHerosoulMarketTips : TipsSingleton<UIHerosoulMarketTips>
{
    public uint mItemid;
}
