/*
 * Declares a tab-kind enum with a single member and a window singleton with no members of its own.
 */
using IFUI;

public enum BaseSystemTabType
{
    WingTab,
}

public class UIBaseSystem : UISingleton<UIBaseSystem>
{
}
