public static class IFUIEx
{
    public static void OnClickItem(object obj, object arg, object backArg)
    {
        ECsvItem item = LSingleton<MCsv>.Instance.Get<ECsvItem>(((ItemPressCallArg)arg).itemId);
        LSingleton<UIErrorTips>.Instance.CreateMessageWindow(item.name, false, 1.5f);
    }
}
