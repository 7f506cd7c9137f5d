/*
 * Actor skill state: active maps skill id to stage id to level, passive maps id to level, plus the
 * ex level.
 */
using System.Collections.Generic;

public class ESkill
{
    public Dictionary<uint, Dictionary<uint, uint>> active = new Dictionary<uint, Dictionary<uint, uint>>();
    public uint exLv;
    public Dictionary<uint, uint> passive = new Dictionary<uint, uint>();
}
