/*
 * Rank-reward tab of the pata window. _Create lists one row per rank threshold from the pata rank
 * table, showing the range of ranks it covers and its reward, plus a claim button that starts
 * disabled. Showing the tab asks CPata for the reward status, and Refresh enables the button from
 * MPata's rank and claimed flag.
 */
using MG_RPG.TABLE;
using IFUI;

public class UIPata_rankreward : UIPata_base
{
	private IFUI.FUIButton mBtnGetReward;

	private uint mLastRank;

	public UIPata_rankreward(UnityEngine.GameObject WindowParent) : base(WindowParent)
	{
	}

	protected override void _Create(UnityEngine.GameObject WindowParent)
	{
		base._Create(WindowParent);
		IFUI.FUI.SpriteWithId(mObj, 5004u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(1010f, 520f, 62f, -37f));
		IFUI.FUIScrollGroup scrollGroup = new IFUI.FUIScrollGroup(mObj, new UnityEngine.Vector2(0f, 180f), new UnityEngine.Vector4(62f, -190f, 1010f, 420f), new UnityEngine.Vector2(0f, 1f), IFUI.FUIScrollGroup.STYLE.VERTICLE);
		// The table keys are the upper bound of each band, and sorting them lets each band begin
		// just after the previous one.
		System.Collections.Generic.List<uint> ranks = new System.Collections.Generic.List<uint>(LSingleton<MCsv>.Instance.GetDict<ECsvPataRank>().Keys);
		ranks.Sort();
		uint rangeStart = 1u;
		for (int i = 0; i < ranks.Count; i++)
		{
			ECsvPataRank rankData = LSingleton<MCsv>.Instance.Get<ECsvPataRank>(ranks[i]);
			UnityEngine.GameObject row = IFUI.FUITool.AddEmptyObject(scrollGroup.GameObj, ranks[i].ToString());
			row.transform.localPosition = new UnityEngine.Vector3(0f, -84 * i, 0f);
			// With sorted keys 1, 3 and 10 the ranges read "1", "2-3" and "4-10"; a single-rank
			// band shows one number.
			IFUI.FUI.Label(row, LSingleton<MCsv>.Instance.Str("pata_rank_range", (rangeStart == ranks[i]) ? rangeStart.ToString() : (rangeStart + "-" + ranks[i])), 10102315u, UIWidget.Pivot.Left, new IFUI.FVector2(-420f, 0f));
			_AddReward(row, rankData.reward, -120f, 0f);
			scrollGroup.AddObject(row);
			rangeStart = ranks[i] + 1;
		}
		// This is the highest key, the worst rank that still earns a reward; with an empty table
		// it is 0, so the button never enables.
		mLastRank = rangeStart - 1;
		mBtnGetReward = new IFUI.FUIButton(mObj, 3072u, LSingleton<MCsv>.Instance.Str("get_section_reward"), 11102315u);
		mBtnGetReward.SetVector2Pos(420f, -253f);
		mBtnGetReward.AddEvent(IFUI.FEventType.OnClick, _OnGetReward);
		mBtnGetReward.Enable = false;
	}

	public override void Show(bool isShow)
	{
		base.Show(isShow);
		if (isShow)
		{
			LSingleton<CPata>.Instance.ToGetRankRewardInfo();
		}
	}

	public override void Refresh()
	{
		base.Refresh();
		int myRank = LSingleton<MPata>.Instance.MyRank;
		// The button is enabled only if the reward is unclaimed and MyRank is between 1 and
		// mLastRank; a rank of 0 or below never qualifies.
		mBtnGetReward.Enable = !LSingleton<MPata>.Instance.RankRewardGot && myRank > 0 && myRank <= mLastRank;
		mBtnGetReward.Text = ((!LSingleton<MPata>.Instance.RankRewardGot) ? LSingleton<MCsv>.Instance.Str("get_section_reward") : LSingleton<MCsv>.Instance.Str("dailytask_label_accept"));
	}

	private void _OnGetReward(object ReceiveObj, object Arguments, object backArg)
	{
		IFUI.FUIButton rewardButton = ReceiveObj as IFUI.FUIButton;
		// The button stays disabled until the next Refresh sets its state from MPata.
		rewardButton.Enable = false;
		LSingleton<CPata>.Instance.ToGetRankReward();
	}
}
