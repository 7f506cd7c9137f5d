public class CFight : LSingleton<CFight>
{
	public static bool fightIsOver;

	private bool mPause;

	public void ReqPause(bool pause)
	{
		mPause = pause;
		LUtil.TimeSpeed(pause ? 0 : 1);
	}
}
