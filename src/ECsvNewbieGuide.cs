/// <summary>
/// Newbie guide table row with no fields beyond the base id.
/// </summary>
public class ECsvNewbieGuide : ECsvBase
{
}
