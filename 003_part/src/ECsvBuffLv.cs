public class ECsvBuffLv : ECsvBase
{
}
