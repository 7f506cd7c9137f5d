/*
 * Singleton whose Init coroutine ends at once without yielding any value.
 */
using System.Collections;

public class SceneAssetsManager : LSingleton<SceneAssetsManager>
{
	public IEnumerator Init()
	{
		yield break;
	}
}
