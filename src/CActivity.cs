/*
 * Defines the activity panel types. ReqActivity opens the UIActivity window through its
 * UISingleton.
 */
using IFUI;

public enum EActivityPanelType
{
    Activity,
    RechargeBack,
}

public class CActivity : LSingleton<CActivity>
{
    public void ReqActivity(EActivityPanelType type)
    {
        UISingleton<UIActivity>.Instance.CreateUI();
    }
}
