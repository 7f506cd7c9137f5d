/// <summary>
/// Buff level table row with no fields beyond the base id.
/// </summary>
public class ECsvBuffLv : ECsvBase
{
}
