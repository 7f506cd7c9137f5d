public class ECsvItem : ECsvBase
{
}
