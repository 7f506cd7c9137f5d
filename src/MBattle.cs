/*
 * Creates one shared material with the Particles/Additive shader on first use.
 */
using UnityEngine;

public class MBattle
{
	private static Material sMaterialHL;

	public static Material MaterialHL
	{
		get
		{
			if (sMaterialHL == null)
			{
				sMaterialHL = new Material(Shader.Find("Particles/Additive"));
			}
			return sMaterialHL;
		}
	}
}
