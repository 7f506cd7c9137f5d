/*
 * MonoBehaviour whose InitShader coroutine looks up every shader name keyed in
 * EAvatar.EmissionLMShaderName, one lookup per frame. Init has an empty body.
 */
using System.Collections;
using UnityEngine;

public class AssetLoader : MonoBehaviour
{
	public void Init()
	{
	}

	public IEnumerator InitShader()
	{
		foreach (string name in EAvatar.EmissionLMShaderName.Keys)
		{
			Shader.Find(name);
			yield return null;
		}
	}
}
