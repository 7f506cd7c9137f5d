/// <summary>
/// Wing stage row with costs, limits and names. CWing indexes its wing array by actor job to pick
/// the pendant id.
/// </summary>
public class ECsvWingStage : ECsvBase
{
    public uint lvMax;
    public uint itemLvUp;
    public uint itemStageUp;
    public uint costLvUp;
    public uint costStageUp;
    public uint num;
    public int exp;
    public string name;
    public string stageName;
    public int[] wing;
}
