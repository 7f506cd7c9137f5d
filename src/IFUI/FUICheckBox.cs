/*
 * A checkbox built from a back sprite, a check sprite at z -1 and an optional label at -2. NGUI's
 * UICheckbox then shows or hides the check sprite as the box toggles.
 */
using UnityEngine;

namespace IFUI
{
    public class FUICheckBox : FUIBase
    {
        private UICheckbox mCheckBox;

        public FUICheckBox(GameObject parent, long backIconId, long checkIconId, string text, long fontStyle, int n) : base(parent, "CheckBox")
        {
            FUISprite back = FUISprite.Create(mObj, backIconId);
            mWidget = back.mWidget;
            FUISprite check = FUISprite.Create(mObj, checkIconId);
            check.LocalPosition = new Vector3(0f, 0f, -1f);
            // Starts hidden; UICheckbox controls its visibility from here on.
            check.Active = false;
            if (fontStyle != -1)
            {
                new FUILabel(mObj, text, fontStyle).LocalPosition = new Vector3(0f, 0f, -2f);
            }
            // The collider is resized explicitly to the back sprite, because the base LocalScal is
            // this object's own unit scale.
            AddCollider().size = back.LocalScal;
            mCheckBox = mObj.AddComponent<UICheckbox>();
            // The cast holds because the icon-based Create always adds a UISprite.
            mCheckBox.checkSprite = (UISprite)check.mWidget;
        }

        public UICheckbox CheckBoxCom
        {
            get { return mCheckBox; }
        }
    }
}
