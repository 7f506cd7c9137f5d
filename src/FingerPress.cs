using UnityEngine;

/// <summary>
/// Press component declaring no members of its own.
/// </summary>
public class FingerPress : MonoBehaviour
{
}
