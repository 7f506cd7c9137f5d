/// <summary>
/// Task table row with no fields beyond the base id.
/// </summary>
public class ECsvTask : ECsvBase
{
}
