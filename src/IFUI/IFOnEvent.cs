/*
 * Attaches a component to a GameObject that forwards one chosen UI event to a callback with a
 * fixed sender and argument. Add picks the component type, stores the four settings and returns
 * the component. The OnClick, OnPress and OnDrag messages sent to the object then arrive, and each
 * one calls the handler only if it matches the stored type.
 */
using UnityEngine;

namespace IFUI
{
    public class IFOnEvent : MonoBehaviour
    {
        protected FEventType mType;
        protected FEventHandle mHandler;
        protected object mSender;
        protected object mArg;

        public static IFOnEvent Add(GameObject go, FEventType type, FEventHandle handler, object sender, object arg)
        {
            // OnUpdate needs a per-frame Update, so it gets the IFOnUpdate subclass. Times stays
            // at its default of 0 here, so the handler fires every frame unless the caller sets
            // Times on the returned component.
            IFOnEvent ev = type == FEventType.OnUpdate ? go.AddComponent<IFOnUpdate>() : go.AddComponent<IFOnEvent>();
            ev.mType = type;
            ev.mHandler = handler;
            ev.mSender = sender;
            ev.mArg = arg;
            return ev;
        }

        void OnClick()
        {
            if (mType == FEventType.OnClick)
            {
                // The third argument carries the event payload: null for a click, the pressed
                // state for a press, and the movement for a drag.
                mHandler(mSender, mArg, null);
            }
        }

        void OnPress(bool isPressed)
        {
            if (mType == FEventType.OnPress)
            {
                mHandler(mSender, mArg, isPressed);
            }
        }

        void OnDrag(Vector2 delta)
        {
            if (mType == FEventType.OnDrag)
            {
                mHandler(mSender, mArg, delta);
            }
        }
    }
}
