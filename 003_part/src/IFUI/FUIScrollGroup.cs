using System.Collections.Generic;
using UnityEngine;

namespace IFUI
{
    public class FUIScrollGroup : FUIBase
    {
        public enum STYLE
        {
            VERTICLE,
            HORIZONTAL,
        }

        private List<GameObject> mObjects = new List<GameObject>();

        public FUIScrollGroup(GameObject parent, Vector2 pos, Vector4 clipRect, Vector2 spacing, STYLE style, bool paged = false) : base(parent, "ScrollGroup")
        {
            mObj.AddComponent<UIPanel>();
            LocalPosition = pos;
        }

        public int Count
        {
            get { return mObjects.Count; }
        }

        public void AddObject(GameObject obj)
        {
            mObjects.Add(obj);
        }

        public void Clear()
        {
            foreach (GameObject obj in mObjects)
            {
                Object.Destroy(obj);
            }
            mObjects.Clear();
        }
    }
}
