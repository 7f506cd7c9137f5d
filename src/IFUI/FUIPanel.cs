using System.Collections.Generic;
using UnityEngine;

namespace IFUI
{
    /// <summary>
    /// A container that either shows a background sprite or owns its own UIPanel. Its size is
    /// stored in mSize instead of the transform scale, so children are not stretched. Anchor
    /// children sit at the nine pivot points of that size and move whenever the size changes.
    /// </summary>
    public class FUIPanel : FUIBase
    {
        private FUISprite mBackSprite;
        /// <summary>
        /// Stays one until LocalScal is set, so anchors created before that sit within half a unit
        /// of the centre.
        /// </summary>
        private Vector3 mSize = Vector3.one;
        private Dictionary<UIWidget.Pivot, GameObject> mAnchors = new Dictionary<UIWidget.Pivot, GameObject>();

        public FUIPanel(GameObject parent, string name, long bgIconId) : base(parent, name)
        {
            mBackSprite = FUISprite.Create(mObj, bgIconId);
            mWidget = mBackSprite.mWidget;
        }

        public FUIPanel(GameObject parent, string name) : base(parent, name)
        {
            // Panels without a background leave mWidget null.
            mObj.AddComponent<UIPanel>();
        }

        public override Vector3 LocalScal
        {
            get { return mSize; }
            set
            {
                // Resizes the background and collider if present, then moves every existing anchor
                // to the new edges.
                mSize = value;
                if (mBackSprite != null)
                {
                    mBackSprite.LocalScal = value;
                }
                if (BoxCollider != null)
                {
                    BoxCollider.size = value;
                }
                foreach (KeyValuePair<UIWidget.Pivot, GameObject> anchor in mAnchors)
                {
                    PlaceAnchor(anchor.Key, anchor.Value);
                }
            }
        }

        public GameObject GetAnchor(UIWidget.Pivot pivot)
        {
            GameObject anchor;
            if (!mAnchors.TryGetValue(pivot, out anchor))
            {
                anchor = FUITool.AddEmptyObject(mObj, pivot.ToString());
                mAnchors[pivot] = anchor;
                PlaceAnchor(pivot, anchor);
            }
            return anchor;
        }

        private void PlaceAnchor(UIWidget.Pivot pivot, GameObject anchor)
        {
            // Relies on NGUI's pivot order, TopLeft 0 through BottomRight 8, in rows of three.
            // BottomRight is column 2 and row 2, so with size (200, 100) it lands at (100, -50).
            int column = (int)pivot % 3;
            int row = (int)pivot / 3;
            anchor.transform.localPosition = new Vector3((column - 1) * mSize.x / 2f, (1 - row) * mSize.y / 2f, 0f);
        }
    }
}
