/// <summary>
/// Holds a static InitHashs method, which does nothing when called.
/// </summary>
public class UMecAnimCtrl
{
	public static void InitHashs()
	{
	}
}
