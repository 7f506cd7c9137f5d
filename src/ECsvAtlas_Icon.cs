/// <summary>
/// Icon atlas table row with no fields beyond the base id.
/// </summary>
public class ECsvAtlas_Icon : ECsvBase
{
}
