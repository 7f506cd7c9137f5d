/*
 * Declares when a download check runs, plus an empty base component.
 */
using UnityEngine;

public enum DownloadType
{
	OnGameStart,
	OnGameLogin,
}

public class MainDownloadProcessBase : MonoBehaviour
{
	public class DownloadProcessReferences
	{
	}
}
