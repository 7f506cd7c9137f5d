/*
 * Keeps the music and voice switches in PlayerPrefs as "off" flags, 0 for on and 1 for off.
 * PlayerPrefs.GetInt returns 0 for a missing key, so both read as on until turned off.
 */
using UnityEngine;

public class CAudio : LSingleton<CAudio>
{
	public bool IsMusicOn()
	{
		return PlayerPrefs.GetInt("musicOff") == 0;
	}

	public bool IsVoiceOn()
	{
		return PlayerPrefs.GetInt("voiceOff") == 0;
	}

	public void OpenMusic(bool on)
	{
		PlayerPrefs.SetInt("musicOff", on ? 0 : 1);
	}

	public void OpenVoice(bool on)
	{
		PlayerPrefs.SetInt("voiceOff", on ? 0 : 1);
	}
}
