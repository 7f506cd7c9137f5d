/// <summary>
/// Static download flag; it is false until something sets it.
/// </summary>
public static class GlobalStates
{
	public static bool IsDownloaded;
}
