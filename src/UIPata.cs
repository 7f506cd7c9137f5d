/*
 * Builds a window whose summary labels are read from the MPata singleton, with a column of tabs
 * that switch between page objects derived from UIPata_base. Tabs and pages share one index taken
 * from PATA_PAGE, so clicking tab i passes (PATA_PAGE)i to SetPage. SetPage hides every other
 * active page and shows the chosen one. OnRefresh rewrites the summary labels and refreshes only
 * the current page. OnDestoryUI clears the selection, so the next OnCreateUI starts again on the
 * challenge page.
 */
using IFUI;
using LitJson;

public class UIPata : UISingleton<UIPata>
{
	private IFUI.FUIButton[] mTabs = new IFUI.FUIButton[(int)PATA_PAGE.SIZE];

	/// <summary>
	/// Starts at SIZE, a value outside the page range, so the first SetPage call after creation
	/// always passes the change check and selects a tab.
	/// </summary>
	private PATA_PAGE mCurPage = PATA_PAGE.SIZE;

	private UIPata_base[] mPages = new UIPata_base[(int)PATA_PAGE.SIZE];

	private IFUI.FUILabel mMyRank;

	private IFUI.FUILabel mHightestLayer;

	private IFUI.FUILabel mTime;

	/// <summary>
	/// The tab whose back sprite was last set to 8011. SetPage puts it back to 8010 before marking
	/// the new tab.
	/// </summary>
	private IFUI.FUIButton mBtnLastPage;

	private IFUI.FUILabel mDayHightest;

	public void SetPage(PATA_PAGE page)
	{
		// Selecting the page that is already shown does nothing, so repeated clicks on the same
		// tab don't re-show its page.
		if (mCurPage != page)
		{
			mCurPage = page;
			IFUI.FUIButton button = mTabs[(int)mCurPage];
			if (mBtnLastPage != null)
			{
				mBtnLastPage.BackSprite.IconId = 8010u;
			}
			mBtnLastPage = button;
			button.BackSprite.IconId = 8011u;
			// Hides the other pages before showing the chosen one, so only one page object is
			// active at a time.
			for (int i = 0; i < (int)PATA_PAGE.SIZE; i++)
			{
				UIPata_base pageUI = mPages[i];
				if (i != (int)page && pageUI.IsActive())
				{
					pageUI.Show(false);
				}
			}
			mPages[(int)mCurPage].Show(true);
		}
	}

	public UIPata_base GetPage(PATA_PAGE page)
	{
		return mPages[(int)page];
	}

	public PATA_PAGE GetCurPage()
	{
		return mCurPage;
	}

	public void Enable(bool isEnable)
	{
		// isActive is inherited from the singleton base. While the window is not built the call is
		// ignored, since the tabs and pages would not exist yet.
		if (isActive)
		{
			foreach (IFUI.FUIButton tab in mTabs)
			{
				tab.Enable = isEnable;
			}
			mPages[(int)mCurPage].Enable(isEnable);
		}
	}

	protected override void OnCreateUI()
	{
		IFUI.FUI.SpriteWithId(WindowParent, 5009u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(1207f, 672f, 0f, 0f));
		IFUI.FUI.Label(WindowParent, LSingleton<MCsv>.Instance.Str("pata_tab0"), 12102315u, UIWidget.Pivot.TopLeft, new IFUI.FVector2(0f, 300f));
		IFUI.FUIButton closeButton = IFUI.FUI.OneSpriteButtonWidthId(WindowParent, 3222u, new IFUI.FVector4(0f, 0f, 571f, 296f));
		closeButton.AddEvent(IFUI.FEventType.OnClick, _OnClose);
		if (!SConfig.IsEN())
		{
			IFUI.FUIButton readmeButton = IFUI.FUI.OneSpriteButtonWidthId(WindowParent, 3224u, new IFUI.FVector4(0f, 0f, -571f, 296f));
			readmeButton.AddEvent(IFUI.FEventType.OnClick, _OnReadme);
		}
		IFUI.FUI.Label(WindowParent, LSingleton<MCsv>.Instance.Str("rank_main"), 10101815u, UIWidget.Pivot.Right, new IFUI.FVector2(-347f, 246f));
		mMyRank = IFUI.FUI.Label(WindowParent, LSingleton<MCsv>.Instance.Str("pata_2"), 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(-347f, 246f));
		IFUI.FUI.Label(WindowParent, LSingleton<MCsv>.Instance.Str("highestlayer") + ":", 10101815u, UIWidget.Pivot.Right, new IFUI.FVector2(-137f, 246f));
		mHightestLayer = IFUI.FUI.Label(WindowParent, "0", 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(-137f, 246f));
		IFUI.FUI.Label(WindowParent, LSingleton<MCsv>.Instance.Str("passtime") + ":", 10101815u, UIWidget.Pivot.Right, new IFUI.FVector2(66f, 246f));
		mTime = IFUI.FUI.Label(WindowParent, "00" + LSingleton<MCsv>.Instance.Str("min") + "00" + LSingleton<MCsv>.Instance.Str("sec"), 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(66f, 246f));
		IFUI.FUI.Label(WindowParent, LSingleton<MCsv>.Instance.Str("pata_7") + " :", 10101815u, UIWidget.Pivot.Center, new IFUI.FVector2(202f, 246f));
		mDayHightest = IFUI.FUI.Label(WindowParent, CPata.MakeLevelDesc(LSingleton<MPata>.Instance.DayHightest), 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(394f, 246f));
		// Tab i stands at y = 164 - 77 * i, so tab 0 is at 164 and tab 3 at -67. Its caption key
		// is "pata_tab" plus i, and a click passes (PATA_PAGE)i to _OnTab.
		for (int i = 0; i < (int)PATA_PAGE.SIZE; i++)
		{
			mTabs[i] = new IFUI.FUIButton(WindowParent, 8010u, LSingleton<MCsv>.Instance.Str("pata_tab" + i), 11102315u);
			IFUI.FUIButton tab = mTabs[i];
			tab.LocalScal = new UnityEngine.Vector3(135f, 67f, 1f);
			tab.SetVector2Pos(-505f, 164 + -77 * i);
			tab.AddEvent(IFUI.FEventType.OnClick, _OnTab, (PATA_PAGE)i);
		}
		// These slots must follow PATA_PAGE order, because SetPage and GetPage index the array by
		// the enum cast to int.
		mPages[0] = new UIPata_challenge(WindowParent);
		mPages[1] = new UIPata_rank(WindowParent);
		mPages[2] = new UIPata_rankreward(WindowParent);
		mPages[3] = new UIPata_targetreward(WindowParent);
		// Runs last, after the tabs and pages it touches exist.
		SetPage(PATA_PAGE.CHALLENGE);
	}

	protected override void OnRefresh()
	{
		base.OnRefresh();
		mDayHightest.text = CPata.MakeLevelDesc(LSingleton<MPata>.Instance.DayHightest);
		mHightestLayer.text = LSingleton<MPata>.Instance.CurLevel.ToString();
		mTime.text = CPata.ConvertTimeToString(LSingleton<MPata>.Instance.PassTime);
		// A rank of zero or less shows the "pata_2" text, which is also the label's starting text.
		if (LSingleton<MPata>.Instance.MyRank > 0)
		{
			mMyRank.text = LSingleton<MPata>.Instance.MyRank.ToString();
		}
		else
		{
			mMyRank.text = LSingleton<MCsv>.Instance.Str("pata_2");
		}
		if (mPages != null)
		{
			UIPata_base page = mPages[(int)mCurPage];
			if (page != null)
			{
				page.Refresh();
			}
		}
	}

	private void _OnClose(object ReceiveObj, object Arguments, object backArg)
	{
		mIsPlayerClose = true;
		DestoryUI();
	}

	protected override void OnDestoryUI()
	{
		base.OnDestoryUI();
		// Resetting the selection and the last tab lets SetPage in the next OnCreateUI go through
		// and mark the newly created buttons.
		mCurPage = PATA_PAGE.SIZE;
		mBtnLastPage = null;
	}

	private void _OnReadme(object ReceiveObj, object Arguments, object backArg)
	{
		UnityEngine.Debug.Log("!! on click readme");
	}

	private void _OnTab(object ReceiveObj, object Arguments, object backArg)
	{
		// Arguments holds the PATA_PAGE value that was bound to this tab when it was created.
		PATA_PAGE page = (PATA_PAGE)Arguments;
		SetPage(page);
	}
}
