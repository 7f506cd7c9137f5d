/// <summary>
/// Singleton reached as LSingleton&lt;MIcon&gt;.Instance that exposes InitIconAtlas.
/// </summary>
public class MIcon : LSingleton<MIcon>
{
	public void InitIconAtlas()
	{
	}
}
