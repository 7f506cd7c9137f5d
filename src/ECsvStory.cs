/// <summary>
/// Story table row with no fields beyond the base id.
/// </summary>
public class ECsvStory : ECsvBase
{
}
