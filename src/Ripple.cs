/*
 * Holds inspector-set shader, bump texture, point and strength values, with no logic.
 */
using UnityEngine;

public class Ripple : MonoBehaviour
{
	public Shader shader;
	public Texture bump;
	public Vector2 point;
	public float range;
	public float shade;
}
