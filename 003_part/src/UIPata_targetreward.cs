using UnityEngine;

public class UIPata_targetreward : UIPata_base
{
    public UIPata_targetreward(GameObject WindowParent) : base(WindowParent)
    {
    }
}
