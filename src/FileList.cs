/*
 * Loads a resource's bytes, trying the persistent data path first and falling back to streaming
 * assets. When neither location has the file, it logs an error, leaves data null and returns
 * false.
 */
using System.IO;
using UnityEngine;

public static class FileList
{
	public static bool QueryResourceAndReportError(string path, out byte[] data)
	{
		data = null;
		string file = Path.Combine(AppConf.PersistentDataPath, path);
		if (!File.Exists(file))
		{
			file = Path.Combine(Application.streamingAssetsPath, path);
		}
		if (!File.Exists(file))
		{
			LUtil.LogError("resource not found: " + path);
			return false;
		}
		data = File.ReadAllBytes(file);
		return true;
	}
}
