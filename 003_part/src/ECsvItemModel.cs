public class ECsvItemModel : ECsvBase
{
}
