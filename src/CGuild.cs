/*
 * Sends guild and member operations to the gate and applies the four guild replies to MGuild, then
 * refreshes UIGuildManage. Each op enum is cast to the integer op_type of its request, numbered
 * from 0 in declaration order. Guild lists arrive page by page: page 0 starts a fresh list and
 * later pages are appended to it.
 */
using Soul;
using SoulProtocol;

/// <summary>
/// Sent as op_type values 0 to 3 in this order.
/// </summary>
public enum OP_GUILD_TYPE
{
    OP_GUILD_TYPE_REQUEST,
    OP_GUILD_TYPE_AUTO_JOIN,
    OP_GUILD_TYPE_PAGE,
    OP_GUILD_TYPE_NOTICE,
}

/// <summary>
/// Sent as op_type 0 for agree and 1 for not agree.
/// </summary>
public enum OP_GUILD_MEM_TYPE
{
    OP_GUILD_MEM_TYPE_AGREE_JOIN,
    OP_GUILD_MEM_TYPE_NOT_AGREE_JOIN,
}

public class CGuild : LSingleton<CGuild>
{
    public void Register()
    {
        MessageDispatcher dispatcher = LSingleton<MessageDispatcher>.Instance;
        dispatcher.Register(SMsgDefine.MSG_GuildRoleInfo, OnRoleInfo);
        dispatcher.Register(SMsgDefine.MSG_GuildInfo, OnGuildInfo);
        dispatcher.Register(SMsgDefine.MSG_GuildMemInfo, OnMemInfo);
        dispatcher.Register(SMsgDefine.MSG_GuildPageInfo, OnPageInfo);
    }

    public void SendGuildOp(OP_GUILD_TYPE op, int value, string text)
    {
        Guild_Operator_req req = new Guild_Operator_req();
        req.op_type = (int)op;
        req.value = value;
        req.text = text;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_GuildOp);
    }

    public void SendMemOp(OP_GUILD_MEM_TYPE op, int roleId, int value)
    {
        Guild_Mem_Operator_req req = new Guild_Mem_Operator_req();
        req.op_type = (int)op;
        req.role_id = roleId;
        req.value = value;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_GuildMemOp);
    }

    private void OnRoleInfo(byte[] data)
    {
        LSingleton<MGuild>.Instance.SetRoleData(ProtobufNet.Deserialize<Guild_Role_Info_rsp>(data));
        UIGuildManage.Instance.RefreshBaseInfo();
    }

    private void OnGuildInfo(byte[] data)
    {
        // SetGuildData returns the stored guild. A non-zero guild_auto_join ticks the auto-join
        // option.
        EGuild guild = LSingleton<MGuild>.Instance.SetGuildData(ProtobufNet.Deserialize<Guild_Info_rsp>(data));
        UIGuildManage.Instance.RefreshBaseInfo();
        UIGuildManage.Instance.SelectAutoJoin(guild.guild_auto_join != 0);
    }

    private void OnMemInfo(byte[] data)
    {
        MGuild model = LSingleton<MGuild>.Instance;
        model.SetMemData(ProtobufNet.Deserialize<Guild_Mem_Info_rsp>(data));
        // The player's own member entry is looked up by the role id from the role data. If it is
        // not found, the job page is left as it was.
        EGuildMemData self = model.GetMemData(model.GetRoleData().role_id);
        if (self != null)
        {
            // jobs of 1 or less picks the member page, and a higher value picks the request page.
            // For example, jobs 0 gives members and jobs 2 gives requests.
            UIGuildManage.Instance.SetJobPage(self.jobs <= 1 ? GUILD_MAMAGE_PAGE.MANAGE_PAGE_MEMBER : GUILD_MAMAGE_PAGE.MANAGE_PAGE_REQUEST);
        }
        // Both pages are refreshed whether or not the own entry was found.
        UIGuildManage.Instance.RefreshSelectPage(GUILD_MAMAGE_PAGE.MANAGE_PAGE_MEMBER);
        UIGuildManage.Instance.RefreshSelectPage(GUILD_MAMAGE_PAGE.MANAGE_PAGE_REQUEST);
    }

    private void OnPageInfo(byte[] data)
    {
        Guild_Page_Info_rsp msg = ProtobufNet.Deserialize<Guild_Page_Info_rsp>(data);
        MGuild model = LSingleton<MGuild>.Instance;
        // Page 0 clears both the stored list and the shown guilds. Later pages add to the list, so
        // pages 0 and then 1 leave both pages' guilds in tGuildList.
        if (msg.cur_page == 0)
        {
            model.tGuildList.Clear();
            UIGuildManage.Instance.ClearShowGuild();
        }
        model.curPage = msg.cur_page;
        model.maxPage = msg.max_page;
        model.tGuildList.AddRange(msg.list);
        UIGuildManage.Instance.RefreshSelectPage(GUILD_MAMAGE_PAGE.MANAGE_PAGE_WORLD_GUILD);
    }
}
