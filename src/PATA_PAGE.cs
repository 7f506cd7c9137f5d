/// <summary>
/// SIZE follows the last page, so its value, 4, is the page count.
/// </summary>
public enum PATA_PAGE
{
    CHALLENGE,
    RANK,
    RANKREWARD,
    TARGETREWARD,
    SIZE,
}
