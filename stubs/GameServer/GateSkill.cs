// Stand-in for the game server's skill, rune and wing services: per-player skills, talents, equipped slots, runes and wing, checked against the game's tables.
using System;
using System.Collections.Generic;
using Soul;
using SoulProtocol;

namespace GameServer
{
    public partial class Gate
    {
        private class SkillState
        {
            public readonly Dictionary<uint, Dictionary<uint, uint>> Actives = new Dictionary<uint, Dictionary<uint, uint>>();
            public uint ExLv;
            public readonly Dictionary<uint, uint> Talents = new Dictionary<uint, uint>();
            public readonly uint[] Equips = new uint[3];
            public readonly List<int> Runes = new List<int>();
        }

        private class WingState
        {
            public uint Stage = 1;
            public uint Level;
            public uint Exp;
            public uint ShowPro;
            public uint Times;
            public uint Select;
            public uint Tries;
            public DateTime Day = DateTime.Today;
            public DateTime BlessStart;

            public WingState Copy()
            {
                return (WingState)MemberwiseClone();
            }
        }

        private const uint BlessPerTry = 2500;

        private readonly MCsv mTables = new MCsv();
        private readonly Dictionary<uint, SkillState> mSkills = new Dictionary<uint, SkillState>();
        private readonly Dictionary<uint, WingState> mWings = new Dictionary<uint, WingState>();

        private void RegisterSkill()
        {
            mHandlers[SMsgDefine.REQ_RoleSkillInfo] = (s, b) => s.Send(SMsgDefine.MSG_RoleSkillInfo, SkillInfo(Skills(s.Account.Player)));
            mHandlers[SMsgDefine.REQ_RoleSkillUpgrade] = OnSkillUpgrade;
            mHandlers[SMsgDefine.REQ_RoleSkillEquip] = OnSkillEquip;
            mHandlers[SMsgDefine.REQ_RuneList] = OnRuneList;
            mHandlers[SMsgDefine.REQ_WingGet] = (s, b) => s.Send(SMsgDefine.MSG_WingGet, WingMsg(Wing(s.Account.Player)));
            mHandlers[SMsgDefine.REQ_WingUpLevel] = OnWingUpLevel;
            mHandlers[SMsgDefine.REQ_WingUpStage] = OnWingUpStage;
            mHandlers[SMsgDefine.REQ_WingSelect] = OnWingSelect;
        }

        private SkillState Skills(World.Player player)
        {
            SkillState state;
            if (!mSkills.TryGetValue(player.Id, out state))
            {
                state = new SkillState();
                foreach (uint id in mTables.GetSkill_ByJobType(player.Career, SkillType.Skill))
                {
                    if (mTables.GetSkillLv(id, 1).needSpirit == 0)
                    {
                        state.Actives[id] = new Dictionary<uint, uint> { { id, 1 } };
                    }
                }
                foreach (uint id in mTables.GetSkill_ByJobType(player.Career, SkillType.Rune))
                {
                    state.Runes.Add((int)id);
                }
                mSkills[player.Id] = state;
            }
            return state;
        }

        private static RoleSkillInfoRsp SkillInfo(SkillState state)
        {
            RoleSkillInfoRsp msg = new RoleSkillInfoRsp { exLv = state.ExLv };
            foreach (KeyValuePair<uint, Dictionary<uint, uint>> skill in state.Actives)
            {
                foreach (KeyValuePair<uint, uint> stage in skill.Value)
                {
                    msg.actives.Add(new RoleActiveSkillInfo { skillId = skill.Key, stageId = stage.Key, level = stage.Value });
                }
            }
            foreach (KeyValuePair<uint, uint> talent in state.Talents)
            {
                msg.cells.Add(new RoleCellSkillInfo { id = talent.Key, level = talent.Value });
            }
            for (int i = 0; i < state.Equips.Length; i++)
            {
                if (state.Equips[i] != 0)
                {
                    msg.equips.Add(new RoleSkillEquip { slot = (uint)i + 1, skillId = state.Equips[i] });
                }
            }
            return msg;
        }

        private static uint Learned(SkillState state, uint id)
        {
            uint level = 0;
            foreach (Dictionary<uint, uint> stages in state.Actives.Values)
            {
                if (stages.TryGetValue(id, out level))
                {
                    break;
                }
            }
            return level;
        }

        private void OnSkillUpgrade(Session session, byte[] body)
        {
            RoleSkillUpgradeReq req = ProtobufNet.Deserialize<RoleSkillUpgradeReq>(body);
            World.Player player = session.Account.Player;
            SkillState state = Skills(player);
            uint level = 0;
            long needLv = long.MaxValue;
            long needSpirit = 0;
            bool known = false;
            switch ((SkillType)req.type)
            {
                case SkillType.Skill:
                    ECsvSkill skill = mTables.Get<ECsvSkill>(req.skillId, true);
                    known = skill != null && skill.job == player.Career && (req.stageId == skill.id || Array.IndexOf(skill.stageIds, req.stageId) >= 0);
                    Dictionary<uint, uint> stages;
                    if (state.Actives.TryGetValue(req.skillId, out stages))
                    {
                        stages.TryGetValue(req.stageId, out level);
                    }
                    ECsvSkillLv row = mTables.GetSkillLv(req.stageId, level + 1);
                    if (row != null && (row.needSkillId == 0 || Learned(state, row.needSkillId) >= row.needSkillLv))
                    {
                        needLv = row.needLv;
                        needSpirit = row.needSpirit;
                    }
                    break;
                case SkillType.Ex:
                    known = mTables.GetSkill_ByJobType(player.Career, SkillType.Ex).Contains(req.skillId) && req.stageId == req.skillId;
                    level = state.ExLv;
                    ECsvSkillLv exRow = mTables.GetSkillLv(req.skillId, level + 1);
                    if (exRow != null)
                    {
                        needLv = exRow.needLv;
                        needSpirit = exRow.needSpirit;
                    }
                    break;
                case SkillType.Passive:
                    known = mTables.JobToTalents((int)player.Career).Exists(t => t.id == req.skillId) && req.stageId == req.skillId;
                    state.Talents.TryGetValue(req.skillId, out level);
                    ECsvTalentLv talentRow = mTables.Get<ECsvTalentLv>(req.skillId * 100 + level, true);
                    if (talentRow != null)
                    {
                        needLv = talentRow.needLv;
                        needSpirit = talentRow.needSpirit;
                    }
                    break;
            }
            if (!known || req.level != level || player.Level < needLv || player.Credit < needSpirit || req.spirit != needSpirit)
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "Skill upgrade refused", errorNo = -6003 });
                return;
            }
            player.Credit -= (uint)needSpirit;
            switch ((SkillType)req.type)
            {
                case SkillType.Skill:
                    if (!state.Actives.ContainsKey(req.skillId))
                    {
                        state.Actives[req.skillId] = new Dictionary<uint, uint>();
                    }
                    state.Actives[req.skillId][req.stageId] = level + 1;
                    break;
                case SkillType.Ex:
                    state.ExLv = level + 1;
                    break;
                case SkillType.Passive:
                    state.Talents[req.skillId] = level + 1;
                    break;
            }
            SendEconomy(session);
            session.Send(SMsgDefine.MSG_RoleSkillUpgrade, new RoleSkillUpgradeRsp { type = req.type, skillId = req.skillId, stageId = req.stageId, level = level + 1 });
        }

        private void OnSkillEquip(Session session, byte[] body)
        {
            RoleSkillEquipReq req = ProtobufNet.Deserialize<RoleSkillEquipReq>(body);
            SkillState state = Skills(session.Account.Player);
            if (req.slot < 1 || req.slot > state.Equips.Length || !state.Actives.ContainsKey(req.skillId) || req.skillId % 10 == 1)
            {
                session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "Skill cannot be equipped", errorNo = -6005 });
                return;
            }
            int old = Array.IndexOf(state.Equips, req.skillId);
            if (old >= 0)
            {
                state.Equips[old] = 0;
            }
            state.Equips[req.slot - 1] = req.skillId;
            session.Send(SMsgDefine.MSG_RoleSkillInfo, SkillInfo(state));
        }

        private void OnRuneList(Session session, byte[] body)
        {
            RuneListMsg msg = new RuneListMsg();
            msg.runes.AddRange(Skills(session.Account.Player).Runes);
            session.Send(SMsgDefine.MSG_RuneList, msg);
        }

        private WingState Wing(World.Player player)
        {
            WingState wing;
            if (!mWings.TryGetValue(player.Id, out wing))
            {
                mWings[player.Id] = wing = new WingState();
            }
            if (wing.Day != DateTime.Today)
            {
                wing.Day = DateTime.Today;
                wing.Times = 0;
            }
            return wing;
        }

        private static WingGetMsg WingMsg(WingState wing)
        {
            return new WingGetMsg { stage = wing.Stage, level = wing.Level, exp = wing.Exp, showPro = wing.ShowPro, times = wing.Times, days = wing.ShowPro == 0 ? 0 : (uint)(DateTime.Today - wing.BlessStart).Days, select = wing.Select };
        }

        private bool TakeWingCost(Session session, int kind, uint itemId, uint items, uint diamonds)
        {
            World.Player player = session.Account.Player;
            int held;
            player.Items.TryGetValue(itemId, out held);
            if (kind == (int)UIWing.Kind.Diamond ? player.Diamond < diamonds : held < items)
            {
                return false;
            }
            if (kind == (int)UIWing.Kind.Diamond)
            {
                player.Diamond -= diamonds;
                SendEconomy(session);
            }
            else
            {
                player.Items[itemId] = held - (int)items;
                SendPackage(session);
            }
            return true;
        }

        private void RefuseWing(Session session)
        {
            session.Send(SMsgDefine.MSG_Error, new ErrorMsg { errorStr = "Wing upgrade refused", errorNo = -6103 });
        }

        private void OnWingUpLevel(Session session, byte[] body)
        {
            WingUpLevelReq req = ProtobufNet.Deserialize<WingUpLevelReq>(body);
            World.Player player = session.Account.Player;
            WingState wing = Wing(player).Copy();
            ECsvWingStage stage = mTables.Get<ECsvWingStage>(wing.Stage, true);
            WingUpLevelMsg msg = new WingUpLevelMsg();
            while (msg.results.Count < req.times && wing.Level < stage.lvMax)
            {
                uint crit = ++wing.Tries % 5 == 0 ? 2u : 1u;
                msg.results.Add(crit);
                wing.Exp += (uint)stage.exp * crit;
                if (wing.Exp >= mTables.Get<ECsvWingLevel>(MWing.WingLevelID(wing.Stage, wing.Level), true).exp)
                {
                    wing.Level++;
                    wing.Exp = 0;
                }
            }
            uint tries = (uint)msg.results.Count;
            bool diamond = req.kind == (int)UIWing.Kind.Diamond;
            if (diamond)
            {
                wing.Times += tries;
            }
            if (tries == 0 || wing.Times > mTables.Get<ECsvVip>(player.Vip, true).privilege18 || !TakeWingCost(session, req.kind, stage.itemLvUp, tries, stage.costLvUp * tries))
            {
                RefuseWing(session);
                return;
            }
            mWings[player.Id] = wing;
            msg.wing = WingMsg(wing);
            session.Send(SMsgDefine.MSG_WingUpLevel, msg);
        }

        private void OnWingUpStage(Session session, byte[] body)
        {
            WingUpStageReq req = ProtobufNet.Deserialize<WingUpStageReq>(body);
            WingState wing = Wing(session.Account.Player);
            ECsvWingStage stage = mTables.Get<ECsvWingStage>(wing.Stage, true);
            bool diamond = req.kind == (int)UIWing.Kind.Diamond;
            uint tries = stage.itemStageUp == 0 || wing.Level < stage.lvMax ? 0 : diamond ? req.times : req.times / Math.Max(stage.num, 1);
            tries = Math.Min(tries, (10000 - wing.ShowPro + BlessPerTry - 1) / BlessPerTry);
            if (tries == 0 || !TakeWingCost(session, req.kind, stage.itemStageUp, tries * stage.num, stage.costStageUp * tries))
            {
                RefuseWing(session);
                return;
            }
            WingUpStageMsg msg = new WingUpStageMsg();
            if (wing.ShowPro == 0)
            {
                wing.BlessStart = DateTime.Today;
            }
            for (uint i = 0; i < tries; i++)
            {
                msg.results.Add(BlessPerTry);
                wing.ShowPro += BlessPerTry;
            }
            if (wing.ShowPro >= 10000)
            {
                wing.Stage++;
                wing.Level = 0;
                wing.Exp = 0;
                wing.ShowPro = 0;
            }
            msg.wing = WingMsg(wing);
            session.Send(SMsgDefine.MSG_WingUpStage, msg);
        }

        private void OnWingSelect(Session session, byte[] body)
        {
            WingSelectReq req = ProtobufNet.Deserialize<WingSelectReq>(body);
            WingState wing = Wing(session.Account.Player);
            if (req.stage < 1 || req.stage > wing.Stage)
            {
                RefuseWing(session);
                return;
            }
            wing.Select = req.stage;
            session.Send(SMsgDefine.MSG_WingGet, WingMsg(wing));
        }
    }
}
