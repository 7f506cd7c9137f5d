// Stand-in for NGUI's widgets: UIWidget, UISprite, UITexture and UILabel hold what is set on them; UILabel measures its printed size.
using System.Text.RegularExpressions;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
        CenterRight = Right,
        BotRight = BottomRight,
    }

    public Pivot pivot = Pivot.Center;

    public Color color = Color.white;
}

public class UISprite : UIWidget
{
    public enum Type
    {
        Simple,
        Filled,
    }

    public enum FillDirection
    {
        Horizontal,
        Vertical,
        Horizontally = Horizontal,
    }

    public string spriteName;

    public Type type;

    public FillDirection fillDirection;

    public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
    }

    public string text = "";

    public bool password;

    public int lineWidth;

    public int maxLineCount;

    public Effect effectStyle;

    public Vector2 relativeSize
    {
        get
        {
            string shown = Regex.Replace(text ?? "", @"\[([0-9a-fA-F]+|-)\]", "");
            if (password)
            {
                shown = new string('*', shown.Length);
            }
            float maxWidth = lineWidth > 0 ? lineWidth / transform.localScale.x : float.MaxValue;
            float width = 0f;
            float line = 0f;
            int lines = 1;
            foreach (char ch in shown)
            {
                // Each ASCII character counts half a unit and any other character one unit in this
                // stub, unlike NGUI, which measures with the font's glyph widths.
                float w = ch < 128 ? 0.5f : 1f;
                if (ch == '\n' || (line > 0f && line + w > maxWidth))
                {
                    lines++;
                    line = 0f;
                    if (ch == '\n')
                    {
                        continue;
                    }
                }
                line += w;
                width = System.Math.Max(width, line);
            }
            if (maxLineCount > 0 && lines > maxLineCount)
            {
                lines = maxLineCount;
            }
            return new Vector2(width, lines);
        }
    }
}
