/*
 * A UI singleton offering two rotate-chip move callbacks, both with empty bodies.
 */
using IFUI;

public class UIRotateDress : UISingleton<UIRotateDress>
{
	public void OnRotateChipMove()
	{
	}

	public void OnRotateChipMoveDone()
	{
	}
}
