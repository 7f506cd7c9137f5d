public class ECsvSpawn : ECsvBase
{
}
