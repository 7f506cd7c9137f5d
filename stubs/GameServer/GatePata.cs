// Stand-in for the game's tower service: floors and rewards from the game's Pata/PataRank/PataTarget/ItemEffect tables, each player's climb, floor records, fights decided by force, the ranking and rank/floor rewards.
using System;
using System.Collections.Generic;
using System.IO;
using Soul;
using SoulProtocol;

namespace GameServer
{
    public partial class Gate
    {
        public class PataState
        {
            public int Combat;
            public readonly Dictionary<int, int> Best = new Dictionary<int, int>();
            public int DayHightest;
            public int YtdHightest = -1;
            public bool YtdGot;
            public int ChallengeLevel = -1;
            public bool RankGot;
            public readonly List<int> TargetGot = new List<int>();

            public int Highest
            {
                get
                {
                    int highest = 0;
                    foreach (int floor in Best.Keys)
                    {
                        highest = Math.Max(highest, floor);
                    }
                    return highest;
                }
            }

            public int PassTime
            {
                get { return Highest > 0 ? Best[Highest] : 0; }
            }
        }

        private class PataFloor
        {
            public int Force;
            public Dictionary<string, string> Reward;
            public string First = "...";
            public string Fast = "...";
            public int FastTime;
        }

        private const int PataPageSize = 10;
        public readonly Dictionary<uint, PataState> Patas = new Dictionary<uint, PataState>();
        private readonly Dictionary<int, PataFloor> mFloors = new Dictionary<int, PataFloor>();
        private readonly SortedDictionary<int, Dictionary<string, string>> mRankRewards = new SortedDictionary<int, Dictionary<string, string>>();
        private readonly Dictionary<int, Dictionary<string, string>> mTargetRewards = new Dictionary<int, Dictionary<string, string>>();

        private void RegisterPata()
        {
            Dictionary<string, Dictionary<string, string>> rewards = new Dictionary<string, Dictionary<string, string>>();
            foreach (Dictionary<string, string> row in PataTable("ItemEffect"))
            {
                rewards[row["id"]] = row;
            }
            foreach (Dictionary<string, string> row in PataTable("Pata"))
            {
                mFloors[int.Parse(row["id"])] = new PataFloor { Force = int.Parse(row["force"]), Reward = rewards[row["reward"]] };
            }
            foreach (Dictionary<string, string> row in PataTable("PataRank"))
            {
                mRankRewards[int.Parse(row["id"])] = rewards[row["reward"]];
            }
            foreach (Dictionary<string, string> row in PataTable("PataTarget"))
            {
                mTargetRewards[int.Parse(row["id"])] = rewards[row["reward"]];
            }
            mHandlers[SMsgDefine.REQ_PataInfo] = (session, body) => SendPataInfo(session);
            mHandlers[SMsgDefine.REQ_PataLevelInfo] = (session, body) => SendPataLevel(session, ProtobufNet.Deserialize<PataLevelMsg>(body).level);
            mHandlers[SMsgDefine.REQ_PataChallenge] = OnPataChallenge;
            mHandlers[SMsgDefine.REQ_PataYtdReward] = OnPataYtdReward;
            mHandlers[SMsgDefine.REQ_PataRankList] = (session, body) => SendPataRanks(session, ProtobufNet.Deserialize<PataReqPageRankMsg>(body).page);
            mHandlers[SMsgDefine.REQ_PataRankRewardInfo] = (session, body) => session.Send(SMsgDefine.MSG_PataRankRewardInfo, new PataRankRewardMsg { got = Pata(session.Account.Player).RankGot });
            mHandlers[SMsgDefine.REQ_PataRankReward] = OnPataRankReward;
            mHandlers[SMsgDefine.REQ_PataTargetRewardInfo] = (session, body) => SendPataTargets(session);
            mHandlers[SMsgDefine.REQ_PataTargetReward] = OnPataTargetReward;
        }

        private static List<Dictionary<string, string>> PataTable(string name)
        {
            string[] lines = File.ReadAllLines(Path.Combine(UnityEngine.Application.dataPath, "Resources", "Csv", name + ".csv"));
            string[] head = lines[0].Split(',');
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split(',');
                Dictionary<string, string> row = new Dictionary<string, string>();
                for (int c = 0; c < head.Length; c++)
                {
                    row[head[c]] = c < cells.Length ? cells[c] : "";
                }
                rows.Add(row);
            }
            return rows;
        }

        private PataState Pata(World.Player player)
        {
            PataState state;
            if (!Patas.TryGetValue(player.Id, out state))
            {
                state = new PataState { Combat = (int)player.Level * 100 };
                Patas[player.Id] = state;
                for (int floor = 1; floor <= 3; floor++)
                {
                    PataFight(player, state, floor);
                }
                state.YtdHightest = state.DayHightest > 0 ? state.DayHightest : -1;
                state.DayHightest = 0;
            }
            return state;
        }

        private int PataCurLevel(PataState state)
        {
            return Math.Min(state.Highest + 1, mFloors.Count);
        }

        private int PataFight(World.Player player, PataState state, int level)
        {
            PataFloor floor = mFloors[level];
            if (state.Combat < floor.Force)
            {
                return -1;
            }
            int time = 30 + 90 * floor.Force / state.Combat;
            int best;
            if (!state.Best.TryGetValue(level, out best) || time < best)
            {
                state.Best[level] = time;
            }
            state.DayHightest = Math.Max(state.DayHightest, level);
            if (floor.First == "...")
            {
                floor.First = player.Nick;
            }
            if (floor.Fast == "..." || time < floor.FastTime)
            {
                floor.Fast = player.Nick;
                floor.FastTime = time;
            }
            return time;
        }

        private int PataRank(PataState state)
        {
            int rank = 0;
            if (state.Highest > 0)
            {
                rank = 1;
                foreach (PataState other in Patas.Values)
                {
                    if (other.Highest > state.Highest || other.Highest == state.Highest && other.PassTime < state.PassTime)
                    {
                        rank++;
                    }
                }
            }
            return rank;
        }

        private void SendPataInfo(Session session)
        {
            PataState state = Pata(session.Account.Player);
            session.Send(SMsgDefine.MSG_PataInfo, new PataInfoRsp { curLevel = PataCurLevel(state), passTime = state.PassTime, myRank = PataRank(state), dayHightest = state.DayHightest, ytdHightest = state.YtdHightest, ytdGot = state.YtdGot, challengeLevel = state.ChallengeLevel });
        }

        private void SendPataLevel(Session session, int level)
        {
            PataFloor floor;
            if (!mFloors.TryGetValue(level, out floor))
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "no floor " + level, errorNo = -5002 });
                return;
            }
            int time;
            Pata(session.Account.Player).Best.TryGetValue(level, out time);
            session.Send(SMsgDefine.MSG_PataLevelInfo, new PataLevelInfoMsg { level = level, selfTime = time, firstPlayer = floor.First, fastPlayer = floor.Fast });
        }

        private void OnPataChallenge(Session session, byte[] body)
        {
            World.Player player = session.Account.Player;
            PataState state = Pata(player);
            int level = ProtobufNet.Deserialize<PataLevelMsg>(body).level;
            if (level < 1 || level > PataCurLevel(state))
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "floor " + level + " is locked", errorNo = -5004 });
                return;
            }
            int time = PataFight(player, state, level);
            state.ChallengeLevel = time < 0 ? level : -1;
            session.Send(SMsgDefine.MSG_PataChallenge, new PataLevelMsg { level = level, win = time >= 0, passTime = Math.Max(time, 0) });
            SendPataLevel(session, level);
            SendPataInfo(session);
        }

        private void OnPataYtdReward(Session session, byte[] body)
        {
            World.Player player = session.Account.Player;
            PataState state = Pata(player);
            if (state.YtdHightest == -1 || state.YtdGot)
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = state.YtdGot ? "reward already taken" : "no reward for yesterday", errorNo = -5006 });
                return;
            }
            state.YtdGot = true;
            PataGive(session, mFloors[state.YtdHightest].Reward);
            SendPataInfo(session);
        }

        private void PataGive(Session session, Dictionary<string, string> reward)
        {
            World.Player player = session.Account.Player;
            player.Gold += PataLast(reward["gold"]);
            player.Diamond += PataLast(reward["diamond"]);
            foreach (string item in reward["items"].Split('|', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split(':');
                int num;
                player.Items.TryGetValue(uint.Parse(parts[0]), out num);
                player.Items[uint.Parse(parts[0])] = num + int.Parse(parts[1]);
            }
            SendEconomy(session);
            SendPackage(session);
        }

        private void SendPataRanks(Session session, int page)
        {
            List<KeyValuePair<uint, PataState>> ranked = new List<KeyValuePair<uint, PataState>>();
            foreach (KeyValuePair<uint, PataState> pair in Patas)
            {
                if (pair.Value.Highest > 0)
                {
                    ranked.Add(pair);
                }
            }
            ranked.Sort((a, b) => a.Value.Highest != b.Value.Highest ? b.Value.Highest - a.Value.Highest : a.Value.PassTime != b.Value.PassTime ? a.Value.PassTime - b.Value.PassTime : a.Key.CompareTo(b.Key));
            PataRankListMsg msg = new PataRankListMsg { page = page, maxPage = (ranked.Count + PataPageSize - 1) / PataPageSize };
            for (int i = page * PataPageSize; i >= 0 && i < ranked.Count && i < (page + 1) * PataPageSize; i++)
            {
                uint id = ranked[i].Key;
                msg.list.Add(new PataRankListMsg.SingleMsg { rank = PataRank(ranked[i].Value), name = mWorld.Accounts.Find(a => a.Player.Id == id).Player.Nick, level = ranked[i].Value.Highest, passTime = ranked[i].Value.PassTime });
            }
            session.Send(SMsgDefine.MSG_PataRankList, msg);
        }

        private void OnPataRankReward(Session session, byte[] body)
        {
            PataState state = Pata(session.Account.Player);
            int rank = PataRank(state);
            Dictionary<string, string> reward = null;
            foreach (KeyValuePair<int, Dictionary<string, string>> range in mRankRewards)
            {
                if (rank > 0 && rank <= range.Key)
                {
                    reward = range.Value;
                    break;
                }
            }
            if (reward == null || state.RankGot)
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = state.RankGot ? "reward already taken" : "no reward for rank " + rank, errorNo = -5011 });
                return;
            }
            state.RankGot = true;
            PataGive(session, reward);
            session.Send(SMsgDefine.MSG_PataRankRewardInfo, new PataRankRewardMsg { got = true });
        }

        private void SendPataTargets(Session session)
        {
            PataState state = Pata(session.Account.Player);
            PataTargetRewardMsg msg = new PataTargetRewardMsg { highest = state.Highest };
            msg.got.AddRange(state.TargetGot);
            session.Send(SMsgDefine.MSG_PataTargetRewardInfo, msg);
        }

        private void OnPataTargetReward(Session session, byte[] body)
        {
            PataState state = Pata(session.Account.Player);
            int level = ProtobufNet.Deserialize<PataTargetRewardMsg>(body).level;
            if (!mTargetRewards.ContainsKey(level) || level > state.Highest || state.TargetGot.Contains(level))
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = state.TargetGot.Contains(level) ? "reward already taken" : "floor " + level + " not reached", errorNo = -5014 });
                return;
            }
            state.TargetGot.Add(level);
            PataGive(session, mTargetRewards[level]);
            SendPataTargets(session);
        }

        private static uint PataLast(string values)
        {
            string[] parts = values.Split('|', StringSplitOptions.RemoveEmptyEntries);
            return parts.Length > 0 ? uint.Parse(parts[parts.Length - 1]) : 0;
        }
    }
}
