using UnityEngine;

/// <summary>
/// Single-tap component declaring no members of its own.
/// </summary>
public class FingerSingleTap : MonoBehaviour
{
}
