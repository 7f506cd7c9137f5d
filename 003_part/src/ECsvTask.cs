public class ECsvTask : ECsvBase
{
}
