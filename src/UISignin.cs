/*
 * Monthly sign-in window. OnCreateUI builds the panel, title, refresh countdown and compensation
 * button. RefreshIcon needs those widgets to exist; it fills them and redraws a day grid for the
 * current local month. Clicking a day asks CSignin to sign in for that day.
 */
using System;
using IFUI;
using UnityEngine;

public class UISignin : UISingleton<UISignin>
{
    public bool isFromEnterScene;

    private FUIPanel mPanel;
    private GameObject mGrid;
    private FUILabel mTitle;
    private FUILabel mNextFresh;
    private FUIButton mCompensation;
    /// <summary>
    /// One-based day number that gets the highlight frame; it stays at its old value unless
    /// RefreshIcon is told to change it.
    /// </summary>
    private int mSelected = 1;

    protected override void OnCreateUI()
    {
        mPanel = new FUIPanel(WindowParent, "main", 5009);
        mPanel.LocalScal = new Vector3(760, 620);
        mTitle = new FUILabel(mPanel.GameObj, "", 12102315, new FVector2(0, 280));
        mNextFresh = new FUILabel(mPanel.GameObj, "", 10101015, new FVector2(-360, -280), UIWidget.Pivot.Left);
        FUIButton close = FUI.OneSpriteButtonWidthId(mPanel.GameObj, 3222, new FVector4(0, 0, 350, 280));
        close.AddEvent(FEventType.OnClick, delegate { DestoryUI(); });
        mCompensation = new FUIButton(mPanel.GameObj, 3073, "", 11111511);
        mCompensation.SetVector2Pos(260, -280);
        mCompensation.AddEvent(FEventType.OnClick, delegate { TipsSingleton<UICompensation>.Instance.CreateUI(); });
    }

    protected override void OnDestoryUI()
    {
        // Clearing the reference means the first RefreshIcon after a rebuild creates a fresh grid
        // without first destroying an old one.
        mGrid = null;
    }

    public void RefreshIcon(int cycle, int day, int nextFresh, bool isGot, int compensationDay, bool isChangeSelected)
    {
        if (isChangeSelected)
        {
            mSelected = day + 1;
        }
        mTitle.text = MCsv.Instance.Str("signin_title", cycle, day);
        // nextFresh is in seconds: 5400 gives 1 hour and 30 minutes.
        mNextFresh.text = MCsv.Instance.Str("signin_next", nextFresh / 3600, nextFresh / 60 % 60);
        mCompensation.Text = MCsv.Instance.Str("signin_compensation", compensationDay);
        EnableCompensation(compensationDay > 0);
        if (mGrid != null)
        {
            GameObject.DestroyImmediate(mGrid);
        }
        mGrid = FUITool.AddEmptyObject(mPanel.GameObj, "days");
        DateTime now = DateTime.Now;
        int days = DateTime.DaysInMonth(now.Year, now.Month);
        for (int d = 1; d <= days; d++)
        {
            // Days up to day show the signed text. Day + 1 shows the today text unless isGot is
            // true. Later days show only the number.
            string cellText = d <= day ? MCsv.Instance.Str("signin_signed", d) : d == day + 1 && !isGot ? MCsv.Instance.Str("signin_today", d) : d.ToString();
            FUIButton cell = new FUIButton(mGrid, d <= day ? 3217 : 3218, cellText, 10102315);
            cell.LocalScal = new Vector3(96, 70);
            // The grid has seven columns 105 units apart and rows 85 units apart: day 8 is column
            // 0, row 1, at (-315, 115).
            cell.SetVector2Pos(-315 + (d - 1) % 7 * 105, 200 - (d - 1) / 7 * 85);
            cell.AddEvent(FEventType.OnClick, OnDay, d);
            if (d == mSelected)
            {
                FUISprite.Create(cell.GameObj, 14506).LocalScal = new Vector3(100, 74);
            }
        }
    }

    public void EnableCompensation(bool enable)
    {
        mCompensation.Active = enable;
    }

    private void OnDay(object obj, object arg, object backArg)
    {
        CSignin.Instance.TrySignin((int)arg);
    }
}
