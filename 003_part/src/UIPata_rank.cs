using UnityEngine;

public class UIPata_rank : UIPata_base
{
    public UIPata_rank(GameObject WindowParent) : base(WindowParent)
    {
    }
}
