using UnityEngine;

/// <summary>
/// Pinch component declaring no members of its own.
/// </summary>
public class FingerPinch : MonoBehaviour
{
}
