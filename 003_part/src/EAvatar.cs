using System.Collections.Generic;

public class EAvatar
{
	public static Dictionary<string, int> EmissionLMShaderName = new Dictionary<string, int>();
}
