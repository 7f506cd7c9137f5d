public class EActor
{
    public uint id;
    public int actorId;
    public string nick;
    public uint level;
    public uint combat;
    public uint vipbadgeLv;
}
