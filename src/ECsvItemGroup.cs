/// <summary>
/// Item group table row with no fields beyond the base id.
/// </summary>
public class ECsvItemGroup : ECsvBase
{
}
