/// <summary>
/// An empty subclass of ECsvBase that adds no members or behaviour.
/// </summary>
public class ECsvDailytodo : ECsvBase
{
}
