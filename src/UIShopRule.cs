/*
 * A UI singleton window type that adds nothing to its base.
 */
using IFUI;

public class UIShopRule : UISingleton<UIShopRule>
{
}
