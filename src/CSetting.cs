/*
 * Applies graphics settings: SetLodLevel stores a shader LOD cap in LodVal and applies it
 * globally, and any other enum value re-applies the previous LodVal.
 */
using UnityEngine;

public class CSetting : LSingleton<CSetting>
{
	public int LodVal;
	
	public void SetQualityLevel(int level)
	{
		QualitySettings.SetQualityLevel(level);
	}
	
	public void SetLodLevel(EN_LOD lod)
	{
		switch(lod)
		{
		case EN_LOD.LOW:
			LodVal = 200;
			break;
		case EN_LOD.HIGH:
			LodVal = 250;
			break;
		}
		Shader.globalMaximumLOD = LodVal;
	}
	
	public enum EN_LOD
	{
		LOW,
		HIGH,
	}
}
