/// <summary>
/// Spawn table row with no fields beyond the base id.
/// </summary>
public class ECsvSpawn : ECsvBase
{
}
