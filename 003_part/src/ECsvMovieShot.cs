public class ECsvMovieShot : ECsvBase
{
}
