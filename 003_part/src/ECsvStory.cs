public class ECsvStory : ECsvBase
{
}
