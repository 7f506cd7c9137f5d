/// <summary>
/// Singleton holding the Login_Action enum (Start_Game, Check_Ver_End) and CatchPlayerLoginAction,
/// which takes one of these values.
/// </summary>
public class CCommon : LSingleton<CCommon>
{
	public enum Login_Action
	{
		Start_Game,
		Check_Ver_End,
	}

	public void CatchPlayerLoginAction(Login_Action action)
	{
	}
}
