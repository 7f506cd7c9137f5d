/// <summary>
/// Currency totals that CRole overwrites field by field on each economy update.
/// </summary>
public class EEconomy
{
    public uint gold;
    public uint diamond;
    public uint credit;
}
