/*
 * Returns a new EFont each call; one id gives red, every other id white.
 */
using UnityEngine;

public class MFont : LSingleton<MFont>
{
	public EFont GetFont(long id)
	{
		EFont font = new EFont();
		font.color = id == 10111310 ? new Color(1f, 0f, 0f) : Color.white;
		return font;
	}
}
