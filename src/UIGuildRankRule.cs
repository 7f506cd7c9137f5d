/*
 * Shows a rule text and its title inside a fixed background, with a close button. The text key
 * comes from the virtual Rule property, so subclasses reuse the layout with their own keys.
 */
using IFUI;
using UnityEngine;

public class UIGuildRankRule : TipsSingleton<UIGuildRankRule>
{
    /// <summary>
    /// OnCreateUI builds the title key by appending "_Title", which gives "Guild_Rank_Rule_Title"
    /// here.
    /// </summary>
    protected virtual string Rule
    {
        get { return "Guild_Rank_Rule"; }
    }

    protected override void OnCreateUI()
    {
        FUI.SpriteWithId(Center, 5004, UIWidget.Pivot.Center, new FVector4(0f, 0f, 520f, 320f));
        new FUILabel(Center, LSingleton<MCsv>.Instance.Str(Rule + "_Title"), 11111710, new FVector2(0f, 120f));
        FUILabel text = new FUILabel(Center, LSingleton<MCsv>.Instance.Str(Rule), 10111810, new FVector2(0f, 20f));
        // The text wraps at 460 so that it fits inside the 520-wide background with 30 units on
        // each side.
        text.MaxWidth = 460;
        FUIButton close = new FUIButton(Center, 3222, "", -1);
        close.LocalPosition = new Vector3(250f, 150f, -1f);
        close.AddEvent(FEventType.OnClick, OnClose);
    }

    private void OnClose(object obj, object arg, object isPress)
    {
        DestoryUI();
    }
}
