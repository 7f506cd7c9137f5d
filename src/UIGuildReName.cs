/*
 * Tips window that formats the old guild name into a "Guild_ReName" text inside a 420 by 200
 * background; Show stores the name and then builds the window.
 */
using IFUI;
using UnityEngine;

public class UIGuildReName : TipsSingleton<UIGuildReName>
{
    private string mOldName;

    public void Show(string oldName)
    {
        mOldName = oldName;
        CreateUI();
    }

    protected override void OnCreateUI()
    {
        FUI.SpriteWithId(Center, 5004, UIWidget.Pivot.Center, new FVector4(0f, 0f, 420f, 200f));
        // The label wraps at 380 to stay inside the 420-wide background.
        new FUILabel(Center, LSingleton<MCsv>.Instance.Str("Guild_ReName", mOldName), 10111810, new FVector2(0f, 20f)).MaxWidth = 380;
        FUIButton close = new FUIButton(Center, 3222, "", -1);
        close.LocalPosition = new Vector3(200f, 90f, -1f);
        close.AddEvent(FEventType.OnClick, OnClose);
    }

    private void OnClose(object obj, object arg, object isPress)
    {
        DestoryUI();
    }
}
