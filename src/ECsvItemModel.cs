/// <summary>
/// Item model table row with no fields beyond the base id.
/// </summary>
public class ECsvItemModel : ECsvBase
{
}
