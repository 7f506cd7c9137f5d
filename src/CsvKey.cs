/// <summary>
/// Attribute names that ECsvWingLevel parses by member name from its attrs text.
/// </summary>
public enum CsvKey
{
    hpmax,
    attack,
    defense,
    magicAttack,
    magicDefense,
}
