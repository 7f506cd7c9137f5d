public class ECsvRoadLine : ECsvBase
{
}
