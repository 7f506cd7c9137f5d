/// <summary>
/// Making-use table row with no fields beyond the base id.
/// </summary>
public class ECsvMakingUse : ECsvBase
{
}
