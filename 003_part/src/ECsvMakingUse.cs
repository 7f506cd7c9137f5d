public class ECsvMakingUse : ECsvBase
{
}
