/*
 * Keeps the actor's ESkill in step with the server and sends skill upgrade and equip requests. On
 * MSG_EnterGame the skill state is reset and an info request is sent. Its reply rebuilds the
 * active stage levels, the ex level, the passive levels and the three equip slots, then refreshes
 * the active skill UI. Upgrade replies patch only the entry their type names and refresh that
 * type's window if it is open. IsHavePreSkill reads the same active map to check a level's
 * prerequisite.
 */
using System.Collections.Generic;
using Soul;
using SoulProtocol;

/// <summary>
/// Values are cast to uint for requests and back from upgrade replies, so member order fixes the
/// wire values: Skill 0, Ex 1, Passive 2, Rune 3.
/// </summary>
public enum SkillType
{
    Skill,
    Ex,
    Passive,
    Rune,
}

public class CSkill : LSingleton<CSkill>
{
    public void Register()
    {
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_EnterGame, OnEnterGame);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_RoleSkillInfo, OnSkillInfo);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_RoleSkillUpgrade, OnUpgrade);
    }

    /// <summary>
    /// Returns true when the level has no table row or needs no skill. Otherwise it looks up
    /// needSkillId as a stage key in every skill's stage map and passes only if some level there is
    /// at least needSkillLv. Example: needSkillId 5 with needSkillLv 3 passes when any entry maps 5
    /// to 3 or more.
    /// </summary>
    public static bool IsHavePreSkill(uint id, uint lv)
    {
        ECsvSkillLv csv = LSingleton<MCsv>.Instance.GetSkillLv(id, lv);
        if (csv == null || csv.needSkillId == 0)
        {
            return true;
        }
        uint learned;
        foreach (Dictionary<uint, uint> stages in LSingleton<MRole>.Instance.eActor.eSkill.active.Values)
        {
            if (stages.TryGetValue(csv.needSkillId, out learned) && learned >= csv.needSkillLv)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// curLv and needSpirit are sent as given. Local skill state changes only when the upgrade
    /// reply arrives in OnUpgrade.
    /// </summary>
    public void ReqUpgradeSkill(SkillType type, uint skillId, uint stageId, uint curLv, uint needSpirit)
    {
        RoleSkillUpgradeReq req = new RoleSkillUpgradeReq();
        req.type = (uint)type;
        req.skillId = skillId;
        req.stageId = stageId;
        req.level = curLv;
        req.spirit = needSpirit;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_RoleSkillUpgrade);
    }

    /// <summary>
    /// slot is sent unchanged; OnSkillInfo treats server slots as 1-based.
    /// </summary>
    public void ReqEquipSkill(int slot, uint skillId)
    {
        RoleSkillEquipReq req = new RoleSkillEquipReq();
        req.slot = (uint)slot;
        req.skillId = skillId;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_RoleSkillEquip);
    }

    private void OnEnterGame(byte[] data)
    {
        // Drops the previous role's skills before asking for the new ones, so no stale entries
        // survive while the info reply is pending.
        LSingleton<MRole>.Instance.eActor.eSkill = new ESkill();
        LSingleton<CGateServer>.Instance.RequestT(new RoleSkillInfoReq(), SMsgDefine.REQ_RoleSkillInfo);
    }

    /// <summary>
    /// Creates a skill's stage map on first use, then sets or overwrites that stage's level.
    /// Repeated calls for the same skill and stage keep only the last level.
    /// </summary>
    private static void SetActive(uint skillId, uint stageId, uint level)
    {
        Dictionary<uint, Dictionary<uint, uint>> active = LSingleton<MRole>.Instance.eActor.eSkill.active;
        Dictionary<uint, uint> stages;
        if (!active.TryGetValue(skillId, out stages))
        {
            active[skillId] = stages = new Dictionary<uint, uint>();
        }
        stages[stageId] = level;
    }

    private void OnSkillInfo(byte[] data)
    {
        RoleSkillInfoRsp msg = ProtobufNet.Deserialize<RoleSkillInfoRsp>(data);
        ESkill skill = LSingleton<MRole>.Instance.eActor.eSkill;
        // This is a full refresh: the active and passive maps are cleared and refilled from the
        // reply, not merged with old entries.
        skill.active.Clear();
        foreach (RoleActiveSkillInfo info in msg.actives)
        {
            SetActive(info.skillId, info.stageId, info.level);
        }
        skill.exLv = msg.exLv;
        skill.passive.Clear();
        foreach (RoleCellSkillInfo cell in msg.cells)
        {
            skill.passive[cell.id] = cell.level;
        }
        // Empties the three equip slots before refilling them. Server slots 1 to 3 map to indices
        // 0 to 2, so slot 2 writes SetSkills[1].
        System.Array.Clear(LSingleton<MSkill>.Instance.SetSkills, 0, 3);
        foreach (RoleSkillEquip equip in msg.equips)
        {
            LSingleton<MSkill>.Instance.SetSkills[equip.slot - 1] = equip.skillId;
        }
        LSingleton<UIRoleSkill_Active>.Instance.RefreshUI();
    }

    private void OnUpgrade(byte[] data)
    {
        RoleSkillUpgradeRsp msg = ProtobufNet.Deserialize<RoleSkillUpgradeRsp>(data);
        // Rune replies, and any other type value, match no case and change nothing.
        switch ((SkillType)msg.type)
        {
            case SkillType.Skill:
                SetActive(msg.skillId, msg.stageId, msg.level);
                // Local state is updated even when the window is closed. The UI calls run only
                // while the window is created.
                if (LSingleton<UIRoleSkill_Active>.Instance.IsCreate())
                {
                    LSingleton<UIRoleSkill_Active>.Instance.SetUpgradeSkill();
                    LSingleton<UIRoleSkill_Active>.Instance.SetInfo();
                    LSingleton<UIRoleSkill_Active>.Instance.ShowUpgradeFX();
                }
                break;
            case SkillType.Ex:
                LSingleton<MRole>.Instance.eActor.eSkill.exLv = msg.level;
                if (LSingleton<UIRoleSkill_Ex>.Instance.IsCreate())
                {
                    LSingleton<UIRoleSkill_Ex>.Instance.UpdateInfo();
                }
                break;
            case SkillType.Passive:
                LSingleton<MRole>.Instance.eActor.eSkill.passive[msg.skillId] = msg.level;
                if (LSingleton<UIRoleSkill_Passivity>.Instance.IsCreate())
                {
                    LSingleton<UIRoleSkill_Passivity>.Instance.SetInfo();
                }
                break;
        }
    }
}
