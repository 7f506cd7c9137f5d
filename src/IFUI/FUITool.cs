/*
 * Shared helpers for the UI layer. On first access, the UICamera or PanelBase property builds a
 * root hierarchy: a UI Root object, a Camera child with UICamera, and a PanelBase child with
 * UIPanel. All windows are later parented under PanelBase. Screen-space layout uses a fixed
 * virtual height of 720, with the width following the aspect ratio. Anchors, tweens and event
 * hookup are also provided here.
 */
using UnityEngine;

namespace IFUI
{
    public static class FUITool
    {
        public delegate void OnAnimationFinish(UITweener tween, object arg);

        public delegate void OnFingerUpdate();

        public static OnFingerUpdate onFingerUpdate;

        /// <summary>
        /// Virtual screen height; the width is derived from it in GetScreenScal.
        /// </summary>
        private const float ScreenHeight = 720f;
        /// <summary>
        /// Duration in seconds of every tween started by UIAnimation.
        /// </summary>
        private const float AnimationTime = 0.2f;

        private static GameObject sPanelBase;
        private static UICamera sCamera;

        public static UICamera UICamera
        {
            get
            {
                CheckRoot();
                return sCamera;
            }
        }

        public static GameObject PanelBase
        {
            get
            {
                CheckRoot();
                return sPanelBase;
            }
        }

        private static void CheckRoot()
        {
            // Only PanelBase is checked; a destroyed PanelBase compares equal to null in Unity, so
            // the hierarchy is built again.
            if (sPanelBase != null)
            {
                return;
            }
            GameObject camera = AddEmptyObject(new GameObject("UI Root"), "Camera");
            sCamera = camera.AddComponent<UICamera>();
            sPanelBase = AddEmptyObject(camera, "PanelBase");
            sPanelBase.AddComponent<UIPanel>();
        }

        public static GameObject AddEmptyObject(GameObject parent, string name)
        {
            // A null parent leaves the object at the scene root. Otherwise it is reparented while
            // keeping its world position, so callers set localPosition afterwards.
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                go.transform.parent = parent.transform;
            }
            return go;
        }

        public static Vector3 GetObjScal(GameObject go)
        {
            Vector3 scale = go.transform.localScale;
            UILabel label = go.GetComponent<UILabel>();
            // Labels report their printed size, scale times relativeSize, matching FUILabel's
            // LocalScal getter.
            return label == null ? scale : new Vector3(scale.x * label.relativeSize.x, scale.y * label.relativeSize.y, scale.z);
        }

        public static UIPanel GetAPanel(GameObject parent, string name)
        {
            return AddEmptyObject(parent, name).AddComponent<UIPanel>();
        }

        public static Vector3 GetScreenScal()
        {
            // Keeps the height at 720 and scales the width by aspect, so 1920x1080 gives a width
            // of 1280.
            return new Vector3(ScreenHeight * Screen.width / Screen.height, ScreenHeight, 1f);
        }

        public static Vector3 GetAnchorPos(UIAnchor.Side side, Vector3 screenScal)
        {
            // Half extents place anchors on the screen's edges around the origin; Center and any
            // other side return zero.
            float x = screenScal.x / 2f;
            float y = screenScal.y / 2f;
            switch (side)
            {
            case UIAnchor.Side.BottomLeft:
                return new Vector3(-x, -y, 0f);
            case UIAnchor.Side.Left:
                return new Vector3(-x, 0f, 0f);
            case UIAnchor.Side.TopLeft:
                return new Vector3(-x, y, 0f);
            case UIAnchor.Side.Top:
                return new Vector3(0f, y, 0f);
            case UIAnchor.Side.TopRight:
                return new Vector3(x, y, 0f);
            case UIAnchor.Side.Right:
                return new Vector3(x, 0f, 0f);
            case UIAnchor.Side.BottomRight:
                return new Vector3(x, -y, 0f);
            case UIAnchor.Side.Bottom:
                return new Vector3(0f, -y, 0f);
            }
            return Vector3.zero;
        }

        public static void UIAnimation(Transform target, long clip, OnAnimationFinish onFinish = null, object arg = null)
        {
            // The tween always runs for AnimationTime seconds.
            UITweener tween = UITweener.Begin<UITweener>(target.gameObject, AnimationTime);
            if (onFinish != null)
            {
                // The closure captures arg, so the finish callback receives the value given here.
                tween.onFinished = delegate(UITweener t) { onFinish(t, arg); };
            }
        }

        public static void AddEvent(GameObject go, FEventType type, FEventHandle handler)
        {
            // The GameObject itself is the receiving object, unlike FUIBase.AddEvent, which passes
            // the wrapper.
            IFOnEvent.Add(go, type, handler, go, null);
        }
    }
}
