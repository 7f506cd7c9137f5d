/*
 * Floor-target reward tab of the pata window. _Create builds one row per level in the target
 * table, each with its reward and a claim button stored by level. Showing the tab asks CPata for
 * the claim status; Refresh sets each button's text from MPata, and _OnGetReward rejects unreached
 * or claimed levels with a tip before sending the claim.
 */
using MG_RPG.TABLE;
using IFUI;

public class UIPata_targetreward : UIPata_base
{
	/// <summary>
	/// Level maps to the claim button of its row; Refresh walks this map to update the texts.
	/// </summary>
	private System.Collections.Generic.Dictionary<int, IFUI.FUIButton> mBtnRewards;

	public UIPata_targetreward(UnityEngine.GameObject WindowParent) : base(WindowParent)
	{
	}

	protected override void _Create(UnityEngine.GameObject WindowParent)
	{
		base._Create(WindowParent);
		IFUI.FUI.SpriteWithId(mObj, 5004u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(1010f, 520f, 62f, -37f));
		IFUI.FUIScrollGroup scrollGroup = new IFUI.FUIScrollGroup(mObj, new UnityEngine.Vector2(0f, 180f), new UnityEngine.Vector4(62f, -230f, 1010f, 500f), new UnityEngine.Vector2(0f, 1f), IFUI.FUIScrollGroup.STYLE.VERTICLE);
		System.Collections.Generic.List<uint> levels = new System.Collections.Generic.List<uint>(LSingleton<MCsv>.Instance.GetDict<ECsvPataTarget>().Keys);
		// Sorting puts the rows in ascending level order, 100 units apart.
		levels.Sort();
		mBtnRewards = new System.Collections.Generic.Dictionary<int, IFUI.FUIButton>();
		for (int i = 0; i < levels.Count; i++)
		{
			ECsvPataTarget targetData = LSingleton<MCsv>.Instance.Get<ECsvPataTarget>(levels[i]);
			UnityEngine.GameObject row = IFUI.FUITool.AddEmptyObject(scrollGroup.GameObj, levels[i].ToString());
			row.transform.localPosition = new UnityEngine.Vector3(0f, -100 * i, 0f);
			IFUI.FUI.Label(row, LSingleton<MCsv>.Instance.Str("pata_target_layer", levels[i]), 10102315u, UIWidget.Pivot.Left, new IFUI.FVector2(-420f, 0f));
			_AddReward(row, targetData.reward, -60f, 0f);
			IFUI.FUIButton rewardButton = new IFUI.FUIButton(row, 3072u, LSingleton<MCsv>.Instance.Str("pata_not_reach"), 11102315u);
			rewardButton.SetVector2Pos(420f, 0f);
			// The level is boxed as an int, and _OnGetReward unboxes it the same way.
			rewardButton.AddEvent(IFUI.FEventType.OnClick, _OnGetReward, (int)levels[i]);
			mBtnRewards[(int)levels[i]] = rewardButton;
			scrollGroup.AddObject(row);
		}
	}

	public override void Show(bool isShow)
	{
		base.Show(isShow);
		if (isShow)
		{
			LSingleton<CPata>.Instance.ToGetTargetRewardInfo();
		}
	}

	public override void Refresh()
	{
		base.Refresh();
		foreach (System.Collections.Generic.KeyValuePair<int, IFUI.FUIButton> item in mBtnRewards)
		{
			// Every button is re-enabled here, even claimed or unreached ones; clicks on those get
			// a tip from _OnGetReward instead of a request.
			item.Value.Enable = true;
			// The checks run in order: claimed, then reached, then unreached. With Hightest 25,
			// levels 10, 20 and 30, and 10 already claimed, the texts read accepted, claim and not
			// reached.
			if (LSingleton<MPata>.Instance.TargetGot.Contains(item.Key))
			{
				item.Value.Text = LSingleton<MCsv>.Instance.Str("dailytask_label_accept");
			}
			else if (item.Key <= LSingleton<MPata>.Instance.Hightest)
			{
				item.Value.Text = LSingleton<MCsv>.Instance.Str("get_section_reward");
			}
			else
			{
				item.Value.Text = LSingleton<MCsv>.Instance.Str("pata_not_reach");
			}
		}
	}

	private void _OnGetReward(object ReceiveObj, object Arguments, object backArg)
	{
		int level = (int)Arguments;
		// The reached check comes before the claimed check, so an unreached level always shows the
		// not-reached tip.
		if (level > LSingleton<MPata>.Instance.Hightest)
		{
			LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("pata_target_not_reach", level), true, 2f);
			return;
		}
		if (LSingleton<MPata>.Instance.TargetGot.Contains(level))
		{
			LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("pata_target_got", level), true, 2f);
			return;
		}
		IFUI.FUIButton rewardButton = ReceiveObj as IFUI.FUIButton;
		// The button stays disabled until Refresh runs and enables it again.
		rewardButton.Enable = false;
		LSingleton<CPata>.Instance.ToGetTargetReward(level);
	}
}
