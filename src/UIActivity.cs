/*
 * Builds a popup showing the name and description from the activity table row keyed by ChooseId,
 * with a close button that destroys the window.
 */
using IFUI;
using UnityEngine;

public class UIActivity : UISingleton<UIActivity>
{
    public int ChooseId;
    public bool canNotToShop;
    public FUIScrollGroup baseScroll;

    protected override void OnCreateUI()
    {
        // ChooseId has to be set before the UI is built; the unchecked cast to uint turns a
        // negative id into a large key.
        ECsvActivity activity = LSingleton<MCsv>.Instance.Get<ECsvActivity>((uint)ChooseId);
        FUIPanel panel = new FUIPanel(WindowParent, "main", 5009);
        panel.LocalScal = new Vector3(640, 420);
        new FUILabel(panel.GameObj, activity.name, 12102315, new FVector2(0, 170));
        new FUILabel(panel.GameObj, activity.desc, 10102315, new FVector2(0, 20));
        FUIButton close = FUI.OneSpriteButtonWidthId(panel.GameObj, 3222, new FVector4(0, 0, 290, 180));
        close.AddEvent(FEventType.OnClick, delegate { DestoryUI(); });
    }
}
