using UnityEngine;

/// <summary>
/// Holds only a colour value for font display.
/// </summary>
public class EFont
{
	public Color color;
}
