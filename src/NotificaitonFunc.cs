/*
 * Declares a Unity component that has no members.
 */
using UnityEngine;

public class NotificaitonFunc : MonoBehaviour
{
}
