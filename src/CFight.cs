/// <summary>
/// Holds a static fightIsOver flag and forwards pause requests to Main.Instance.SetPause.
/// </summary>
public class CFight : LSingleton<CFight>
{
	public static bool fightIsOver;

	public void ReqPause(bool pause)
	{
		Main.Instance.SetPause(pause);
	}
}
