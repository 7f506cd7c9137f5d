/*
 * One-call factories that build sprites, buttons, panels and labels and then place them from an
 * optional FVector4. Every rect-taking factory routes through SetRect, which treats x and y as the
 * local position and width and height as the local scale. NGUI widgets here are sized by scale
 * rather than by pixel dimensions.
 */
using UnityEngine;

namespace IFUI
{
    public static class FUI
    {
        public static FUISprite SpriteWithId(GameObject parent, long iconId, UIWidget.Pivot pivot, FVector4 rect)
        {
            FUISprite sprite = FUISprite.Create(parent, iconId, null, pivot);
            SetRect(sprite, rect);
            return sprite;
        }

        /// <summary>
        /// The FUISprite.Pivot overload maps None to Center through ToWidget and then reuses the
        /// main overload.
        /// </summary>
        public static FUISprite SpriteWithId(GameObject parent, long iconId, FUISprite.Pivot pivot, FVector4 rect)
        {
            return SpriteWithId(parent, iconId, FUISprite.ToWidget(pivot), rect);
        }

        public static FUIButton TwoSpriteButtonWidthId(GameObject parent, long backIconId, long iconId, FVector4 rect)
        {
            // A font style of -1 means the button gets no label, even though text is passed.
            FUIButton button = new FUIButton(parent, backIconId, iconId, "", -1);
            SetRect(button, rect);
            return button;
        }

        public static FUIButton LabelButton(GameObject parent, string text, long fontStyle, FVector2 pos)
        {
            // Icon 0 is used as a placeholder and the back sprite is then hidden, so only the
            // label shows; the collider was still sized from that back sprite.
            FUIButton button = new FUIButton(parent, 0, text, fontStyle);
            button.BackSprite.Active = false;
            button.SetVector2Pos(pos.x, pos.y);
            return button;
        }

        public static FUIPanel NoSpritePanel(GameObject parent, string name, FVector4 rect)
        {
            FUIPanel panel = new FUIPanel(parent, name);
            SetRect(panel, rect);
            return panel;
        }

        public static FUILabel Label(GameObject parent, string text, long fontStyle, UIWidget.Pivot pivot, FVector2 pos = null)
        {
            return new FUILabel(parent, text, fontStyle, pos, pivot);
        }

        public static FUIButton OneSpriteButtonWidthId(GameObject parent, long iconId, FVector4 rect)
        {
            FUIButton button = new FUIButton(parent, iconId, "", -1);
            SetRect(button, rect);
            return button;
        }

        public static FUIPanel SpritePanelWidthId(GameObject parent, long iconId)
        {
            return new FUIPanel(parent, "Panel", iconId);
        }

        /// <summary>
        /// A null rect leaves the widget where it was created. A zero width or height keeps the
        /// current scale, so (10, 20, 0, 50) only moves the widget. z is preserved so the layer
        /// depth set by the constructor survives.
        /// </summary>
        private static void SetRect(FUIBase widget, FVector4 rect)
        {
            if (rect == null)
            {
                return;
            }
            if (rect.width != 0f && rect.height != 0f)
            {
                widget.LocalScal = new Vector3(rect.width, rect.height, 1f);
            }
            widget.LocalPosition = new Vector3(rect.x, rect.y, widget.LocalPosition.z);
        }
    }
}
