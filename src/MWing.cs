/// <summary>
/// Wing level ids combine stage and level: stage 2 level 5 is 205.
/// </summary>
public class MWing : LSingleton<MWing>
{
    public EWing TheEWing;

    public static uint WingLevelID(uint stage, uint level)
    {
        return stage * 100 + level;
    }
}
