using UnityEngine;

/// <summary>
/// MonoBehaviour declaring no fields or callbacks.
/// </summary>
public class Fight : MonoBehaviour
{
}
