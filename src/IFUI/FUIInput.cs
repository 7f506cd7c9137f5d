/*
 * A text input made of a left-pivot label driven by NGUI's UIInput, with a collider for focus
 * clicks. The second constructor adds a background sprite and resizes the hit area to it.
 */
using UnityEngine;

namespace IFUI
{
    public class FUIInput : FUIBase
    {
        private UIInput mInput;
        private FUILabel mLabel;
        private FUISprite mSprite;

        public FUIInput(GameObject parent, long fontStyle, Vector3 size, string hintText) : base(parent, "Input")
        {
            mLabel = new FUILabel(mObj, "", fontStyle, UIWidget.Pivot.Left);
            // The left edge of the text sits at -size.x/2, so it starts at the left side of a box
            // centred on the origin; width 200 puts it at -100.
            mLabel.LocalPosition = new Vector3(-size.x / 2f, 0f, -1f);
            // Text wraps at the box width.
            mLabel.MaxWidth = (int)size.x;
            mWidget = mLabel.mWidget;
            AddCollider().size = size;
            mInput = mObj.AddComponent<UIInput>();
            // The cast is valid because mWidget was just set to the label's UILabel.
            mInput.label = (UILabel)mWidget;
            mInput.defaultText = hintText;
            mInput.text = "";
        }

        /// <summary>
        /// Chained with a zero size, so the label sits at x 0 with no wrap width; the collider is
        /// then resized to the background sprite.
        /// </summary>
        public FUIInput(GameObject parent, long bgIconId, long fontStyle, string hintText) : this(parent, fontStyle, Vector3.zero, hintText)
        {
            mSprite = FUISprite.Create(mObj, bgIconId);
            BoxCollider.size = mSprite.LocalScal;
        }

        public string text
        {
            get { return mInput.text; }
            set { mInput.text = value; }
        }

        public UIInput InputComponent
        {
            get { return mInput; }
        }

        public FUILabel Label
        {
            get { return mLabel; }
        }

        public FUISprite Sprite
        {
            get { return mSprite; }
        }
    }
}
