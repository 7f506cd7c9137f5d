/*
 * Rank-list tab of the pata window. _Create builds the column headers, a vertical scroll list and
 * the previous and next page buttons, and showing the tab asks CPata for page 0. Refresh rebuilds
 * one row for each entry in MPata.Ranks and updates the page label. The page buttons carry -1 or
 * +1, and _OnPage asks for the neighbouring page only while it stays inside MPata's page range.
 */
using IFUI;
using SoulProtocol;

public class UIPata_rank : UIPata_base
{
	private IFUI.FUIScrollGroup mSGRanks;

	private IFUI.FUILabel mLbPage;

	public UIPata_rank(UnityEngine.GameObject WindowParent) : base(WindowParent)
	{
	}

	protected override void _Create(UnityEngine.GameObject WindowParent)
	{
		base._Create(WindowParent);
		IFUI.FUI.SpriteWithId(mObj, 5004u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(1010f, 520f, 62f, -37f));
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("pata_rank"), 10101815u, UIWidget.Pivot.Center, new IFUI.FVector2(-360f, 189f));
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("pata_name"), 10101815u, UIWidget.Pivot.Center, new IFUI.FVector2(-140f, 189f));
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("highestlayer"), 10101815u, UIWidget.Pivot.Center, new IFUI.FVector2(160f, 189f));
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("passtime"), 10101815u, UIWidget.Pivot.Center, new IFUI.FVector2(420f, 189f));
		// The scroll group is kept so that Refresh can clear it and refill it with rows.
		mSGRanks = new IFUI.FUIScrollGroup(mObj, new UnityEngine.Vector2(0f, 150f), new UnityEngine.Vector4(62f, -180f, 1010f, 400f), new UnityEngine.Vector2(0f, 1f), IFUI.FUIScrollGroup.STYLE.VERTICLE);
		IFUI.FUIButton prevButton = IFUI.FUI.OneSpriteButtonWidthId(mObj, 3062u, new IFUI.FVector4(0f, 0f, -80f, -253f));
		// The boxed -1 travels as the event argument, and _OnPage unboxes it as the page step.
		prevButton.AddEvent(IFUI.FEventType.OnClick, _OnPage, -1);
		mLbPage = IFUI.FUI.Label(mObj, "", 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(8f, -253f));
		IFUI.FUIButton nextButton = IFUI.FUI.OneSpriteButtonWidthId(mObj, 3063u, new IFUI.FVector4(0f, 0f, 95f, -253f));
		nextButton.AddEvent(IFUI.FEventType.OnClick, _OnPage, 1);
	}

	public override void Show(bool isShow)
	{
		base.Show(isShow);
		if (isShow)
		{
			// This only sends the request; the rows appear when Refresh runs with the data that
			// MPata now holds.
			LSingleton<CPata>.Instance.ToGetRankList(0);
		}
	}

	public override void Refresh()
	{
		base.Refresh();
		// Old rows are cleared first, so a second refresh replaces rows instead of adding to them.
		if (mSGRanks.Count > 0)
		{
			mSGRanks.Clear();
		}
		int i = 0;
		foreach (PataRankListMsg.SingleMsg single in LSingleton<MPata>.Instance.Ranks)
		{
			UnityEngine.GameObject row = IFUI.FUITool.AddEmptyObject(mSGRanks.GameObj, single.rank.ToString());
			// Rows go 40 units down per index (0, -40, -80), whatever their rank values are.
			row.transform.localPosition = new UnityEngine.Vector3(0f, -40 * i, 0f);
			IFUI.FUI.Label(row, single.rank.ToString(), 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(-360f, 0f));
			IFUI.FUI.Label(row, single.name, 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(-140f, 0f));
			IFUI.FUI.Label(row, CPata.MakeLevelDesc(single.level), 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(160f, 0f));
			IFUI.FUI.Label(row, CPata.ConvertTimeToString(single.passTime), 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(420f, 0f));
			mSGRanks.AddObject(row);
			i++;
		}
		// The page is shown one-based with a total of at least 1: RankPage 2 of 5 shows "3/5", and
		// 0 of 0 shows "1/1".
		mLbPage.text = LSingleton<MPata>.Instance.RankPage + 1 + "/" + System.Math.Max(LSingleton<MPata>.Instance.RankMaxPage, 1);
	}

	private void _OnPage(object ReceiveObj, object Arguments, object backArg)
	{
		// On page 0, previous gives -1 and is ignored; on the last page, next gives RankMaxPage
		// and is ignored too.
		int page = LSingleton<MPata>.Instance.RankPage + (int)Arguments;
		if (page >= 0 && page < LSingleton<MPata>.Instance.RankMaxPage)
		{
			LSingleton<CPata>.Instance.ToGetRankList(page);
		}
	}
}
