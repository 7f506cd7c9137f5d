// Stand-in for NGUI's draggable panel: UIDragPanelContents passes a widget's press and drag to the UIDraggablePanel above it; on release the panel springs back at once and reports onDragFinished.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    public delegate void OnDragFinished();

    public OnDragFinished onDragFinished;

    public Vector3 currentMomentum = Vector3.zero;

    public void Press(bool pressed)
    {
        if (pressed)
        {
            currentMomentum = Vector3.zero;
        }
        else if (onDragFinished != null)
        {
            onDragFinished();
        }
    }

    public void Drag(Vector2 delta)
    {
        currentMomentum = currentMomentum + delta;
    }
}

public class UIDragPanelContents : MonoBehaviour
{
    public UIDraggablePanel draggablePanel;

    void OnPress(bool pressed)
    {
        for (Transform t = transform; draggablePanel == null && t != null; t = t.parent)
        {
            draggablePanel = t.gameObject.GetComponent<UIDraggablePanel>();
        }
        if (draggablePanel != null)
        {
            draggablePanel.Press(pressed);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (draggablePanel != null)
        {
            draggablePanel.Drag(delta);
        }
    }
}
