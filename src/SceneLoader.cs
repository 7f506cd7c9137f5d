/*
 * Component whose custom quit hook does nothing when called.
 */
using UnityEngine;

public class SceneLoader : MonoBehaviour
{
	public void OnApplicationQuitCustom()
	{
	}
}
