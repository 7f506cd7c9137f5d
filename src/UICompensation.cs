/*
 * Sign-in compensation prompt: it reads the number of days owed from CSignin, shows it in the
 * label and the button text, and applies it through CSignin.ToCompensation.
 */
using IFUI;
using UnityEngine;

public class UICompensation : TipsSingleton<UICompensation>
{
    protected override void OnCreateUI()
    {
        // The count is copied into a local here, so the label, the button text and the click
        // closure all use this same value even if mCompensationDay changes later.
        int days = CSignin.Instance.mCompensationDay;
        FUIPanel panel = new FUIPanel(WindowParent, "main", 5009);
        panel.LocalScal = new Vector3(460, 260);
        new FUILabel(panel.GameObj, MCsv.Instance.Str("signin_compensation_tip", days), 10102315, new FVector2(0, 40));
        FUIButton ok = new FUIButton(panel.GameObj, 3073, MCsv.Instance.Str("signin_compensation", days), 11111511);
        ok.SetVector2Pos(-90, -70);
        ok.AddEvent(FEventType.OnClick, delegate { CSignin.Instance.ToCompensation(days); });
        FUIButton cancel = new FUIButton(panel.GameObj, 3072, MCsv.Instance.Str("back"), 11111511);
        cancel.SetVector2Pos(90, -70);
        cancel.AddEvent(FEventType.OnClick, delegate { DestoryUI(); });
    }
}
