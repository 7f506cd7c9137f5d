/*
 * Tips window for one guild's name, rank place, rank points and member count. Show stores the id
 * and builds the UI, and the build step looks the guild up in MGuild's cached list.
 */
using IFUI;
using SoulProtocol;
using UnityEngine;

public class UIGuildInfo : TipsSingleton<UIGuildInfo>
{
    private string mGuildId;

    /// <summary>
    /// The id arrives as a string and is compared with the int id's text when the UI is built.
    /// </summary>
    public void Show(string guildId)
    {
        mGuildId = guildId;
        CreateUI();
    }

    protected override void OnCreateUI()
    {
        // This matches on the decimal text of guild_id, so "007" never matches 7; the guild must
        // already be in tGuildList when Show is called.
        guild_page_data guild = LSingleton<MGuild>.Instance.tGuildList.Find(g => g.guild_id.ToString() == mGuildId);
        MCsv csv = LSingleton<MCsv>.Instance;
        FUI.SpriteWithId(Center, 5004, UIWidget.Pivot.Center, new FVector4(0f, 0f, 420f, 260f));
        new FUILabel(Center, guild.guild_name, 11111710, new FVector2(0f, 90f));
        new FUILabel(Center, csv.Str("Guild_Info_Place", guild.guild_rank_place), 10111810, new FVector2(0f, 40f));
        new FUILabel(Center, csv.Str("Guild_Manage_Point") + " " + guild.guild_rank_point, 10111810, new FVector2(0f, 0f));
        new FUILabel(Center, csv.Str("Guild_Manage_Mem_Count") + " " + guild.mem_cur, 10111810, new FVector2(0f, -40f));
        FUIButton close = new FUIButton(Center, 3222, "", -1);
        close.LocalPosition = new Vector3(200f, 120f, -1f);
        close.AddEvent(FEventType.OnClick, OnClose);
    }

    private void OnClose(object obj, object arg, object isPress)
    {
        DestoryUI();
    }
}
