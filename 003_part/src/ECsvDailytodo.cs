public class ECsvDailytodo : ECsvBase
{
}
