/// <summary>
/// Role attribute table row with no fields beyond the base id.
/// </summary>
public class ECsvRoleAttr : ECsvBase
{
}
