/*
 * Tip popup that shows the Wing_Tips text, wrapped at 600 units wide, with a close button below it
 * that destroys the popup.
 */
using IFUI;

public class UIWingTips : TipsSingleton<UIWingTips>
{
    protected override void OnCreateUI()
    {
        FUILabel tips = new FUILabel(Center, LSingleton<MCsv>.Instance.Str("Wing_Tips"), 10102315, new FVector2(0f, 40f));
        tips.MaxWidth = 600;
        FUIButton close = new FUIButton(Center, 3222, "", -1);
        close.SetVector2Pos(0f, -100f);
        close.AddEvent(FEventType.OnClick, OnClose);
    }

    private void OnClose(object receiveObj, object arguments, object backArg)
    {
        DestoryUI();
    }
}
