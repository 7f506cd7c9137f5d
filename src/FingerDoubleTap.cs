using UnityEngine;

/// <summary>
/// Double-tap component declaring no members of its own.
/// </summary>
public class FingerDoubleTap : MonoBehaviour
{
}
