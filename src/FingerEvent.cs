/// <summary>
/// Static event update hook whose body does nothing.
/// </summary>
public static class FingerEvent
{
	public static void EventUpdate()
	{
	}
}
