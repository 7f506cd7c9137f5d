/*
 * Describes an actor's look as a scale plus five part ids. Parts builds a new array on each read.
 * Update copies only part ids and leaves scale unchanged.
 */
using System.Collections.Generic;

public class EAvatar
{
	public static Dictionary<string, int> EmissionLMShaderName = new Dictionary<string, int>();

	public class Part
	{
		public int id;
	}

	public float scale = 1f;
	public Part Head = new Part();
	public Part Body = new Part();
	public Part RWeapon = new Part();
	public Part LWeapon = new Part();
	public Part Pendant = new Part();

	public Part[] Parts
	{
		get { return new Part[] { Head, Body, RWeapon, LWeapon, Pendant }; }
	}

	public void Update(EAvatar src)
	{
		Head.id = src.Head.id;
		Body.id = src.Body.id;
		RWeapon.id = src.RWeapon.id;
		LWeapon.id = src.LWeapon.id;
		Pendant.id = src.Pendant.id;
	}
}
