// Stand-in for NGUI's UICamera and layout parts: a click reaches a GameObject as UICamera sends it (OnSelect on a newly selected object, OnPress true, OnPress false, OnClick) and a drag as OnPress, OnDrag, OnPress when it is active, has an enabled collider and its UI camera is enabled; UIPanel (with its clip values), UIDrawCall.Clipping and UIAnchor.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static GameObject selectedObject;

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null)
        {
            go.SendMessage(funcName, obj);
        }
    }

    public static bool Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return false;
        }
        Collider collider = go.GetComponent<Collider>();
        UICamera camera = go.transform.root.gameObject.GetComponentInChildren<UICamera>();
        if (collider == null || !collider.enabled || camera == null || !camera.enabled)
        {
            return false;
        }
        if (selectedObject != go)
        {
            Notify(selectedObject, "OnSelect", false);
            selectedObject = go;
            Notify(go, "OnSelect", true);
        }
        Notify(go, "OnPress", true);
        Notify(go, "OnPress", false);
        Notify(go, "OnClick", null);
        return true;
    }

    public static void Drag(GameObject go, Vector2 delta)
    {
        Notify(go, "OnPress", true);
        Notify(go, "OnDrag", delta);
        Notify(go, "OnPress", false);
    }
}

public class UIPanel : MonoBehaviour
{
    public UIDrawCall.Clipping clipping;

    public Vector4 clipRange;

    public Vector2 clipSoftness;
}

public class UIDrawCall
{
    public enum Clipping
    {
        None,
        SoftClip,
    }
}

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center,
    }

    public Side side = Side.Center;
}
