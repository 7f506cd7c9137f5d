/// <summary>
/// Sound table row with no fields beyond the base id.
/// </summary>
public class ECsvSound : ECsvBase
{
}
