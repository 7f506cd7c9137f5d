public class ECsvNewbieGuide : ECsvBase
{
}
