/*
 * Window with a title, the guild's money from GetGuildData and the player's own fortune from
 * GetRoleData, both read once while the UI is built, and a close button in the top-right corner.
 */
using IFUI;
using UnityEngine;

public class UIGuildPresent : UISingleton<UIGuildPresent>
{
    protected override void OnCreateUI()
    {
        MCsv csv = LSingleton<MCsv>.Instance;
        FUI.SpriteWithId(Center, 5004, UIWidget.Pivot.Center, new FVector4(0f, 0f, 480f, 300f));
        new FUILabel(Center, csv.Str("Guild_Manage_Present"), 11111710, new FVector2(0f, 110f));
        // GetGuildData and GetRoleData are used without a check, so both must return data before
        // this window opens.
        new FUILabel(Center, csv.Str("Guild_Manage_Money") + " " + LSingleton<MGuild>.Instance.GetGuildData().guild_money, 10111810, new FVector2(0f, 30f));
        new FUILabel(Center, csv.Str("Guild_Manage_Role_Fortune") + " " + LSingleton<MGuild>.Instance.GetRoleData().fortune_value, 10111810, new FVector2(0f, -20f));
        FUIButton close = new FUIButton(Center, 3222, "", -1);
        close.LocalPosition = new Vector3(230f, 140f, -1f);
        close.AddEvent(FEventType.OnClick, OnClose);
    }

    private void OnClose(object obj, object arg, object isPress)
    {
        DestoryUI();
    }
}
