/// <summary>
/// Instance table row with no fields beyond the base id.
/// </summary>
public class ECsvInstance : ECsvBase
{
}
