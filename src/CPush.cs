/// <summary>
/// Offers a push update call whose body does nothing when invoked.
/// </summary>
public class CPush : LSingleton<CPush>
{
	public void UpdatePush()
	{
	}
}
