using IFUI;
using UnityEngine;

public enum EFontSpriteStyle
{
    Hurt,
    HPGood,
}

public enum EFrontSprite
{
    None,
}

public class UIFontSprite : FUIBase
{
    private UILabel mLabel;

    public UIFontSprite(GameObject parent, string content, EFontSpriteStyle style, EFrontSprite front, float f) : base(parent, "FontSprite")
    {
        mLabel = mObj.AddComponent<UILabel>();
        mWidget = mLabel;
        mLabel.text = content;
    }

    public string Content
    {
        get { return mLabel.text; }
        set { mLabel.text = value; }
    }
}
