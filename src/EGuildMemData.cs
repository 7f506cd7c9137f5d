/*
 * Copies one guild member's id, name, job, level, fortune, battle power and offline time from the
 * guild_member protocol message into a plain object. EGuild's sorts compare these copied fields.
 */
using SoulProtocol;

public class EGuildMemData
{
    public uint role_id;
    public string role_name;
    public int jobs;
    public uint level;
    public uint fortune;
    public uint battle_power;
    public long off_line_time;

    public EGuildMemData(guild_member msg)
    {
        role_id = msg.role_id;
        role_name = msg.role_name;
        jobs = msg.jobs;
        level = msg.level;
        fortune = msg.fortune;
        battle_power = msg.battle_power;
        off_line_time = msg.off_line_time;
    }
}
