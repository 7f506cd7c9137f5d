public class ECsvWord : ECsvBase
{
}
