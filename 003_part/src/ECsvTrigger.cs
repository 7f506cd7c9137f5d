public class ECsvTrigger : ECsvBase
{
}
