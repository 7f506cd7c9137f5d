using UnityEngine;

public class UIPata_rankreward : UIPata_base
{
    public UIPata_rankreward(GameObject WindowParent) : base(WindowParent)
    {
    }
}
