public class ECsvItemEffect : ECsvBase
{
}
