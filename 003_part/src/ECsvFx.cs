public class ECsvFx : ECsvBase
{
}
