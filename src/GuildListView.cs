/*
 * Builds and drives the guild list panel: three tab buttons, a vertical scroll group and a
 * selection highlight sprite. A tab click only reports its page through the constructor's
 * callback. Tab art changes and list clearing happen in SelectPage, not in the click handler.
 * CreateUI must run before the other methods, because they use the tabs, scroll group and
 * highlight it creates.
 */
using IFUI;
using UnityEngine;

/// <summary>
/// MANAGE_PAGE_NULL is -1, so the real pages are 0 to 2 and match the tab indices in GuildListView.
/// </summary>
public enum GUILD_MAMAGE_PAGE
{
    MANAGE_PAGE_NULL = -1,
    MANAGE_PAGE_MEMBER,
    MANAGE_PAGE_REQUEST,
    MANAGE_PAGE_WORLD_GUILD,
}

public class GuildListView
{
    private GameObject mParent;
    private System.Action<GUILD_MAMAGE_PAGE> mOnSelectPage;
    private FUIButton[] mTabs = new FUIButton[3];
    private FUIScrollGroup mScrollGroup;
    private FUISprite mSelect;
    /// <summary>
    /// Starts as MANAGE_PAGE_NULL, so the first SelectPage call for any real page is never skipped.
    /// </summary>
    private GUILD_MAMAGE_PAGE mPage = GUILD_MAMAGE_PAGE.MANAGE_PAGE_NULL;

    public GuildListView(GameObject parent, System.Action<GUILD_MAMAGE_PAGE> onSelectPage)
    {
        mParent = parent;
        mOnSelectPage = onSelectPage;
    }

    public void CreateUI()
    {
        GameObject root = FUITool.AddEmptyObject(mParent, "Guild_List_View");
        root.transform.localPosition = new Vector3(-160f, 240f, 0f);
        for (int i = 0; i < mTabs.Length; i++)
        {
            // Each tab's text key is "Guild_Page" plus its index, so tab 1 reads Guild_Page1. Tabs
            // sit 140 units apart starting at x 70, and each click passes the tab's page as the
            // event argument.
            mTabs[i] = new FUIButton(root, 8010, LSingleton<MCsv>.Instance.Str("Guild_Page" + i), 12101612);
            mTabs[i].LocalPosition = new Vector3(70f + i * 140f, 30f, 0f);
            mTabs[i].AddEvent(FEventType.OnClick, OnTab, (GUILD_MAMAGE_PAGE)i);
        }
        mScrollGroup = new FUIScrollGroup(root, Vector2.zero, new Vector4(350f, -245f, 701f, 490f), new Vector2(0f, 0f), FUIScrollGroup.STYLE.VERTICLE);
        mSelect = FUISprite.Create(mScrollGroup.GameObj, 5014, null, UIWidget.Pivot.TopLeft);
        mSelect.LocalScal = new Vector3(701f, 70f, 1f);
        mSelect.Active = false;
    }

    private void OnTab(object obj, object arg, object isPress)
    {
        mOnSelectPage((GUILD_MAMAGE_PAGE)arg);
    }

    public void SetPageType(GUILD_MAMAGE_PAGE t)
    {
        // The request tab is shown only for the member page type; any other value hides it.
        mTabs[(int)GUILD_MAMAGE_PAGE.MANAGE_PAGE_REQUEST].Active = t == GUILD_MAMAGE_PAGE.MANAGE_PAGE_MEMBER;
    }

    public void SelectPage(GUILD_MAMAGE_PAGE t)
    {
        // Reselecting the current page returns early, which keeps the list and highlight intact.
        if (t == mPage)
        {
            return;
        }
        mPage = t;
        for (int i = 0; i < mTabs.Length; i++)
        {
            // The selected tab gets icon 8011; the others return to 8010, the icon set at
            // creation.
            mTabs[i].BackSprite.IconId = i == (int)t ? 8011 : 8010;
        }
        ClearScrollGroup();
    }

    public FUIScrollGroup GetScrollGroup()
    {
        return mScrollGroup;
    }

    public void ClearScrollGroup()
    {
        mScrollGroup.Clear();
        mSelect.Active = false;
    }

    /// <summary>
    /// Searches rows from the last child backwards for one named item and moves the highlight onto
    /// the first match at z 1. With no match, the highlight stays as it was.
    /// </summary>
    public void OnSelectItem(string item)
    {
        Transform group = mScrollGroup.transform;
        for (int i = group.childCount - 1; i >= 0; i--)
        {
            Transform row = group.GetChild(i);
            if (row.gameObject.name == item && row.gameObject)
            {
                mSelect.LocalPosition = new Vector3(row.localPosition.x, row.localPosition.y, 1f);
                mSelect.Active = true;
                return;
            }
        }
    }

    /// <summary>
    /// Maps screen pixels to view units centred on the screen, and clamps x so an item of the given
    /// width stays inside the right edge. Example: Screen.width 1280, scal.x 960 and screenPos.x
    /// 1280 give x 480, which is clamped to 480 minus size.x. y is not clamped.
    /// </summary>
    public Vector3 ConvetPosInView(Vector3 screenPos, Vector2 size)
    {
        Vector3 scal = FUITool.GetScreenScal();
        float x = screenPos.x * scal.x / Screen.width - scal.x / 2f;
        float y = screenPos.y * scal.y / Screen.height - scal.y / 2f;
        return new Vector3(System.Math.Min(x, scal.x / 2f - size.x), y, 0f);
    }
}
