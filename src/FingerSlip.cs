using UnityEngine;

/// <summary>
/// Slip component declaring no members of its own.
/// </summary>
public class FingerSlip : MonoBehaviour
{
}
