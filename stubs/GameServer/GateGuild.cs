// Stand-in for the game server's guilds: guilds with members, join requests, a notice and the auto-join flag; the world ranking page by page; the guild ops of the client.
using System;
using System.Collections.Generic;
using Soul;
using SoulProtocol;

namespace GameServer
{
    public partial class Gate
    {
        public const int GuildPageSize = 10;

        public class GuildMember
        {
            public uint RoleId;
            public string Name;
            public int Jobs;
            public uint Level;
            public uint Fortune;
            public uint BattlePower;
            public long OffLineTime;
        }

        public class Guild
        {
            public int Id;
            public string Name;
            public uint PresidentId;
            public int AutoJoin;
            public uint CastleLv;
            public uint MemMax = 30;
            public uint Develop;
            public uint RankPoint;
            public uint Money;
            public string Notice = "";
            public readonly List<GuildMember> Members = new List<GuildMember>();
            public readonly List<GuildMember> Requests = new List<GuildMember>();
        }

        public readonly List<Guild> Guilds = new List<Guild>();
        private readonly HashSet<uint> mGuildPlaced = new HashSet<uint>();

        private void RegisterGuild()
        {
            string[] first = { "Iron", "Silver", "Crimson", "Azure", "Golden", "Shadow" };
            string[] second = { "Wolves", "Lions", "Ravens", "Blades" };
            string[] people = { "Aldric", "Brenna", "Cedric", "Dara", "Edwin", "Fiona", "Gareth", "Helga" };
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            for (int i = 0; i < first.Length * second.Length; i++)
            {
                Guild guild = new Guild { Id = i + 1, Name = first[i % first.Length] + " " + second[i / first.Length], CastleLv = (uint)(5 - i / 5), Develop = (uint)(4000 - i * 150), RankPoint = (uint)(9800 - i * 370), Money = (uint)(52000 - i * 1900), Notice = "Welcome to " + first[i % first.Length] + " " + second[i / first.Length] + "!" };
                int count = i == 0 ? 4 : 1 + i % 5;
                for (int k = 0; k < count; k++)
                {
                    guild.Members.Add(new GuildMember { RoleId = (uint)(900000 + i * 100 + k), Name = people[(i + k) % people.Length] + (i + 1), Jobs = Math.Min(k, 3), Level = (uint)(60 - k * 4 - i), Fortune = (uint)(900 - k * 150), BattlePower = (uint)(30000 - k * 2500 - i * 300), OffLineTime = k % 2 == 0 ? 0 : now - 86400 * (k + i) });
                }
                guild.PresidentId = guild.Members[0].RoleId;
                Guilds.Add(guild);
            }
            for (int k = 0; k < 3; k++)
            {
                Guilds[0].Requests.Add(new GuildMember { RoleId = (uint)(910000 + k), Name = people[4 + k] + "Seeker", Jobs = 3, Level = (uint)(28 + k * 3), BattlePower = (uint)(9000 + k * 1700), OffLineTime = 0 });
            }
            Handler enter = mHandlers[SMsgDefine.REQ_EnterGame];
            mHandlers[SMsgDefine.REQ_EnterGame] = (s, b) => { enter(s, b); SendGuild(s); };
            mHandlers[SMsgDefine.REQ_GuildOp] = OnGuildOp;
            mHandlers[SMsgDefine.REQ_GuildMemOp] = OnGuildMemOp;
        }

        public Guild GuildOf(uint roleId)
        {
            return Guilds.Find(g => g.Members.Exists(m => m.RoleId == roleId));
        }

        private void SendGuild(Session session)
        {
            World.Player player = session.Account.Player;
            if (mGuildPlaced.Add(player.Id) && GuildOf(player.Id) == null)
            {
                Guilds[0].Members.Add(new GuildMember { RoleId = player.Id, Name = player.Nick, Jobs = 1, Level = player.Level, Fortune = 120, BattlePower = player.Level * 500 });
            }
            Guild guild = GuildOf(player.Id);
            GuildMember self = guild == null ? null : guild.Members.Find(m => m.RoleId == player.Id);
            session.Send(SMsgDefine.MSG_GuildRoleInfo, new Guild_Role_Info_rsp { guild_id = guild == null ? 0 : guild.Id, role_id = player.Id, fortune_value = self == null ? 0 : self.Fortune });
            if (guild != null)
            {
                SendGuildInfo(session, guild);
                SendGuildMembers(session, guild);
            }
        }

        private List<Guild> Ranking()
        {
            List<Guild> ranked = new List<Guild>(Guilds);
            ranked.Sort((a, b) => a.RankPoint != b.RankPoint ? b.RankPoint.CompareTo(a.RankPoint) : a.Id.CompareTo(b.Id));
            return ranked;
        }

        private static int Grade(int place)
        {
            return Math.Min(5, 1 + (place - 1) / 5);
        }

        private void SendGuildInfo(Session session, Guild guild)
        {
            session.Send(SMsgDefine.MSG_GuildInfo, new Guild_Info_rsp { guild_id = guild.Id, guild_name = guild.Name, guild_president_id = guild.PresidentId, guild_auto_join = guild.AutoJoin, guild_rank_grade = Grade(Ranking().IndexOf(guild) + 1), guild_castle_lv = guild.CastleLv, guild_mem_cur = (uint)guild.Members.Count, guild_mem_max = guild.MemMax, guild_develop = guild.Develop, guild_rank_point = guild.RankPoint, guild_money = guild.Money, guild_public_notice = guild.Notice });
        }

        private static void SendGuildMembers(Session session, Guild guild)
        {
            Guild_Mem_Info_rsp msg = new Guild_Mem_Info_rsp();
            msg.list_mem.AddRange(guild.Members.ConvertAll(ToMessage));
            msg.list_req_mem.AddRange(guild.Requests.ConvertAll(ToMessage));
            session.Send(SMsgDefine.MSG_GuildMemInfo, msg);
        }

        private static guild_member ToMessage(GuildMember m)
        {
            return new guild_member { role_id = m.RoleId, role_name = m.Name, jobs = m.Jobs, level = m.Level, fortune = m.Fortune, battle_power = m.BattlePower, off_line_time = m.OffLineTime };
        }

        private static void GuildError(Session session, string text)
        {
            session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = text, errorNo = -40 });
        }

        private static bool Leader(Guild guild, uint id)
        {
            return guild.Members.Find(m => m.RoleId == id).Jobs <= 1;
        }

        private Guild GuildFor(Session session, bool leader)
        {
            uint id = session.Account.Player.Id;
            Guild guild = GuildOf(id);
            if (guild != null && (!leader || Leader(guild, id)))
            {
                return guild;
            }
            GuildError(session, guild == null ? "You are not in a guild" : "Only the president and vice president may do this");
            return null;
        }

        private void OnGuildOp(Session session, byte[] body)
        {
            Guild_Operator_req req = ProtobufNet.Deserialize<Guild_Operator_req>(body);
            switch ((OP_GUILD_TYPE)req.op_type)
            {
                case OP_GUILD_TYPE.OP_GUILD_TYPE_REQUEST:
                    SendGuild(session);
                    return;
                case OP_GUILD_TYPE.OP_GUILD_TYPE_PAGE:
                    List<Guild> ranked = Ranking();
                    Guild_Page_Info_rsp page = new Guild_Page_Info_rsp { cur_page = req.value, max_page = (ranked.Count + GuildPageSize - 1) / GuildPageSize };
                    for (int i = req.value * GuildPageSize; i >= 0 && i < ranked.Count && i < (req.value + 1) * GuildPageSize; i++)
                    {
                        page.list.Add(new guild_page_data { guild_id = ranked[i].Id, guild_name = ranked[i].Name, guild_rank_place = i + 1, guild_rank_grade = Grade(i + 1), guild_rank_point = ranked[i].RankPoint, mem_cur = (uint)ranked[i].Members.Count });
                    }
                    session.Send(SMsgDefine.MSG_GuildPageInfo, page);
                    return;
            }
            Guild guild = GuildFor(session, req.op_type == (int)OP_GUILD_TYPE.OP_GUILD_TYPE_NOTICE);
            if (guild == null)
            {
                return;
            }
            if (req.op_type == (int)OP_GUILD_TYPE.OP_GUILD_TYPE_AUTO_JOIN && Leader(guild, session.Account.Player.Id))
            {
                guild.AutoJoin = req.value != 0 ? 1 : 0;
            }
            else if (req.op_type == (int)OP_GUILD_TYPE.OP_GUILD_TYPE_NOTICE && req.text != "")
            {
                guild.Notice = req.text;
            }
            SendGuildInfo(session, guild);
        }

        private void OnGuildMemOp(Session session, byte[] body)
        {
            Guild_Mem_Operator_req req = ProtobufNet.Deserialize<Guild_Mem_Operator_req>(body);
            Guild guild = GuildFor(session, true);
            if (guild == null)
            {
                return;
            }
            GuildMember asker = guild.Requests.Find(m => m.RoleId == (uint)req.role_id);
            if (asker == null)
            {
                GuildError(session, "No such join request");
                return;
            }
            guild.Requests.Remove(asker);
            if (req.op_type == (int)OP_GUILD_MEM_TYPE.OP_GUILD_MEM_TYPE_AGREE_JOIN)
            {
                guild.Members.Add(asker);
                SendGuildInfo(session, guild);
            }
            SendGuildMembers(session, guild);
        }
    }
}
