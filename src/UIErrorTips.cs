/*
 * Shows a message label on the base panel, styled by one of two ids according to isError, and
 * destroys it after the given number of seconds.
 */
using IFUI;
using UnityEngine;

public class UIErrorTips : LSingleton<UIErrorTips>
{
    public void CreateMessageWindow(string msg, bool isError, float seconds)
    {
        FUILabel label = new FUILabel(FUITool.PanelBase, msg, isError ? 10111310 : 10102315);
        label.LocalPosition = new Vector3(0, 0, -700);
        Object.Destroy(label.GameObj, seconds);
    }
}
