/// <summary>
/// Actor model table row with no fields beyond the base id.
/// </summary>
public class ECsvActorModel : ECsvBase
{
}
