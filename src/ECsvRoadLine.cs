/// <summary>
/// Road line table row with no fields beyond the base id.
/// </summary>
public class ECsvRoadLine : ECsvBase
{
}
