// Stand-in for the FingerGestures plugin's ScreenRaycaster: a component on the finger object; nothing is touched here, so it raycasts nothing.
using UnityEngine;

public class ScreenRaycaster : MonoBehaviour
{
}
