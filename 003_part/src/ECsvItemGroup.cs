public class ECsvItemGroup : ECsvBase
{
}
