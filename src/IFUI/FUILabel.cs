/*
 * Wraps NGUI's UILabel, deriving the glyph scale from the font style number. Its LocalScal getter
 * reports the printed text size rather than the glyph scale.
 */
using UnityEngine;

namespace IFUI
{
    public class FUILabel : FUIBase
    {
        private UILabel mLabel;

        public FUILabel(GameObject parent, string text, long fontStyle, FVector2 pos = null, UIWidget.Pivot pivot = UIWidget.Pivot.Center) : base(parent, "Label")
        {
            mLabel = mObj.AddComponent<UILabel>();
            mWidget = mLabel;
            mLabel.text = text;
            mLabel.pivot = pivot;
            // Integer division keeps the hundreds and thousands digits of the font style, so 12345
            // gives 123 % 100 = 23, which becomes the glyph scale.
            float size = fontStyle / 100 % 100;
            transform.localScale = new Vector3(size, size, 1f);
            SetPos(pos);
        }

        public FUILabel(GameObject parent, string text, long fontStyle, UIWidget.Pivot pivot, FVector2 pos = null) : this(parent, text, fontStyle, pos, pivot)
        {
        }

        /// <summary>
        /// The FUISprite.Pivot overload converts None to Center through ToWidget.
        /// </summary>
        public FUILabel(GameObject parent, string text, long fontStyle, FVector2 pos, FUISprite.Pivot pivot) : this(parent, text, fontStyle, pos, FUISprite.ToWidget(pivot))
        {
        }

        public UILabel.Effect EffectStyle
        {
            set { mLabel.effectStyle = value; }
        }

        public string text
        {
            get { return mLabel.text; }
            set { mLabel.text = value; }
        }

        public override Vector3 LocalScal
        {
            get
            {
                // The getter multiplies glyph scale by relativeSize; scale 20 with relativeSize
                // (3, 1) gives (60, 20). The setter instead writes the raw glyph scale, so a value
                // read and then written back does not round-trip.
                Vector3 glyph = transform.localScale;
                Vector2 printed = mLabel.relativeSize;
                return new Vector3(glyph.x * printed.x, glyph.y * printed.y, glyph.z);
            }
            set { transform.localScale = value; }
        }

        public int MaxWidth
        {
            set { mLabel.lineWidth = value; }
        }

        public int MaxLineCount
        {
            set { mLabel.maxLineCount = value; }
        }

        public Color color
        {
            set { mLabel.color = value; }
        }
    }
}
