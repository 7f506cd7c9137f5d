using MG_RPG.TABLE;
using IFUI;

public class UIPata_targetreward : UIPata_base
{
	private System.Collections.Generic.Dictionary<int, IFUI.FUIButton> mBtnRewards;

	public UIPata_targetreward(UnityEngine.GameObject WindowParent) : base(WindowParent)
	{
	}

	protected override void _Create(UnityEngine.GameObject WindowParent)
	{
		base._Create(WindowParent);
		IFUI.FUI.SpriteWithId(mObj, 5004u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(1010f, 520f, 62f, -37f));
		IFUI.FUIScrollGroup fUIScrollGroup = new IFUI.FUIScrollGroup(mObj, new UnityEngine.Vector2(0f, 180f), new UnityEngine.Vector4(62f, -230f, 1010f, 500f), new UnityEngine.Vector2(0f, 1f), IFUI.FUIScrollGroup.STYLE.VERTICLE);
		System.Collections.Generic.List<uint> list = new System.Collections.Generic.List<uint>(LSingleton<MCsv>.Instance.GetDict<ECsvPataTarget>().Keys);
		list.Sort();
		mBtnRewards = new System.Collections.Generic.Dictionary<int, IFUI.FUIButton>();
		for (int i = 0; i < list.Count; i++)
		{
			ECsvPataTarget eCsvPataTarget = LSingleton<MCsv>.Instance.Get<ECsvPataTarget>(list[i]);
			UnityEngine.GameObject gameObject = IFUI.FUITool.AddEmptyObject(fUIScrollGroup.GameObj, list[i].ToString());
			gameObject.transform.localPosition = new UnityEngine.Vector3(0f, -100 * i, 0f);
			IFUI.FUI.Label(gameObject, LSingleton<MCsv>.Instance.Str("pata_target_layer", list[i]), 10102315u, UIWidget.Pivot.Left, new IFUI.FVector2(-420f, 0f));
			_AddReward(gameObject, eCsvPataTarget.reward, -60f, 0f);
			IFUI.FUIButton fUIButton = new IFUI.FUIButton(gameObject, 3072u, LSingleton<MCsv>.Instance.Str("pata_not_reach"), 11102315u);
			fUIButton.SetVector2Pos(420f, 0f);
			fUIButton.AddEvent(IFUI.FEventType.OnClick, _OnGetReward, (int)list[i]);
			mBtnRewards[(int)list[i]] = fUIButton;
			fUIScrollGroup.AddObject(gameObject);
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
			item.Value.Enable = true;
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
		int num = (int)Arguments;
		if (num > LSingleton<MPata>.Instance.Hightest)
		{
			LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("pata_target_not_reach", num), true, 2f);
			return;
		}
		if (LSingleton<MPata>.Instance.TargetGot.Contains(num))
		{
			LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("pata_target_got", num), true, 2f);
			return;
		}
		IFUI.FUIButton fUIButton = ReceiveObj as IFUI.FUIButton;
		fUIButton.Enable = false;
		LSingleton<CPata>.Instance.ToGetTargetReward(num);
	}
}
