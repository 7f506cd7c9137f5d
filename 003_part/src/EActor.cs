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
}
