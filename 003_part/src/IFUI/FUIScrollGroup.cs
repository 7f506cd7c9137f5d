using System.Collections.Generic;
using UnityEngine;

namespace IFUI
{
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
        private float mPageWidth;
        private int mPage;

        public FUIScrollGroup(GameObject parent, Vector2 pos, Vector4 clipRect, Vector2 spacing, STYLE style, bool paged = false) : base(parent, "ScrollGroup")
        {
            mObj.AddComponent<UIPanel>();
            LocalPosition = pos;
            mPageWidth = paged && style == STYLE.HORIZONTAL ? clipRect.z : 0f;
        }

        public int Count
        {
            get { return mObjects.Count; }
        }

        public void AddObject(GameObject obj)
        {
            mObjects.Add(obj);
            Show(obj);
        }

        public void Clear()
        {
            foreach (GameObject obj in mObjects)
            {
                Object.Destroy(obj);
            }
            mObjects.Clear();
            mPage = 0;
        }

        public void ContainButton(FUIButton button, Direction direction)
        {
            button.AddEvent(FEventType.OnClick, OnPage, direction == Direction.Right ? 1 : -1);
        }

        private void OnPage(object sender, object step, object backArg)
        {
            int page = mPage + (int)step;
            if (mPageWidth == 0f || !mObjects.Exists(obj => PageOf(obj) == page))
            {
                return;
            }
            mPage = page;
            mObjects.ForEach(Show);
        }

        private int PageOf(GameObject obj)
        {
            return (int)System.Math.Floor(obj.transform.localPosition.x / mPageWidth);
        }

        private void Show(GameObject obj)
        {
            if (mPageWidth > 0f)
            {
                obj.SetActive(PageOf(obj) == mPage);
            }
        }
    }
}
