public class ECsvActivity : ECsvBase
{
}
