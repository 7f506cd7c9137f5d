/*
 * Wraps one label in an object named "Font" followed by the style name. Hurt uses its own label
 * style id while the other styles share one, and Content reads or writes the label text.
 */
using IFUI;
using UnityEngine;

public enum EFontSpriteStyle
{
    Common,
    Hurt,
    HPGood,
}

public enum EFrontSprite
{
    None,
}

public class UIFontSprite : FUIBase
{
    private FUILabel mLabel;

    public UIFontSprite(GameObject parent, string content, EFontSpriteStyle style, EFrontSprite front, float f = 0f) : base(parent, "Font" + style)
    {
        mLabel = new FUILabel(mObj, content, style == EFontSpriteStyle.Hurt ? 13102315 : 12102315);
    }

    public string Content
    {
        get { return mLabel.text; }
        set { mLabel.text = value; }
    }
}
