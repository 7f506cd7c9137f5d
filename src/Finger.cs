/*
 * Exposes the most recently awakened Finger as Instance. SetActive toggles the component's enabled
 * flag.
 */
using UnityEngine;

public class Finger : MonoBehaviour
{
	public static Finger Instance { get; private set; }

	void Awake()
	{
		Instance = this;
	}

	public void SetActive(bool active)
	{
		enabled = active;
	}
}
