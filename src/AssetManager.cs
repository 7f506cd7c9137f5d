/// <summary>
/// Generic base that adds no members to LSingleton. ActorManager gets its single instance through
/// it.
/// </summary>
public class AssetManager<T> : LSingleton<T> where T : new()
{
}
