/*
 * A button made of up to three stacked sprites plus an optional label, all children of one
 * GameObject. Depth orders them back at 0, middle at -1, label at -2 and front at -3. Constructors
 * chain from three sprites to two to one, so the back sprite, label and collider are always
 * created first. Size changes go to the back sprite and collider together so the hit area matches
 * the visuals.
 */
using UnityEngine;

namespace IFUI
{
    public class FUIButton : FUIBase
    {
        private FUISprite mBackSprite;
        private FUISprite mMiddleSprite;
        private FUISprite mFrontSprite;
        private FUILabel mLabel;

        public FUIButton(GameObject parent, long iconId, string text, long fontStyle = -1) : base(parent, "Button")
        {
            mBackSprite = FUISprite.Create(mObj, iconId);
            // The back sprite's widget becomes the button's widget, so Pivot affects the back
            // sprite.
            mWidget = mBackSprite.mWidget;
            if (fontStyle != -1)
            {
                mLabel = new FUILabel(mObj, text, fontStyle);
                mLabel.LocalPosition = new Vector3(0f, 0f, -2f);
            }
            // The LocalScal override already reads the back sprite, so the collider matches the
            // back sprite's size.
            AddCollider();
        }

        public FUIButton(GameObject parent, long backIconId, long middleIconId, string text, long fontStyle = -1) : this(parent, backIconId, text, fontStyle)
        {
            mMiddleSprite = FUISprite.Create(mObj, middleIconId);
            mMiddleSprite.LocalPosition = new Vector3(0f, 0f, -1f);
        }

        public FUIButton(GameObject parent, long backIconId, long middleIconId, long frontIconId, string text, long fontStyle = -1) : this(parent, backIconId, middleIconId, text, fontStyle)
        {
            mFrontSprite = FUISprite.Create(mObj, frontIconId);
            mFrontSprite.LocalPosition = new Vector3(0f, 0f, -3f);
        }

        public FUISprite FrontSprite
        {
            get { return mFrontSprite; }
        }

        /// <summary>
        /// Only swaps the reference; the sprite is neither created nor reparented here.
        /// </summary>
        public void setMiddleOnlyStyle(FUISprite sprite)
        {
            mMiddleSprite = sprite;
        }

        public void setLabelOnlyStyle(FUILabel label)
        {
            mLabel = label;
        }

        public FUISprite BackSprite
        {
            get { return mBackSprite; }
        }

        public FUISprite BottomSprite
        {
            get { return mBackSprite; }
        }

        public FUISprite MiddleSprite
        {
            get { return mMiddleSprite; }
        }

        /// <summary>
        /// Returns the middle sprite when one exists and falls back to the back sprite otherwise.
        /// </summary>
        public FUISprite TopSprite
        {
            get { return mMiddleSprite ?? mBackSprite; }
        }

        public FUILabel Label
        {
            get { return mLabel; }
        }

        public string Text
        {
            set
            {
                // Buttons built with font style -1 have no label, so setting text on them does
                // nothing.
                if (mLabel != null)
                {
                    mLabel.text = value;
                }
            }
        }

        public bool Enable
        {
            // Only the collider is toggled, so a disabled button stops receiving clicks but looks
            // the same.
            set { BoxCollider.enabled = value; }
        }

        public override Vector3 LocalScal
        {
            get { return mBackSprite.LocalScal; }
            set
            {
                // Middle, front sprites and label keep their own scale; only the back sprite and
                // hit area resize.
                mBackSprite.LocalScal = value;
                BoxCollider.size = value;
            }
        }
    }
}
