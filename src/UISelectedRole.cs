/*
 * Role-picking window with one button per role in the MRole list, stacked downward; pressing a
 * button passes that role's id to CRole.EnterGame.
 */
using IFUI;
using SoulProtocol;
using UnityEngine;

public class UISelectedRole : UISingleton<UISelectedRole>
{
    protected override void OnCreateUI()
    {
        int i = 0;
        foreach (AuthMsg.RoleList role in LSingleton<MRole>.Instance.roles)
        {
            FUIButton button = new FUIButton(Center, 7044, role.nick + "  Lv." + role.level, 11101514);
            // Each button sits 90 units below the previous one, so role 0 is at y 100 and role 2
            // is at y -80.
            button.LocalPosition = new Vector3(0, 100 - i * 90, 0);
            button.AddEvent(FEventType.OnPress, OnSelect, role.id);
            i++;
        }
    }

    private void OnSelect(object receiveObj, object arguments, object backArg)
    {
        if (!(bool)backArg)
        {
            LSingleton<CRole>.Instance.EnterGame((uint)arguments);
        }
    }

    public bool IsDestory()
    {
        return !IsActive;
    }
}
