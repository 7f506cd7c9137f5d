public class ECsvSound : ECsvBase
{
}
