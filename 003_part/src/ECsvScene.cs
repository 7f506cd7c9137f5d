public class ECsvScene : ECsvBase
{
}
