using UnityEngine;

/// <summary>
/// Long-press component declaring no members of its own.
/// </summary>
public class FingerLongPress : MonoBehaviour
{
}
