/// <summary>
/// Static holder for one shared DownloadProcessReferences object; starts null.
/// </summary>
public static class DownloadReferencesHolder
{
	public static MainDownloadProcessBase.DownloadProcessReferences Instance;
}
