using UnityEngine;

/// <summary>
/// Direction gesture component declaring no members of its own.
/// </summary>
public class FingerDirection : MonoBehaviour
{
}
