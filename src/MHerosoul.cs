/// <summary>
/// Singleton reached as LSingleton&lt;MHerosoul&gt;.Instance that exposes InitConfig.
/// </summary>
public class MHerosoul : LSingleton<MHerosoul>
{
	public void InitConfig()
	{
	}
}
