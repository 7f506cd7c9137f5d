/*
 * Wraps either an atlas sprite named by an icon id or a raw texture. The constructor is private,
 * so the Create overloads are the only way to build one, and they assign mWidget first. The Type,
 * FillDirection, FillAmount and IconId setters cast mWidget to UISprite, so they only work on
 * icon-based instances.
 */
using UnityEngine;

namespace IFUI
{
    public class FUISprite : FUIBase
    {
        /// <summary>
        /// A subset of NGUI pivots that share their numeric values, plus None, which ToWidget turns
        /// into Center.
        /// </summary>
        public enum Pivot
        {
            None = -1,
            Top = UIWidget.Pivot.Top,
            Left = UIWidget.Pivot.Left,
        }

        private long mIconId;

        public static UIWidget.Pivot ToWidget(Pivot pivot)
        {
            // The direct cast works because Top and Left reuse UIWidget.Pivot's numbers.
            return pivot == Pivot.None ? UIWidget.Pivot.Center : (UIWidget.Pivot)pivot;
        }

        private FUISprite(GameObject parent) : base(parent, "Sprite")
        {
        }

        public static FUISprite Create(GameObject parent, long iconId, FVector2 pos = null, UIWidget.Pivot pivot = UIWidget.Pivot.Center)
        {
            FUISprite sprite = new FUISprite(parent);
            sprite.mWidget = sprite.mObj.AddComponent<UISprite>();
            sprite.mWidget.pivot = pivot;
            sprite.IconId = iconId;
            // A null position leaves the sprite at the parent's origin.
            sprite.SetPos(pos);
            return sprite;
        }

        public static FUISprite Create(GameObject parent, long iconId, UIWidget.Pivot pivot, FVector2 pos)
        {
            return Create(parent, iconId, pos, pivot);
        }

        public static FUISprite Create(GameObject parent, long iconId, FVector2 pos, Pivot pivot)
        {
            return Create(parent, iconId, pos, ToWidget(pivot));
        }

        public static FUISprite Create(GameObject parent, Texture tex, Pivot pivot, FVector2 pos)
        {
            FUISprite sprite = Create(parent, tex, ToWidget(pivot));
            // The position is applied after the texture sizing, so sizing does not move the
            // sprite.
            sprite.SetPos(pos);
            return sprite;
        }

        public static FUISprite Create(GameObject parent, Texture tex, UIWidget.Pivot pivot = UIWidget.Pivot.Center)
        {
            FUISprite sprite = new FUISprite(parent);
            UITexture texture = sprite.mObj.AddComponent<UITexture>();
            texture.mainTexture = tex;
            texture.pivot = pivot;
            sprite.mWidget = texture;
            // Sized to the texture's pixels, so a 64x32 texture gives scale (64, 32, 1); a null
            // texture keeps unit scale. IconId stays 0 for these.
            if (tex != null)
            {
                sprite.LocalScal = new Vector3(tex.width, tex.height, 1f);
            }
            return sprite;
        }

        public long IconId
        {
            get { return mIconId; }
            set
            {
                // The atlas sprite name is the decimal text of the id, so id 42 looks up "42".
                mIconId = value;
                ((UISprite)mWidget).spriteName = value.ToString();
            }
        }

        public UISprite.Type Type
        {
            set { ((UISprite)mWidget).type = value; }
        }

        public UISprite.FillDirection FillDirection
        {
            set { ((UISprite)mWidget).fillDirection = value; }
        }

        public float FillAmount
        {
            set { ((UISprite)mWidget).fillAmount = value; }
        }

        public float Alpha
        {
            set
            {
                // Only alpha changes; the existing RGB is kept.
                Color color = mWidget.color;
                color.a = value;
                mWidget.color = color;
            }
        }

        public void Destroy()
        {
            // Unity destroys the object at the end of the frame; the wrapper still refers to it
            // afterwards.
            Object.Destroy(mObj);
        }

        public Color Color
        {
            set { mWidget.color = value; }
        }

        public GameObject Parent
        {
            set { transform.parent = value.transform; }
        }
    }
}
