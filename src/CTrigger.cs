/*
 * Returns the trigger rows that match a type and a parameter, each at most once per CTrigger
 * instance. mFired keeps every returned id because HashSet.Add rejects repeats, so a second
 * identical call returns an empty list.
 */
using System.Collections.Generic;

public enum ETriggerType
{
    OpenUi,
}

public class CTrigger : LSingleton<CTrigger>
{
    private HashSet<uint> mFired = new HashSet<uint>();

    public List<ECsvTrigger> Trigger(ETriggerType type, int id, object arg)
    {
        List<ECsvTrigger> fired = new List<ECsvTrigger>();
        foreach (ECsvBase row in LSingleton<MCsv>.Instance.GetDict<ECsvTrigger>().Values)
        {
            ECsvTrigger trigger = (ECsvTrigger)row;
            if (trigger.type == (int)type && trigger.param == id && mFired.Add(trigger.id))
            {
                fired.Add(trigger);
            }
        }
        return fired;
    }
}
