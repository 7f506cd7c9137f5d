/*
 * Parses UTF-8 text of "name,width,height" lines into a static map from name to size, and clears
 * any earlier contents on each Init.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class TextureOriginSizeDictionary
{
	public const string SaveFileNameOnly = "TextureOriginSize.txt";

	private static Dictionary<string, Vector2> sSizes = new Dictionary<string, Vector2>();

	public static void Init(byte[] data)
	{
		sSizes.Clear();
		foreach (string line in Encoding.UTF8.GetString(data).Split('\n'))
		{
			string[] cols = line.Trim().Split(',');
			// Any line that does not have exactly three comma-separated columns, blank ones
			// included, is skipped, and a duplicate name overwrites the earlier entry.
			if (cols.Length == 3)
			{
				sSizes[cols[0]] = new Vector2(int.Parse(cols[1]), int.Parse(cols[2]));
			}
		}
	}
}
