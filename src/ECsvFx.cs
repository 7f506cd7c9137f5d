/// <summary>
/// Effect table row with no fields beyond the base id.
/// </summary>
public class ECsvFx : ECsvBase
{
}
