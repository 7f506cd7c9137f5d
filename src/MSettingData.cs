/*
 * Applies the saved graphics quality, falling back to level 2 when none is saved.
 */
using UnityEngine;

public class MSettingData : LSingleton<MSettingData>
{
	public void init()
	{
		LSingleton<CSetting>.Instance.SetQualityLevel(PlayerPrefs.HasKey("graphics") ? PlayerPrefs.GetInt("graphics") : 2);
	}
}
