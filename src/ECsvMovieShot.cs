/// <summary>
/// Movie shot table row with no fields beyond the base id.
/// </summary>
public class ECsvMovieShot : ECsvBase
{
}
