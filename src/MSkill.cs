/*
 * Holds three equipped skill slots; GetSetSkill throws for an index outside 0 to 2.
 */
using System.Collections.Generic;

public class MSkill : LSingleton<MSkill>
{
    public uint[] SetSkills = new uint[3];
    public List<int> Runes = new List<int>();

    public uint GetSetSkill(int index)
    {
        return SetSkills[index];
    }
}
