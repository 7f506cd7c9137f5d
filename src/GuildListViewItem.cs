/*
 * A clickable row in a guild list: it remembers an item and data string pair, draws a full-size
 * background sprite under the given parent, and hands the pair to the select callback when the row
 * is clicked. Columns are laid out left to right, with mLeft holding each column's left edge as a
 * running sum. SetRow and SetWidget must therefore be called in column order starting at 0,
 * because each call reads the edge that the previous column wrote.
 */
using IFUI;
using UnityEngine;

public class GuildListViewItem
{
    private string mItem;
    private string mData;
    private GameObject mRoot;
    private Vector2 mSize;
    /// <summary>
    /// Has columns + 1 entries, where entry c is the left x of column c and entry c + 1 is its
    /// right x; for example, widths 100 and 50 give 0, 100, 150.
    /// </summary>
    private int[] mLeft;
    private System.Action<string, string> mOnSelect;

    public GuildListViewItem(string item, string data)
    {
        mItem = item;
        mData = data;
    }

    public void CreateUI(GameObject parent, int columns, Vector2 size, System.Action<string, string> onSelect, bool altBg, bool clickable)
    {
        mRoot = parent;
        mSize = size;
        mLeft = new int[columns + 1];
        mOnSelect = onSelect;
        // altBg selects which of two background sprites to use, so neighbouring rows can
        // alternate; the pivot is top-left, so the row spans x 0..size.x and y 0..-size.y.
        FUISprite bg = FUI.SpriteWithId(parent, altBg ? 5013 : 5012, UIWidget.Pivot.TopLeft, new FVector4(0f, 0f, size.x, size.y));
        if (clickable)
        {
            // Only clickable rows get a collider and click handler; the drag component passes
            // drags on the row through to the scrolling panel that holds it.
            bg.AddCollider();
            bg.AddEvent(FEventType.OnClick, OnClick);
            bg.GameObj.AddComponent<UIDragPanelContents>();
        }
    }

    private void OnClick(object obj, object arg, object isPress)
    {
        // The event arguments are ignored; the callback always receives the pair stored by the
        // constructor.
        mOnSelect(mItem, mData);
    }

    public void SetRow(int col, int width, string text, bool center, bool highlight)
    {
        // col must be below the columns count given to CreateUI, and mLeft[col] must already be
        // filled by the earlier column.
        mLeft[col + 1] = mLeft[col] + width;
        FUILabel label = new FUILabel(mRoot, text, highlight ? 10131810 : 10111810, center ? UIWidget.Pivot.Center : UIWidget.Pivot.Left);
        // A centred cell sits at its column's midpoint, so left 100 and width 50 give x 125; y is
        // half the row height below the top-left origin, so the text is vertically centred; z -1
        // draws it in front of the background.
        label.LocalPosition = new Vector3(center ? mLeft[col] + width / 2f : mLeft[col], -mSize.y / 2f, -1f);
    }

    public void SetWidget(int col, int width, FUIBase widget, Vector3 pos, bool intoRow)
    {
        // Only the column edges advance; pos is used as given and is not offset by the column's
        // left edge.
        mLeft[col + 1] = mLeft[col] + width;
        if (intoRow)
        {
            // Reparenting keeps the widget's world position, and the next line then overrides its
            // local position.
            widget.transform.parent = mRoot.transform;
        }
        widget.LocalPosition = pos;
    }
}
