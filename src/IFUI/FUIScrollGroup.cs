/*
 * A clipped, draggable list of child objects tracked in mObjects. In paged horizontal mode, each
 * child's x position decides its page and only the current page's children stay active; page
 * buttons move one page at a time. When a drag ends, listeners receive the drag direction and
 * strength.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IFUI
{
    /// <summary>
    /// Page direction for ContainButton: Right steps +1 and Left steps -1.
    /// </summary>
    public enum Direction
    {
        Left,
        Right,
    }

    public class FUIScrollGroup : FUIBase
    {
        public enum STYLE
        {
            VERTICLE,
            HORIZONTAL,
        }

        private List<GameObject> mObjects = new List<GameObject>();
        private UIDraggablePanel mDrag;
        private Vector2 mPos;
        private Vector4 mClipRect;

        /// <summary>
        /// Receives a unit direction and the momentum magnitude when a drag ends.
        /// </summary>
        public System.Action<Vector3, float> OnDragDirection;
        public System.Action OnSpringEnd;
        /// <summary>
        /// Zero means paging is off; otherwise it is the clip width, and every item whose x falls
        /// in one width-sized span shares a page.
        /// </summary>
        private float mPageWidth;
        private int mPage;

        public FUIScrollGroup(GameObject parent, Vector2 pos, Vector4 clipRect, Vector2 spacing, STYLE style, bool paged = false) : base(parent, "ScrollGroup")
        {
            mObj.AddComponent<UIPanel>();
            mDrag = mObj.AddComponent<UIDraggablePanel>();
            mDrag.onDragFinished = OnDragFinished;
            LocalPosition = pos;
            // Home position, restored by Clear and used as the base offset by MoveToButtom.
            mPos = pos;
            // z is used as the visible width for paging and w as the visible height in
            // MoveToButtom.
            mClipRect = clipRect;
            // Paging is on only for horizontal groups created with paged set.
            mPageWidth = paged && style == STYLE.HORIZONTAL ? clipRect.z : 0f;
        }

        private void OnDragFinished()
        {
            Vector3 momentum = mDrag.currentMomentum;
            // Only the x and y momentum count toward the magnitude.
            float power = (float)System.Math.Sqrt(momentum.x * momentum.x + momentum.y * momentum.y);
            if (OnDragDirection != null)
            {
                // A zero momentum is passed through as is, which avoids dividing by zero.
                OnDragDirection(power > 0f ? momentum / power : momentum, power);
            }
            if (OnSpringEnd != null)
            {
                OnSpringEnd();
            }
        }

        /// <summary>
        /// Item spacing is the y gap between the last two items, and the group moves up by spacing
        /// - lastY - clipHeight, clamped at 0. Items at y 0, -50 and -100 with a 120 clip height
        /// move it up by 50 + 100 - 120 = 30. A single item gives a spacing of 0.
        /// </summary>
        public void MoveToButtom()
        {
            int n = mObjects.Count;
            if (n == 0)
            {
                return;
            }
            float last = mObjects[n - 1].transform.localPosition.y;
            float pitch = n > 1 ? mObjects[n - 2].transform.localPosition.y - last : 0f;
            float over = System.Math.Max(0f, pitch - last - mClipRect.w);
            LocalPosition = new Vector3(mPos.x, mPos.y + over, LocalPosition.z);
        }

        public int Count
        {
            get { return mObjects.Count; }
        }

        public void AddObject(GameObject obj)
        {
            // The object is only tracked, not reparented; in paged mode it is hidden at once if it
            // belongs to another page.
            mObjects.Add(obj);
            Show(obj);
        }

        public void Clear()
        {
            foreach (GameObject obj in mObjects)
            {
                // Object.Destroy takes effect at the end of the frame, but the list is emptied
                // straight away.
                Object.Destroy(obj);
            }
            mObjects.Clear();
            LocalPosition = new Vector3(mPos.x, mPos.y, LocalPosition.z);
            mPage = 0;
        }

        public void ContainButton(FUIButton button, Direction direction)
        {
            // The step, +1 or -1, is passed as the event argument that OnPage reads.
            button.AddEvent(FEventType.OnClick, OnPage, direction == Direction.Right ? 1 : -1);
        }

        private void OnPage(object sender, object step, object backArg)
        {
            int page = mPage + (int)step;
            // Checking the width first avoids dividing by zero in PageOf. Moves that would land on
            // a page with no items are ignored, so paging stops at both ends.
            if (mPageWidth == 0f || !mObjects.Exists(obj => PageOf(obj) == page))
            {
                return;
            }
            mPage = page;
            mObjects.ForEach(Show);
        }

        private int PageOf(GameObject obj)
        {
            // With a width of 400, x 850 is page 2 and x -10 is page -1.
            return (int)System.Math.Floor(obj.transform.localPosition.x / mPageWidth);
        }

        private void Show(GameObject obj)
        {
            // With paging off, visibility is never changed.
            if (mPageWidth > 0f)
            {
                obj.SetActive(PageOf(obj) == mPage);
            }
        }
    }
}
