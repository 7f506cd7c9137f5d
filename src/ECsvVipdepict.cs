/// <summary>
/// VIP description row with fifteen numbered depict text columns.
/// </summary>
public class ECsvVipdepict : ECsvBase
{
    public string depict1, depict2, depict3, depict4, depict5, depict6, depict7, depict8, depict9, depict10, depict11, depict12, depict13, depict14, depict15;
}
