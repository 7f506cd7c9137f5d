public class ECsvInstance : ECsvBase
{
}
