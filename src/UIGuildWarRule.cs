/// <summary>
/// Reuses the rank-rule window with the key "Guild_War_Rule", so its title key becomes
/// "Guild_War_Rule_Title".
/// </summary>
public class UIGuildWarRule : UIGuildRankRule
{
    protected override string Rule
    {
        get { return "Guild_War_Rule"; }
    }
}
