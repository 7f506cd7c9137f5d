/*
 * Holds one actor's identity, progress, avatar parts, skills and scene transform. job turns the
 * 1-based career into a 0-based index, so career 1 gives job 0. The copy constructor copies the
 * scalar fields and avatar part ids, but leaves eSkill new and xform null.
 */
using UnityEngine;

public class EActor
{
    public uint id;
    public int actorId;
    public string nick;
    public uint career;
    public uint level;
    public uint exp;
    public uint viplevel;
    public uint combat;
    public uint vipbadgeLv;
    public EAvatar avatar = new EAvatar();
    public ESkill eSkill = new ESkill();
    public Transform xform;

    public int job
    {
        get { return (int)career - 1; }
    }

    public EActor()
    {
    }

    public EActor(EActor src)
    {
        id = src.id;
        actorId = src.actorId;
        nick = src.nick;
        career = src.career;
        level = src.level;
        exp = src.exp;
        viplevel = src.viplevel;
        combat = src.combat;
        vipbadgeLv = src.vipbadgeLv;
        avatar.Update(src.avatar);
    }
}
