/*
 * Holds the local role's actor data, economy and role list. SetActor copies the enter-game reply
 * into the single shared EActor and also sets actorId from career. eRole returns that same object.
 */
using System.Collections.Generic;
using SoulProtocol;
using UnityEngine;

public class MRole : LSingleton<MRole>
{
    public Behaviour input;
    public List<AuthMsg.RoleList> roles = new List<AuthMsg.RoleList>();
    public EActor eActor = new EActor();
    public EEconomy eEconomy = new EEconomy();

    public EActor eRole
    {
        get { return eActor; }
    }

    public void SetActor(EnterGameMsg msg)
    {
        eActor.id = msg.objId;
        eActor.nick = msg.nick;
        eActor.career = msg.career;
        eActor.actorId = (int)msg.career;
        eActor.level = msg.level;
        eActor.exp = msg.exp;
        eActor.viplevel = msg.viplevel;
        eActor.vipbadgeLv = msg.vipbadge_lv;
    }

    public void SaveLevel()
    {
        // Saves the level as an int under "roleLevel".
        PlayerPrefs.SetInt("roleLevel", (int)eActor.level);
    }
}
