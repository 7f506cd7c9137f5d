/*
 * Shows one layer's details and rewards, alongside yesterday's highest layer and a button to claim
 * its reward. Refresh picks the layer to show: the pending challenge level, or else the current
 * level. It then rebuilds yesterday's block and hands the layer to _OnSelectLayer(int). That
 * method stores the layer in mShowLayer and asks CPata for its info only when the layer changed.
 * RefreshInfo redraws the labels and the reward scroll group for a given level. The select-layer
 * popup reports its choice back through the same _OnSelectLayer(int), and the challenge button
 * sends mShowLayer.
 */
using MG_RPG.TABLE;
using IFUI;

public class UIPata_challenge : UIPata_base
{
	private IFUI.FUILabel mCurLayer;

	private IFUI.FUILabel mPassTime;

	private IFUI.FUILabel mFirstGod;

	private IFUI.FUILabel mFastGod;

	private UIFontSprite mRecommendForce;

	private IFUI.FUIScrollGroup mSGItems;

	private IFUI.FUIButton mChallenge;

	private IFUI.FUIButton mSelectLevel;

	private IFUI.FUIButton mBtnGetReward;

	private IFUI.FUILabel mLbYesterdayLayer;

	private UnityEngine.GameObject mObjYesterdayReward;

	private IFUI.FUILabel mLbCurLayerReward;

	/// <summary>
	/// The layer chosen by the last Refresh.
	/// </summary>
	private int miCurLayer = -1;

	/// <summary>
	/// The layer this page displays, which the challenge and select-layer buttons use. It stays -1
	/// until the first Refresh.
	/// </summary>
	private int mShowLayer = -1;

	public UIPata_challenge(UnityEngine.GameObject WindowParent) : base(WindowParent)
	{
	}

	protected override void _Create(UnityEngine.GameObject WindowParent)
	{
		base._Create(WindowParent);
		IFUI.FUI.SpriteWithId(mObj, 5004u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(710f, 520f, -88f, -37f));
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("challenge_info"), 11101715u, UIWidget.Pivot.TopLeft, new IFUI.FVector2(-90f, 189f));
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("cur_challenge_layer") + " :", 10101815u, UIWidget.Pivot.Right, new IFUI.FVector2(-260f, 157f));
		mCurLayer = IFUI.FUI.Label(mObj, "", 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(-250f, 157f));
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("recommend_force") + " :", 10101815u, UIWidget.Pivot.Right, new IFUI.FVector2(-260f, 126f));
		mRecommendForce = new UIFontSprite(mObj, "0", EFontSpriteStyle.Hurt, EFrontSprite.None);
		mRecommendForce.SetVector2Pos(-250f, 126f);
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("passtime") + " :", 10101815u, UIWidget.Pivot.Right, new IFUI.FVector2(-260f, 95f));
		mPassTime = IFUI.FUI.Label(mObj, "", 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(-250f, 95f));
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("first_pass_god") + " :", 10101815u, UIWidget.Pivot.Right, new IFUI.FVector2(-260f, 64f));
		mFirstGod = IFUI.FUI.Label(mObj, "", 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(-250f, 64f));
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("fast_pass_god") + " :", 10101815u, UIWidget.Pivot.Right, new IFUI.FVector2(-260f, 33f));
		mFastGod = IFUI.FUI.Label(mObj, "", 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(-250f, 33f));
		IFUI.FUI.SpriteWithId(mObj, 5008u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(0f, 0f, -88f, -11f));
		IFUI.FUI.SpriteWithId(mObj, 5008u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(0f, 0f, -88f, -165f));
		mLbCurLayerReward = IFUI.FUI.Label(mObj, "", 10102015u, UIWidget.Pivot.TopLeft, new IFUI.FVector2(-88f, -40f));
		mSelectLevel = new IFUI.FUIButton(mObj, 3072u, LSingleton<MCsv>.Instance.Str("select_layer"), 11102315u);
		mSelectLevel.SetVector2Pos(-257f, -253f);
		// Bound to OnPress, so the handler runs on both press and release; _OnSelectLayer
		// separates the two.
		mSelectLevel.AddEvent(IFUI.FEventType.OnPress, _OnSelectLayer);
		mChallenge = new IFUI.FUIButton(mObj, 3072u, LSingleton<MCsv>.Instance.Str("challenge"), 11102315u);
		mChallenge.SetVector2Pos(44f, -253f);
		mChallenge.AddEvent(IFUI.FEventType.OnPress, _OnChallenge);
		mSGItems = new IFUI.FUIScrollGroup(mObj, new UnityEngine.Vector2(-360f, -108f), new UnityEngine.Vector4(195f, 0f, 500f, 100f), new UnityEngine.Vector2(10f, 1f), IFUI.FUIScrollGroup.STYLE.HORIZONTAL);
		IFUI.FUI.SpriteWithId(mObj, 5004u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(296f, 520f, 419f, -37f));
		IFUI.FUI.SpriteWithId(mObj, 3059u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(200f, 56f, 428f, 190f));
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("pata_4"), 11101715u, UIWidget.Pivot.TopLeft, new IFUI.FVector2(428f, 190f));
		IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("pata_5") + " : ", 10101815u, UIWidget.Pivot.TopLeft, new IFUI.FVector2(382f, 137f));
		mLbYesterdayLayer = IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("pata_6"), 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(465f, 137f));
		IFUI.FUILabel tipLabel = IFUI.FUI.Label(mObj, LSingleton<MCsv>.Instance.Str("pata_challenge_tip"), 10102015u, UIWidget.Pivot.Center, new IFUI.FVector2(308f, -160f));
		tipLabel.MaxWidth = 220;
		mBtnGetReward = new IFUI.FUIButton(mObj, 3072u, LSingleton<MCsv>.Instance.Str("get_section_reward"), 11102315u);
		mBtnGetReward.SetVector2Pos(420f, -253f);
		mBtnGetReward.AddEvent(IFUI.FEventType.OnClick, _OnGetReward);
		// Starts disabled; RefreshYesterdayInfo decides whether it can be clicked.
		mBtnGetReward.Enable = false;
	}

	/// <summary>
	/// Only the challenge and select buttons follow isEnable; the reward button keeps its own
	/// state.
	/// </summary>
	public override void Enable(bool isEnable)
	{
		base.Enable(isEnable);
		mChallenge.Enable = isEnable;
		mSelectLevel.Enable = isEnable;
	}

	private void RefreshYesterdayInfo()
	{
		mLbYesterdayLayer.text = CPata.MakeLevelDesc(LSingleton<MPata>.Instance.YtdHightest);
		// Destroys the old reward container and adds a new empty one, so repeated refreshes don't
		// stack icons.
		if (mObjYesterdayReward != null && mObjYesterdayReward.transform != null)
		{
			UnityEngine.Object.DestroyImmediate(mObjYesterdayReward);
		}
		mObjYesterdayReward = IFUI.FUITool.AddEmptyObject(mObj, "ytd");
		// -1 means there is no highest layer for yesterday. In that case no reward icons are
		// drawn, and the button is disabled below.
		if (LSingleton<MPata>.Instance.YtdHightest != -1)
		{
			ECsvPata layerData = null;
			if (LSingleton<MCsv>.Instance.TryGetValue<ECsvPata>((uint)LSingleton<MPata>.Instance.YtdHightest, out layerData))
			{
				ECsvItemEffect itemEffect = null;
				uint rewardId = layerData.reward;
				// A missing item-effect entry returns here, before the button's enabled state and
				// text are set below.
				if (!LSingleton<MCsv>.Instance.TryGetValue<ECsvItemEffect>(rewardId, out itemEffect) || itemEffect == null)
				{
					LUtil.LogWarning("(UIPata_targetreward)not find item effect, id = " + rewardId);
					return;
				}
				int slot = 0;
				if (itemEffect.gold != null && itemEffect.gold.Length > 0)
				{
					// Icons sit on a grid three columns wide, 78 apart across and 90 apart down
					// from (340, 69). The fourth icon (slot 3) is placed at (340, -21). Each money
					// field shows its last array element.
					IFUIEx.ButtonRes(SCommon.Money.gold, mObjYesterdayReward, new UnityEngine.Vector2(78 * (slot % 3) + 340, -90 * (slot / 3) + 69), 0.6f, (int)itemEffect.gold[itemEffect.gold.Length - 1]);
					slot++;
				}
				if (itemEffect.diamond != null && itemEffect.diamond.Length > 0)
				{
					IFUIEx.ButtonRes(SCommon.Money.diamond, mObjYesterdayReward, new UnityEngine.Vector2(78 * (slot % 3) + 340, -90 * (slot / 3) + 69), 0.6f, (int)itemEffect.diamond[itemEffect.diamond.Length - 1]);
					slot++;
				}
				if (itemEffect.achievement != null && itemEffect.achievement.Length > 0)
				{
					IFUIEx.ButtonRes(SCommon.Money.achievement, mObjYesterdayReward, new UnityEngine.Vector2(78 * (slot % 3) + 340, -90 * (slot / 3) + 69), 0.6f, (int)itemEffect.achievement[itemEffect.achievement.Length - 1]);
					slot++;
				}
				if (itemEffect.integral != null && itemEffect.integral.Length > 0)
				{
					IFUIEx.ButtonRes(SCommon.Money.integral, mObjYesterdayReward, new UnityEngine.Vector2(78 * (slot % 3) + 340, -90 * (slot / 3) + 69), 0.6f, (int)itemEffect.integral[itemEffect.integral.Length - 1]);
					slot++;
				}
				ECsvWItems[] items = itemEffect.items;
				if (items != null && items.Length > 0)
				{
					for (int i = 0; i < items.Length; i++)
					{
						ECsvWItems item = items[i];
						IFUIEx.ButtonItem(item.Id, mObjYesterdayReward, new UnityEngine.Vector2(78 * (slot % 3) + 340, -90 * (slot / 3) + 69), 0.6f, item.Num, true);
						slot++;
					}
				}
			}
		}
		// The button can be clicked only when a layer exists for yesterday and its reward has not
		// been taken yet. Once the reward is taken, the button text switches to the
		// "dailytask_label_accept" string.
		if (LSingleton<MPata>.Instance.YtdHightest == -1)
		{
			mBtnGetReward.Enable = false;
		}
		else
		{
			mBtnGetReward.Enable = !LSingleton<MPata>.Instance.YtdGot;
		}
		mBtnGetReward.Text = ((!LSingleton<MPata>.Instance.YtdGot) ? LSingleton<MCsv>.Instance.Str("get_section_reward") : LSingleton<MCsv>.Instance.Str("dailytask_label_accept"));
	}

	public override void Refresh()
	{
		base.Refresh();
		// A ChallengeLevel of -1 falls back to CurLevel.
		if (LSingleton<MPata>.Instance.ChallengeLevel == -1)
		{
			miCurLayer = LSingleton<MPata>.Instance.CurLevel;
		}
		else
		{
			miCurLayer = LSingleton<MPata>.Instance.ChallengeLevel;
		}
		RefreshYesterdayInfo();
		// If the layer equals mShowLayer, no new request is sent and the labels stay as they are.
		_OnSelectLayer(miCurLayer);
	}

	public void RefreshInfo(int level)
	{
		MPata.LevelInfo levelInfo = null;
		// When the level has no info entry, the time and name labels keep their previous text. The
		// layer, the reward title, the recommended force and the rewards are still updated.
		if (LSingleton<MPata>.Instance.Levels.TryGetValue(level, out levelInfo) && levelInfo != null)
		{
			mPassTime.text = CPata.ConvertTimeToString(levelInfo.SelfTime);
			// A name equal to "..." is replaced by the "pata_1" string.
			if (levelInfo.FirstPlayer == "...")
			{
				mFirstGod.text = LSingleton<MCsv>.Instance.Str("pata_1");
			}
			else
			{
				mFirstGod.text = levelInfo.FirstPlayer;
			}
			if (levelInfo.FastPlayer == "...")
			{
				mFastGod.text = LSingleton<MCsv>.Instance.Str("pata_1");
			}
			else
			{
				mFastGod.text = levelInfo.FastPlayer;
			}
		}
		mCurLayer.text = CPata.MakeLevelDesc(level);
		mLbCurLayerReward.text = LSingleton<MCsv>.Instance.Str("pata_8", new string[1]
		{
			level.ToString()
		});
		ECsvPata layerData = null;
		// Without a table row for the level, the recommended force shows "0".
		if (LSingleton<MCsv>.Instance.TryGetValue<ECsvPata>((uint)level, out layerData) && layerData != null)
		{
			mRecommendForce.Content = layerData.force.ToString();
		}
		else
		{
			mRecommendForce.Content = "0";
		}
		_RefreshReward((uint)level);
	}

	private void _RefreshReward(uint layer)
	{
		// Clears the old icons first, so the group holds only this layer's rewards. If the layer
		// has no row, the group stays empty.
		if (mSGItems.Count > 0)
		{
			mSGItems.Clear();
		}
		ECsvPata layerData = null;
		if (!LSingleton<MCsv>.Instance.TryGetValue<ECsvPata>(layer, out layerData) || layerData == null)
		{
			return;
		}
		uint reward = layerData.reward;
		ECsvItemEffect itemEffect = null;
		if (LSingleton<MCsv>.Instance.TryGetValue<ECsvItemEffect>(reward, out itemEffect) && itemEffect != null)
		{
			int slot = 0;
			// Money icons are spaced 100 apart in the order gold, diamond, achievement, integral,
			// each skipped when absent. With only gold and integral, they sit at 0 and 100 and the
			// first item at 200.
			if (itemEffect.gold != null && itemEffect.gold.Length > 0)
			{
				IFUI.FUIButton goldButton = IFUIEx.ButtonRes(SCommon.Money.gold, mSGItems.GameObj, new UnityEngine.Vector2(100 * slot, 0f), 0.75f, (int)itemEffect.gold[itemEffect.gold.Length - 1]);
				slot++;
				mSGItems.AddObject(goldButton.GameObj);
			}
			if (itemEffect.diamond != null && itemEffect.diamond.Length > 0)
			{
				IFUI.FUIButton diamondButton = IFUIEx.ButtonRes(SCommon.Money.diamond, mSGItems.GameObj, new UnityEngine.Vector2(100 * slot, 0f), 0.75f, (int)itemEffect.diamond[itemEffect.diamond.Length - 1]);
				slot++;
				mSGItems.AddObject(diamondButton.GameObj);
			}
			if (itemEffect.achievement != null && itemEffect.achievement.Length > 0)
			{
				IFUI.FUIButton achievementButton = IFUIEx.ButtonRes(SCommon.Money.achievement, mSGItems.GameObj, new UnityEngine.Vector2(100 * slot, 0f), 0.75f, (int)itemEffect.achievement[itemEffect.achievement.Length - 1]);
				slot++;
				mSGItems.AddObject(achievementButton.GameObj);
			}
			if (itemEffect.integral != null && itemEffect.integral.Length > 0)
			{
				IFUI.FUIButton integralButton = IFUIEx.ButtonRes(SCommon.Money.integral, mSGItems.GameObj, new UnityEngine.Vector2(100 * slot, 0f), 0.75f, (int)itemEffect.integral[itemEffect.integral.Length - 1]);
				slot++;
				mSGItems.AddObject(integralButton.GameObj);
			}
			ECsvWItems[] items = itemEffect.items;
			if (items != null && items.Length > 0)
			{
				for (int i = 0; i < items.Length; i++)
				{
					ECsvWItems item = items[i];
					// Item slots are placed at 100 * (i + slot), so they follow the money icons
					// with 100 units between each.
					IFUI.FUIButton itemButton = IFUIEx.ButtonItem(item.Id, mSGItems.GameObj, new UnityEngine.Vector2(100 * (i + slot), 0f), 0.75f, item.Num, true);
					mSGItems.AddObject(itemButton.GameObj);
				}
			}
		}
	}

	private void _OnSelectLayer(object ReceiveObj, object Arguments, object backArg)
	{
		// On press backArg is true, and only the press animation plays; the popup opens on
		// release.
		if ((bool)backArg)
		{
			IFUI.FUITool.UIAnimation(((IFUI.FUIButton)ReceiveObj).transform, (uint)AnimationClip.UITypeSmall);
			return;
		}
		// Layer must be set before CreateUI, which writes it into the popup's label.
		IFUI.TipsSingleton<UIPata_selectLayer>.Instance.Layer = mShowLayer;
		IFUI.TipsSingleton<UIPata_selectLayer>.Instance.SelectCallBack = _OnSelectLayer;
		IFUI.TipsSingleton<UIPata_selectLayer>.Instance.CreateUI();
	}

	/// <summary>
	/// Also serves as the popup's SelectCallBack.
	/// </summary>
	private void _OnSelectLayer(int layer)
	{
		if (mShowLayer != layer)
		{
			mShowLayer = layer;
			LSingleton<CPata>.Instance.ToGetLevelInfo(mShowLayer);
		}
	}

	private void _OnChallenge(object ReceiveObj, object Arguments, object backArg)
	{
		if ((bool)backArg)
		{
			IFUI.FUITool.UIAnimation(((IFUI.FUIButton)ReceiveObj).transform, (uint)AnimationClip.UITypeSmall);
			return;
		}
		IFUI.FUIButton challengeButton = ReceiveObj as IFUI.FUIButton;
		// Disabled before the request is sent; calling Enable(true) on this page turns it back on.
		challengeButton.Enable = false;
		LSingleton<CPata>.Instance.ToChallenge(mShowLayer);
	}

	private void _OnGetReward(object ReceiveObj, object Arguments, object backArg)
	{
		IFUI.FUIButton rewardButton = ReceiveObj as IFUI.FUIButton;
		// Disabled at once; RefreshYesterdayInfo later sets its state again from YtdGot.
		rewardButton.Enable = false;
		LSingleton<CPata>.Instance.ToGetYesterdayReward();
	}
}
