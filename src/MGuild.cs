/*
 * Caches the player's guild role, the guild's details and its member lists as they arrive in
 * server replies, along with paging state for the guild list. SetRoleData updates the single role
 * object in place. SetGuildData and SetMemData create the guild object on first use and fill
 * different parts of it, so either reply may arrive first. Readers receive the live objects, so
 * later updates show through references they already hold.
 */
using System.Collections.Generic;
using SoulProtocol;

public class MGuild : LSingleton<MGuild>
{
    private EGuildRole mRole = new EGuildRole();
    private EGuild mGuild;

    public int curPage;
    public int maxPage;
    public List<guild_page_data> tGuildList = new List<guild_page_data>();

    public EGuildRole GetRoleData()
    {
        return mRole;
    }

    public EGuild GetGuildData()
    {
        return mGuild;
    }

    public EGuildMemData GetMemData(uint roleId)
    {
        // Returns null when no guild data exists yet or no member has that id.
        return mGuild == null ? null : mGuild.list_mem.Find(m => m.role_id == roleId);
    }

    public string ConvertJobsString(int jobs)
    {
        // The job number forms a Str key, so 2 reads "Guild_Job2"; if that entry is absent, the
        // key text comes back.
        return LSingleton<MCsv>.Instance.Str("Guild_Job" + jobs);
    }

    public void SetRoleData(Guild_Role_Info_rsp msg)
    {
        mRole.guild_id = msg.guild_id;
        mRole.role_id = msg.role_id;
        mRole.fortune_value = msg.fortune_value;
    }

    public EGuild SetGuildData(Guild_Info_rsp msg)
    {
        if (mGuild == null)
        {
            mGuild = new EGuild();
        }
        mGuild.guild_id = msg.guild_id;
        mGuild.guild_name = msg.guild_name;
        mGuild.guild_president_id = msg.guild_president_id;
        mGuild.guild_auto_join = msg.guild_auto_join;
        mGuild.guild_rank_grade = msg.guild_rank_grade;
        mGuild.guild_castle_lv = msg.guild_castle_lv;
        mGuild.guild_mem_cur = msg.guild_mem_cur;
        mGuild.guild_mem_max = msg.guild_mem_max;
        mGuild.guild_develop = msg.guild_develop;
        mGuild.guild_rank_point = msg.guild_rank_point;
        mGuild.guild_money = msg.guild_money;
        mGuild.guild_public_notice = msg.guild_public_notice;
        return mGuild;
    }

    public void SetMemData(Guild_Mem_Info_rsp msg)
    {
        if (mGuild == null)
        {
            mGuild = new EGuild();
        }
        // Both lists are replaced with newly built entries, not merged with the old ones.
        mGuild.list_mem = msg.list_mem.ConvertAll(m => new EGuildMemData(m));
        mGuild.list_req_mem = msg.list_req_mem.ConvertAll(m => new EGuildMemData(m));
    }
}
