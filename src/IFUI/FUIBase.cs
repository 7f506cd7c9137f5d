/*
 * Base wrapper that creates a named child GameObject under a parent and exposes its transform,
 * activity, collider and event helpers. Subclasses assign mWidget to their main NGUI widget. They
 * can override LocalScal so that size refers to a child sprite or to measured text instead of the
 * raw transform scale.
 */
using UnityEngine;

namespace IFUI
{
    public class FUIBase
    {
        protected GameObject mObj;
        /// <summary>
        /// Left null by this class; the Pivot setter and subclasses that cast it depend on a
        /// subclass having assigned it.
        /// </summary>
        protected internal UIWidget mWidget;

        protected FUIBase(GameObject parent, string name)
        {
            mObj = FUITool.AddEmptyObject(parent, name);
        }

        public GameObject GameObj
        {
            get { return mObj; }
        }

        public Transform transform
        {
            get { return mObj.transform; }
        }

        public Vector3 LocalPosition
        {
            get { return transform.localPosition; }
            set { transform.localPosition = value; }
        }

        public virtual Vector3 LocalScal
        {
            get { return transform.localScale; }
            set { transform.localScale = value; }
        }

        public bool Active
        {
            get { return mObj.activeSelf; }
            set { mObj.SetActive(value); }
        }

        public UIWidget.Pivot Pivot
        {
            set { mWidget.pivot = value; }
        }

        public string Name
        {
            get { return mObj.name; }
            set { mObj.name = value; }
        }

        public BoxCollider BoxCollider
        {
            get { return mObj.GetComponent<BoxCollider>(); }
        }

        /// <summary>
        /// An existing collider is returned unchanged. A new one is sized from LocalScal at that
        /// moment, using a subclass override if present; later size changes do not follow unless
        /// that override updates the collider itself.
        /// </summary>
        public BoxCollider AddCollider()
        {
            BoxCollider collider = BoxCollider;
            if (collider == null)
            {
                collider = mObj.AddComponent<BoxCollider>();
                collider.size = LocalScal;
            }
            return collider;
        }

        /// <summary>
        /// The wrapper itself is passed as the receiving object, so handlers get this FUIBase
        /// rather than the GameObject.
        /// </summary>
        public IFOnEvent AddEvent(FEventType type, FEventHandle handler, object arg = null)
        {
            return IFOnEvent.Add(mObj, type, handler, this, arg);
        }

        public void SetVector2Pos(float x, float y)
        {
            LocalPosition = new Vector3(x, y, LocalPosition.z);
        }

        /// <summary>
        /// The style is set after UIAnimation because that call begins the UITweener on this object
        /// that GetComponent then finds.
        /// </summary>
        public void TweenScale(Vector3 to, float duration, float delay, FUITool.OnAnimationFinish onFinish, object arg, UITweener.Style style)
        {
            FUITool.UIAnimation(transform, 0, onFinish, arg);
            GetComponent<UITweener>().style = style;
        }

        public void TweenPosition(Vector3 to, float duration, float delay, FUITool.OnAnimationFinish onFinish, object arg, UITweener.Style style)
        {
            FUITool.UIAnimation(transform, 0, onFinish, arg);
            GetComponent<UITweener>().style = style;
        }

        public T GetComponent<T>() where T : Component
        {
            return mObj.GetComponent<T>();
        }

        /// <summary>
        /// A null position leaves the object in place; z is kept so depth layering is unchanged.
        /// </summary>
        protected void SetPos(FVector2 pos)
        {
            if (pos != null)
            {
                LocalPosition = new Vector3(pos.x, pos.y, LocalPosition.z);
            }
        }
    }
}
