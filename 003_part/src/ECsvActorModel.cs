public class ECsvActorModel : ECsvBase
{
}
