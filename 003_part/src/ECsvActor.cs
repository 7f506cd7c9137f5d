public class ECsvActor : ECsvBase
{
}
