/*
 * Builds and drives the active-skill page of a role panel. It has a row of up to five job skills,
 * a three-slot upgrade row for the selected skill's base id and its stages, a description pane
 * with current and next effects and requirements, and an equip pane with three slots. Create must
 * run before Active or any refresh or selection method, since they all dereference the widgets it
 * builds. Selection lives in mCsvSelectedSkill and mISelectedSkillLvIndex: SetSelectedSkill
 * refreshes the upgrade row through SetUpgradeSkill, and SetSelectedSkillLv refreshes the text
 * through SetInfo. The describe and set panes are toggled in opposite directions, several methods
 * branch on mGoSet.activeSelf, and upgrade and equip requests go to CSkill.
 */
using System;
using UnityEngine;
using IFUI;
using System.Collections.Generic;

public class UIRoleSkill_Active : LSingleton<UIRoleSkill_Active>
{
	private const int IndexOffset = 1;

	private GameObject mGo;
	private GameObject mGoDescribe;
	private GameObject mGoSet;
	private GameObject mGoUpgrade;

	/// <summary>
	/// One button per job skill. Each button's Name holds the skill id as decimal text, which
	/// SetSkill and SetSelectedSkill parse back; slots beyond the skill count stay null.
	/// </summary>
	private FUIButton[] mBtnSkills;
	private FUISprite mSprSelectedSkill;

	/// <summary>
	/// Slot 0 stands for the selected skill's own id, and slots 1 and 2 for its stageIds[0] and
	/// stageIds[1].
	/// </summary>
	private FUIButton[] mBtnUpgradeSkills;

	private FUIButton[] mBtnUpgradeSkillLvs;
	/// <summary>
	/// Each arrow's Name carries "id&amp;lv&amp;needSpirit&amp;slot", written by SetUpgradeSkill
	/// and parsed by OnClickSkillUpgrade.
	/// </summary>
	private FUIButton[] mBtnUpgradeSkillArrow;

	/// <summary>
	/// Highlight that is reparented onto the chosen upgrade slot; ShowUpgradeFX also attaches its
	/// effect to this transform.
	/// </summary>
	private FUISprite mSprSelectedUpgradeSkill;
	/// <summary>
	/// Two tips sit between the three upgrade slots; tip i-1 is shown only when slot i has a stage.
	/// </summary>
	private FUISprite[] mSprUpgradeTips;

	//技能描述
	private FUILabel mLbCurLv;
	private FUILabel mLbCurLvText;
	private FUILabel mLbNextLv;
	private FUILabel mLbNextLvText;
	private FUILabel mLbLvNeedT;
	private FUILabel mLbLvNeed;
	private FUILabel mLbSkillNeedT;
	private FUILabel mLbSkillNeed;
	private FUILabel mLbSpiritNeedT;
	private FUILabel mLbSpiritNeed;
	private FUILabel mLbItemNeedT;
	private FUILabel mLbItemNeed;
	private FUILabel mLbUpgradeCondition;


	//技能配置
	private FUILabel[] mLbSetSkills;
	private FUIButton[] mBtnSetSkills;
	private FUIButton mBtnSet;

	/// <summary>
	/// Null whenever nothing is selected, for example after UnSelectedSetSkill or on entering the
	/// set pane; OnClickEquip relies on this.
	/// </summary>
	private ECsvSkill mCsvSelectedSkill;
	/// <summary>
	/// Null when the player has not learned the stage in the selected slot.
	/// </summary>
	private ECsvSkillLv mCsvSelectedSkillLv;
	private ECsvSkillLv mCsvNextSkillLv;

	/// <summary>
	/// 0 selects the base skill; 1 and 2 index stageIds and stageLvMaxs after subtracting one.
	/// </summary>
	private int mISelectedSkillLvIndex;
	/// <summary>
	/// Handle of the spawned upgrade effect, or null when none is showing.
	/// </summary>
	private AssetHandler mTfUpgradeFX;

	public void Create(GameObject go)
	{
		// IsCreate tells whether this has run by checking mGo.
		mGo = FUITool.AddEmptyObject(go, "active");

		new FUILabel(mGo, LSingleton<MCsv>.Instance.Str("my_skill"), 11101715, new FVector2(-500, 188f), UIWidget.Pivot.TopLeft);

		// Fetches the skill ids of SkillType.Skill for the role's career; the list is truncated
		// below to fit the five-slot array.
		List<uint> skillIds = LSingleton<MCsv>.Instance.GetSkill_ByJobType(
			LSingleton<MRole>.Instance.eActor.career, SkillType.Skill);
		// More than five skills would overflow mBtnSkills, so only the first five are built.
		if (skillIds == null || skillIds.Count > 5)
		{
			LUtil.LogWarning("Skill error, or count illegal, more than 5", false);
			if (skillIds == null) return;
			skillIds = skillIds.GetRange(0, 5);
		}

		FUILabel lb;
		FUIButton btn;

		int posIndex = 0;
		mBtnSkills = new FUIButton[5];
		for (int i = 0; i < skillIds.Count; i++)
		{
			uint id = skillIds[i];

			// Buttons keep their default position here; SetSkill lays out the visible ones in a
			// row.
			mBtnSkills[i] = new FUIButton(mGo, 12015, "", -1);
			btn = mBtnSkills[i];
			var csv = LSingleton<MCsv>.Instance.Get<ECsvSkill>(id);
			btn.Name = id.ToString();
			FUISprite spr = FUISprite.Create(btn.GameObj, csv.ico, null);
			spr.LocalScal = new Vector3(78f, 78f, 1f);
			btn.setMiddleOnlyStyle(spr);
			lb = new FUILabel(btn.GameObj, "test", 10102315, new FVector2(0, -75f));
			btn.setLabelOnlyStyle(lb);
			// The loop index is the event argument, which OnClickSkill casts back to int.
			btn.AddEvent(FEventType.OnClick, OnClickSkill, i);

			btn.Text = csv.title;
			if (SConfig.IsEN())
			{
				lb.LocalScal = new Vector3(18, 21);
			}

			posIndex++;
		}

		// The pulsing selection ring is shared by all skill buttons and is reparented by
		// SetSelectedSkill.
		mSprSelectedSkill = FUISprite.Create(mGo, 12010, null);
		mSprSelectedSkill.TweenScale(new Vector3(150f, 150f, 1f), 0.3f, 0f, null, null, UITweener.Style.PingPong);

		FUISprite.Create(mGo, 5008, new FVector2(-280f, -45f));

		/// 进阶
		mGoUpgrade = FUITool.AddEmptyObject(mGo, "upgrade");
		new FUILabel(mGoUpgrade, LSingleton<MCsv>.Instance.Str("skill_upgrade"), 11101715, new FVector2(-500, -80f), UIWidget.Pivot.TopLeft);

		mBtnUpgradeSkills = new FUIButton[3];
		mBtnUpgradeSkillLvs = new FUIButton[3];
		mBtnUpgradeSkillArrow = new FUIButton[3];
		for (int i = 0; i < 3; i++)
		{
			mBtnUpgradeSkills[i] = new FUIButton(mGoUpgrade, 12011, "", -1);
			btn = mBtnUpgradeSkills[i];
			// Slots are placed 191 apart, at x = -450, -259 and -68.
			btn.LocalPosition = new Vector3(-450 + 191 * i, -196);
			FUISprite spr = FUISprite.Create(btn.GameObj, 1640001, null);
			spr.LocalScal = new Vector3(78f, 78f, 1f);
			btn.setMiddleOnlyStyle(spr);
			lb = new FUILabel(btn.GameObj, "", 10102315, new FVector2(0, -75f));
			btn.setLabelOnlyStyle(lb);

			mBtnUpgradeSkillLvs[i] = new FUIButton(btn.GameObj, 3100, ".", 10102315);
			mBtnUpgradeSkillLvs[i].LocalPosition = new Vector3(35, -40f);
			mBtnUpgradeSkillLvs[i].BackSprite.LocalScal = new Vector3(45, 45);

			mBtnUpgradeSkillArrow[i] = new FUIButton(btn.GameObj, 14309, "", -1);
			mBtnUpgradeSkillArrow[i].SetVector2Pos(0, 71f);
			// The arrow passes no argument; OnClickSkillUpgrade reads everything it needs from the
			// arrow's Name.
			mBtnUpgradeSkillArrow[i].AddEvent(FEventType.OnClick, OnClickSkillUpgrade, null);
			mBtnUpgradeSkillArrow[i].TweenPosition(mBtnUpgradeSkillArrow[i].LocalPosition + new Vector3(0, 2, 0), 0.3f, 0f, null, null, UITweener.Style.PingPong);

			btn.AddEvent(FEventType.OnClick, OnClickSkillLv, i);
		}

		mSprUpgradeTips = new FUISprite[2];
		for (int i = 0; i < 2; i++)
		{
			// Tips are placed at x = -353 and -163, between adjacent upgrade slots.
			mSprUpgradeTips[i] = FUISprite.Create(mGoUpgrade, 9089, new FVector2(-353 + i * 190, -198.5f));
			mSprUpgradeTips[i].Active = false;
		}
		mSprSelectedUpgradeSkill = FUISprite.Create(mBtnUpgradeSkills[0].GameObj, 12012, null);

		mGoDescribe = FUITool.AddEmptyObject(mGo, "describe");

		new FUILabel(mGoDescribe, LSingleton<MCsv>.Instance.Str("upgrade_effect"), 11101715, new FVector2(328.2f, 184.5f));
		if (SConfig.IsEN())
		{
			mLbCurLv = new FUILabel(mGoDescribe, LSingleton<MCsv>.Instance.Str("current_lv"), 10101815, new FVector2(100, 146), UIWidget.Pivot.Center);
		}
		else
		{
			mLbCurLv = new FUILabel(mGoDescribe, LSingleton<MCsv>.Instance.Str("current_lv"), 10101815, new FVector2(100, 117), UIWidget.Pivot.Center);
		}
		// The value labels are created without positions; SetInfo places them relative to their
		// title labels.
		mLbCurLvText = new FUILabel(mGoDescribe, ".", 10102315, UIWidget.Pivot.Top);
		mLbCurLvText.MaxWidth = 300;

		mLbNextLv = new FUILabel(mGoDescribe, LSingleton<MCsv>.Instance.Str("next_lv"), 10101815, UIWidget.Pivot.Center);
		mLbNextLvText = new FUILabel(mGoDescribe, ".", 10102315, UIWidget.Pivot.Top);
		mLbNextLvText.MaxWidth = 300;

		if (SConfig.IsEN())
		{
			mLbCurLvText.LocalScal = new Vector3(21, 18);
			mLbNextLvText.LocalScal = new Vector3(21, 18);
		}

		mLbLvNeedT = new FUILabel(mGoDescribe, LSingleton<MCsv>.Instance.Str("need_lv") + ":", 10101815, new FVector2(210, -99), UIWidget.Pivot.Right);
		// Each value label is created at the x of its right-pivoted title label.
		mLbLvNeed = new FUILabel(mGoDescribe, ".", 10102315, new FVector2(mLbLvNeedT.LocalPosition.x, -99), UIWidget.Pivot.Center);

		mLbSkillNeedT = new FUILabel(mGoDescribe, LSingleton<MCsv>.Instance.Str("need_skill") + ":", 10101815, new FVector2(150, -139), UIWidget.Pivot.Right);
		mLbSkillNeed = new FUILabel(mGoDescribe, ".", 10102315, new FVector2(mLbSkillNeedT.LocalPosition.x, -139), UIWidget.Pivot.Center);

		mLbSpiritNeedT = new FUILabel(mGoDescribe, LSingleton<MCsv>.Instance.Str("need_spirit") + ":", 10101815, new FVector2(190, -179), UIWidget.Pivot.Right);
		mLbSpiritNeed = new FUILabel(mGoDescribe, ".", 10102315, new FVector2(mLbSpiritNeedT.LocalPosition.x, -179), UIWidget.Pivot.Center);

		mLbItemNeedT = new FUILabel(mGoDescribe, LSingleton<MCsv>.Instance.Str("need_item") + ":", 10101815, new FVector2(270, -219), UIWidget.Pivot.Right);
		mLbItemNeed = new FUILabel(mGoDescribe, ".", 10102315, new FVector2(mLbItemNeedT.LocalPosition.x, -219), UIWidget.Pivot.Center);

		mLbUpgradeCondition = new FUILabel(mGoDescribe, LSingleton<MCsv>.Instance.Str("upgrade_condition"), 11101715, new FVector2(320, -72), UIWidget.Pivot.TopLeft);

		//技能装配按钮
		mBtnSet = new FUIButton(mGoDescribe, 3072, LSingleton<MCsv>.Instance.Str("skill_peizhi"), 12101612);
		mBtnSet.LocalPosition = new Vector3(448, -248);
		// Registered on press, so OnClickSet receives a bool in backArg and switches panes only
		// when it is false.
		mBtnSet.AddEvent(FEventType.OnPress, OnClickSet);

		// 技能装配
		mGoSet = FUITool.AddEmptyObject(mGo, "set");
		new FUILabel(mGoSet, LSingleton<MCsv>.Instance.Str("skill_set"), 11111710, new FVector2(328.2f, 184.5f));
		mLbSetSkills = new FUILabel[3];
		mBtnSetSkills = new FUIButton[3];
		for (int i = 0; i < 3; i++)
		{
			// Equip rows sit 117.7 apart, at y = -147, -29.3 and 88.4.
			float itemh = -147 + i * 117.7f;
			new FUILabel(mGoSet, LSingleton<MCsv>.Instance.Str("skill_1") + " " + (i + 1).ToString() + " :", 10102315, new FVector2(222.6f, itemh), UIWidget.Pivot.TopLeft);

			mBtnSetSkills[i] = new FUIButton(mGoSet, 12015, 12012, 12012, "", -1);
			mBtnSetSkills[i].MiddleSprite.LocalScal = new Vector3(78, 78, 1);
			mBtnSetSkills[i].FrontSprite.Active = false;
			mBtnSetSkills[i].LocalPosition = new Vector3(327.92f, itemh);
			// The slot index is zero-based here; OnClickEquip adds one when sending it to CSkill.
			mBtnSetSkills[i].AddEvent(FEventType.OnClick, OnClickEquip, i);

			mLbSetSkills[i] = new FUILabel(mGoSet, "", 10102315, new FVector2(400, itemh), UIWidget.Pivot.Center);
		}

		btn = new FUIButton(mGoSet, 3072, LSingleton<MCsv>.Instance.Str("role_back"), 12101612);
		btn.LocalPosition = new Vector3(210, -274);
		btn.AddEvent(FEventType.OnClick, OnClickReturn);

		// The set pane starts hidden, and showing the page opens the describe pane instead.
		mGoSet.SetActive(false);
	}

	public bool IsCreate()
	{
		return mGo != null;
	}

	public bool Active
	{
		// Showing resets to the describe pane, the first skill and the base slot. SetSelectedSkill
		// must come before SetSelectedSkillLv because SetInfo reads mCsvSelectedSkill. Hiding
		// clears the selection and despawns the effect.
		set
		{
			mGo.SetActive(value);
			if (value)
			{
				mGoDescribe.SetActive(true);

				mGoSet.SetActive(false);

				SetSkill();

				SetSelectedSkill(0);
				SetSelectedSkillLv(0);
			}
			else
			{
				UnSelectedSetSkill();//有动画，延时关闭

				//关闭进阶特效
				if (mTfUpgradeFX != null)
				{
					AssetManager<FxManager>.Instance.ReqDespawn(mTfUpgradeFX, 0.0f);
					mTfUpgradeFX = null;
				}
			}
		}
	}


	/// <summary>
	/// Returns lvMax for slot 0, otherwise the stage cap for the selected slot; it expects a
	/// selected skill.
	/// </summary>
	public uint GetCurrentSelectedMaxLv()
	{
		uint ret = 0;
		if (mISelectedSkillLvIndex == 0)
		{
			ret = mCsvSelectedSkill.lvMax;
		}
		else
		{
			ret = mCsvSelectedSkill.stageLvMaxs[mISelectedSkillLvIndex - 1];
		}

		return ret;
	}

	//返回，0可进阶，1等级已达技能等级最大限制，-1内部计算错误，2等级不足，3前置技能不足，4技能点不足
	public int IsOk2Upgrade(uint id, uint lv, out uint needSpirit)
	{
		// Checks run in a fixed order and the first failure wins, so needSpirit is filled only
		// once the cap, level and pre-skill checks pass. lv is the target level; SetUpgradeSkill
		// passes current + 1.
		needSpirit = 0;
		// An id not found in stageIds, such as the base id, is capped by lvMax. For example, with
		// lvMax 5 a target of 6 returns 1.
		int stageIndex = Array.IndexOf(mCsvSelectedSkill.stageIds, id);
		if (lv > (stageIndex < 0 ? mCsvSelectedSkill.lvMax : mCsvSelectedSkill.stageLvMaxs[stageIndex]))
			return 1;

		ECsvSkillLv csvLv = LSingleton<MCsv>.Instance.GetSkillLv(id, lv);
		if (csvLv == null)
		{
			LUtil.LogWarning("(UIRoleSkill_Active)IsOk2Upgrade,csv is null,id = " + id + ",lv = " + lv);
			return -1;
		}

		if (LSingleton<MRole>.Instance.eActor.level < csvLv.needLv)
		{
			return 2;
		}

		if (!CSkill.IsHavePreSkill(id, lv))
		{
			return 3;
		}

		// The cost is written before the credit check, so a result of 4 still reports how much is
		// needed.
		needSpirit = csvLv.needSpirit;
		if (LSingleton<MRole>.Instance.eEconomy.credit < csvLv.needSpirit)
		{
			return 4;
		}

		return 0;
	}

	public void ShowUpgradeFX()
	{
		//关闭进阶特效
		if (mTfUpgradeFX != null)
		{
			// The previous effect is despawned first, so at most one effect is alive at a time.
			AssetManager<FxManager>.Instance.ReqDespawn(mTfUpgradeFX, 0.0f);
			mTfUpgradeFX = null;
		}
		// Parented to the upgrade highlight, so the effect appears on the selected slot.
		mTfUpgradeFX = AssetManager<FxManager>.Instance.ReqEasySpawn(72, new Vector3(0f, 0f, -20), Vector3.zero, mSprSelectedUpgradeSkill.transform);
	}


	//设置技能栏技能
	public void SetSkill()
	{
		// In the set pane, passive and unlearned skills are hidden; otherwise every built button
		// is shown and tinted by its level-1 requirement. mBtnSet is shown only if no checked
		// skill is locked, and can2Upgrade stays true in the set pane.
		bool can2Upgrade = true;

		int posIndex = 0;
		for (int i = 0; i < mBtnSkills.Length; i++)
		{
			FUIButton btn = mBtnSkills[i];
			if (btn == null) continue;

			// Relies on Name holding the id set in Create.
			uint id = Convert.ToUInt32(btn.Name);

			if (mGoSet.activeSelf)
			{
				//过滤被动技能
				if (id % 10 == 1)
				{
					btn.Active = false;
					continue;
				}

				if (LSingleton<MRole>.Instance.eActor.eSkill.active.ContainsKey(id) == false)
				{
					btn.Active = false;
					continue;
				}
			}
			else
			{
				btn.Active = true;

				// The level-1 row of each skill gives the role level needed to unlock it.
				ECsvSkillLv csvSkillLv = LSingleton<MCsv>.Instance.GetSkillLv(Convert.ToUInt32(btn.Name), 1);
				if (LSingleton<MRole>.Instance.eActor.level >= csvSkillLv.needLv)
				{
					if (btn.MiddleSprite != null) btn.MiddleSprite.Color = new Color(1, 1, 1);
				}
				else
				{
					can2Upgrade = false;
					// A locked skill gets the (0,1,1) tint, while an unlocked skill gets plain
					// white.
					if (btn.MiddleSprite != null) btn.MiddleSprite.Color = new Color(0, 1, 1);
				}
			}
			// Only visible buttons advance posIndex, so hidden ones leave no gap; the third
			// visible button lands at x = -496 + 2 * 119 = -258.
			btn.SetVector2Pos(-496 + posIndex * 119, 72.2f);
			posIndex++;
		}

		//进阶
		mBtnSet.Active = can2Upgrade;
	}

	public void SetUpgradeSkill()
	{
		//等级
		if (mCsvSelectedSkill == null || mCsvSelectedSkill.stageIds == null) return;
		if (mBtnUpgradeSkills == null || mBtnUpgradeSkills.Length != 3) return;
		if (mSprUpgradeTips == null || mSprUpgradeTips.Length != 2) return;
		if (mBtnUpgradeSkillArrow == null || mBtnUpgradeSkillArrow.Length != 3) return;

		//技能进阶，单独，即现在选中的，和将要进阶的
		for (int i = 0; i < 3; i++)
		{
			FUIButton btn = mBtnUpgradeSkills[i];
			if (btn == null) continue;

			// A zero stage id means the slot has no stage, so the slot and its tip are hidden.
			// This step reads stageIds[0] and stageIds[1], so it expects at least two entries.
			if (i > 0 && mCsvSelectedSkill.stageIds[i - 1] == 0)
			{
				btn.Active = false;
				if (i > 0) mSprUpgradeTips[i - 1].Active = false;
				continue;
			}
			if (i > 0) mSprUpgradeTips[i - 1].Active = true;
			btn.Active = true;
			uint id = 0;
			if (i == 0)
			{
				id = mCsvSelectedSkill.id;
			}
			else
			{
				id = mCsvSelectedSkill.stageIds[i - 1];
			}

			ECsvSkillLv l1Lv = LSingleton<MCsv>.Instance.GetSkillLv(id, 1);
			if (l1Lv != null && LSingleton<MRole>.Instance.eActor != null)
			{
				//级数未达到要求
				if (i != 0 && LSingleton<MRole>.Instance.eActor.level < l1Lv.needLv)
				{
					btn.MiddleSprite.Active = false;
					btn.BoxCollider.enabled = false;
					if (btn.MiddleSprite != null) btn.MiddleSprite.Color = new Color(1, 1, 1);

					mBtnUpgradeSkillArrow[i].Active = false;
					mBtnUpgradeSkillLvs[i].Active = false;
					mBtnUpgradeSkills[i].Text = "";
				}
				else
				{
					btn.MiddleSprite.Active = true;
					// Every slot shows the selected skill's icon rather than a per-stage icon.
					btn.MiddleSprite.IconId = mCsvSelectedSkill.ico;
					btn.BoxCollider.enabled = true;

					uint skillLv = 0;

					ESkill skill = LSingleton<MRole>.Instance.eActor.eSkill;
					if (skill != null)
					{
						Dictionary<uint, uint> dic = null; //a dic, key is stageId,value is currentLv					
						// active maps a skill id to a dictionary of stage id and current level;
						// skillLv stays 0 when the skill or the stage is not learned.
						if (skill.active.TryGetValue(mCsvSelectedSkill.id, out dic))
						{
							if (dic != null)
							{
								if (dic.ContainsKey(id)) skillLv = dic[id];
							}
						}

						mBtnUpgradeSkillLvs[i].Active = true;
						mBtnUpgradeSkillLvs[i].Text = skillLv.ToString();

						uint needSpirit = 0;
						//检测能否进阶并显示进阶按钮
						if (IsOk2Upgrade(id, skillLv + 1, out needSpirit) == 0)
						{
							mBtnUpgradeSkillArrow[i].Name = id + "&" + skillLv + "&" + needSpirit + "&" + i;
							mBtnUpgradeSkillArrow[i].Active = true;
							if (btn.MiddleSprite != null) btn.MiddleSprite.Color = new Color(1, 1, 1);
							btn.Label.color = Color.white;

						}
						else
						{
							// An unlearned stage gets the locked tint, while a learned stage that
							// cannot upgrade stays white.
							if (skillLv == 0)//未学习，
							{
								if (btn.MiddleSprite != null) btn.MiddleSprite.Color = new Color(0, 1, 1);
							}
							else//已学习
							{
								if (btn.MiddleSprite != null) btn.MiddleSprite.Color = new Color(1, 1, 1);
							}
							mBtnUpgradeSkillArrow[i].Active = false;
						}

						btn.Text = l1Lv.title;
					}
				}
			}
		}


	}

	//设置技能栏的技能信息
	public void SetInfo()
	{
		// Resolves the stage id of the selected slot, looks up the player's level there, and fills
		// the current and next panels. Slots 1 and 2 index stageIds, so mISelectedSkillLvIndex
		// must match an existing stage.
		if (mCsvSelectedSkill == null) return;

		ESkill skills = LSingleton<MRole>.Instance.eActor.eSkill;
		Dictionary<uint, uint> active = null;
		skills.active.TryGetValue(mCsvSelectedSkill.id, out active);

		uint stageId = 0;
		uint stageLv = 0;//这个玩家技能进阶的等级

		if (mISelectedSkillLvIndex == 0)
		{
			//第一个
			stageId = mCsvSelectedSkill.id;//id不是等级
		}
		else
		{
			stageId = mCsvSelectedSkill.stageIds[mISelectedSkillLvIndex - 1];
		}

		// When the stage is unlearned, stageLv stays 0 and no current row is shown.
		if (active != null && active.TryGetValue(stageId, out stageLv))
			mCsvSelectedSkillLv = LSingleton<MCsv>.Instance.GetSkillLv(stageId, stageLv);
		else mCsvSelectedSkillLv = null;

		#region 当前效果

		if (mCsvSelectedSkillLv == null)
		{
			mLbCurLv.Active = false;
			mLbCurLvText.Active = false;
		}
		else
		{
			mLbCurLv.Active = true;
			mLbCurLv.text = LSingleton<MCsv>.Instance.Str("current_lv") + LSingleton<MCsv>.Instance.Str("effect") + ":";
			mLbCurLvText.Active = true;
			// Places the effect text to the right of its title, offset by the title's LocalScal.x,
			// and 15 units higher.
			mLbCurLvText.SetVector2Pos(mLbCurLv.LocalPosition.x + mLbCurLv.LocalScal.x, mLbCurLv.LocalPosition.y + 15);
			mLbCurLvText.text = mCsvSelectedSkillLv.desc;
		}

		#endregion

		uint curMaxLv = 0;
		if (mISelectedSkillLvIndex == 0) curMaxLv = mCsvSelectedSkill.lvMax; else
			curMaxLv = mCsvSelectedSkill.stageLvMaxs[mISelectedSkillLvIndex - 1];
		//技能是否满级
		if (stageLv < curMaxLv)
		{
			mLbUpgradeCondition.Active = true;
			mLbNextLv.Active = true;

			if (mCsvSelectedSkillLv == null)
				mLbNextLv.SetVector2Pos(100, 145);
			else
				mLbNextLv.SetVector2Pos(mLbCurLv.LocalPosition.x, mLbCurLvText.LocalPosition.y - mLbCurLvText.LocalScal.y - 20);

			mCsvNextSkillLv = LSingleton<MCsv>.Instance.GetSkillLv(stageId, stageLv + 1);
			if (mCsvNextSkillLv == null)
			{
				// Returns before filling the next effect text and the requirement labels.
				return;
			}
			mLbNextLv.text = LSingleton<MCsv>.Instance.Str("next_lv") + LSingleton<MCsv>.Instance.Str("effect") + ":";
			mLbNextLvText.Active = true;
			mLbNextLvText.SetVector2Pos(mLbNextLv.LocalPosition.x + mLbNextLv.LocalScal.x, mLbNextLv.LocalPosition.y + 15);
			mLbNextLvText.text = mCsvNextSkillLv.desc;

			#region 等级要求

			mLbLvNeedT.Active = true;
			mLbLvNeed.Active = true;

			if (mCsvNextSkillLv.needLv == 0)
			{
				mLbLvNeed.text = LSingleton<MCsv>.Instance.Str("nothing");
				// Font 10102315 supplies the normal color, and 10111310 is used below whenever a
				// requirement is not met.
				mLbLvNeed.color = LSingleton<MFont>.Instance.GetFont(10102315).color;
			}
			else
			{
				if (LSingleton<MRole>.Instance.eActor.level < mCsvNextSkillLv.needLv)
					mLbLvNeed.color = LSingleton<MFont>.Instance.GetFont(10111310).color;
				else
					mLbLvNeed.color = LSingleton<MFont>.Instance.GetFont(10102315).color;

				mLbLvNeed.text = mCsvNextSkillLv.needLv.ToString();
			}

			#endregion

			#region 技能要求

			mLbSkillNeedT.Active = true;
			mLbSkillNeed.Active = true;
			if (mCsvNextSkillLv.needSkillId == 0)
			{
				mLbSkillNeed.text = LSingleton<MCsv>.Instance.Str("nothing");
				mLbSkillNeed.color = LSingleton<MFont>.Instance.GetFont(10102315).color;
			}
			else
			{
				ECsvSkillLv needSkillLv = LSingleton<MCsv>.Instance.GetSkillLv(mCsvNextSkillLv.needSkillId, mCsvNextSkillLv.needSkillLv);
				if (needSkillLv != null)
				{
					mLbSkillNeed.text = needSkillLv.title + LSingleton<MCsv>.Instance.Str("level") + needSkillLv.level;
					// The color follows CSkill's pre-skill check for the target level stageLv + 1.
					if (CSkill.IsHavePreSkill(stageId, stageLv + 1))
						mLbSkillNeed.color = LSingleton<MFont>.Instance.GetFont(10102315).color;
					else
						mLbSkillNeed.color = LSingleton<MFont>.Instance.GetFont(10111310).color;
				}
				else
					LUtil.LogWarning("not find skill csv data, id = " + mCsvNextSkillLv.needSkillId + "," + mCsvNextSkillLv.needSkillLv);
			}
			#endregion

			#region 技能点消费
			mLbSpiritNeedT.Active = true;
			mLbSpiritNeed.Active = true;
			if (mCsvNextSkillLv.needSpirit == 0)
			{
				mLbSpiritNeed.text = LSingleton<MCsv>.Instance.Str("nothing");
				mLbSpiritNeed.color = LSingleton<MFont>.Instance.GetFont(10102315).color;
			}
			else
			{
				// Shows the credit held over the cost, for example "12/30", which is drawn in the
				// unmet color because 12 is less than 30.
				mLbSpiritNeed.text = LSingleton<MRole>.Instance.eEconomy.credit.ToString() + "/" + mCsvNextSkillLv.needSpirit.ToString();

				if (LSingleton<MRole>.Instance.eEconomy.credit < mCsvNextSkillLv.needSpirit)
					mLbSpiritNeed.color = LSingleton<MFont>.Instance.GetFont(10111310).color;
				else
					mLbSpiritNeed.color = LSingleton<MFont>.Instance.GetFont(10102315).color;
			}

			#endregion

			#region 道具消费
			mLbItemNeedT.Active = true;
			mLbItemNeed.Active = true;
			if (mCsvNextSkillLv.needItemId == 0)
			{
				mLbItemNeed.text = LSingleton<MCsv>.Instance.Str("nothing");
				mLbItemNeed.color = LSingleton<MFont>.Instance.GetFont(10102315).color;
			}
			else//显示道具
			{
				Dictionary<uint, ECsvBase> dicItem = LSingleton<MCsv>.Instance.GetDict<ECsvItem>();
				// The dictionary indexer expects needItemId to exist in the item table.
				string itemName = ((ECsvItem)dicItem[mCsvNextSkillLv.needItemId]).name;

				if (!string.IsNullOrEmpty(itemName))
					mLbItemNeed.text = itemName;
				else
				{
					mLbItemNeed.text = "";
					LUtil.LogWarning("upgrade skill need item,but no item");
				}
			}
			#endregion
		}
		else
		{
			// At the cap, the next and requirement labels are hidden while the current effect
			// stays visible.
			mLbNextLv.Active = false;
			mLbNextLvText.Active = false;

			mLbLvNeedT.Active = false;
			mLbLvNeed.Active = false;

			mLbSkillNeedT.Active = false;
			mLbSkillNeed.Active = false;

			mLbSpiritNeedT.Active = false;
			mLbSpiritNeed.Active = false;

			mLbItemNeedT.Active = false;
			mLbItemNeed.Active = false;

			mLbUpgradeCondition.Active = false;
		}
	}

	//选中技能栏指定项
	//根据技能profession选择未设置状态选择，或其他状态选择
	public void SetSelectedSkill(int index)
	{
		// Expects mBtnSkills[index] to be non-null. The upgrade row is re-enabled because
		// UnSelectedSetSkill hides it. In the set pane, all three equip slots also show their
		// front sprite.
		FUIButton btn = mBtnSkills[index];
		mSprSelectedSkill.Parent = btn.GameObj;
		mSprSelectedSkill.Active = true;

		//根据选中技能刷新资料
		mCsvSelectedSkill = LSingleton<MCsv>.Instance.Get<ECsvSkill>(Convert.ToUInt32(btn.Name));

		if (mGoUpgrade.activeSelf == false)
		{
			mGoUpgrade.SetActive(true);
		}
		SetUpgradeSkill();

		if (mGoSet.activeSelf)
		{
			foreach (var v in mBtnSetSkills)
			{
				v.FrontSprite.Active = true;
			}
		}
	}

	/// <summary>
	/// Finds the button whose Name equals the id; if none matches, the selection is left unchanged.
	/// </summary>
	public void SetSelectedSkill(uint skillID)
	{
		string name = skillID.ToString();
		int findIndex = -1;

		FUIButton btn;

		for (int i = 0; i < mBtnSkills.Length; i++)
		{
			btn = mBtnSkills[i];

			if (btn == null) continue;

			if (name == mBtnSkills[i].Name)
			{
				findIndex = i;
				break;
			}
		}

		if (findIndex == -1) return;

		SetSelectedSkill(findIndex);
	}

	/// <summary>
	/// 隐藏技能栏选中
	/// </summary>
	public void UnSelectedSetSkill()
	{
		// Clears every selection marker and mCsvSelectedSkill, so OnClickEquip treats the next
		// click as having no selection.
		foreach (var v in mBtnSetSkills)
		{
			v.FrontSprite.Active = false;
		}
		mGoUpgrade.SetActive(false);
		mSprSelectedSkill.Active = false;
		mSprSelectedUpgradeSkill.Active = false;
		mCsvSelectedSkill = null;
	}

	//选中进阶界面指定项
	//1.是否学习过（已学习过可点击，未学习过则不可点击）
	//2.能否学习
	private void SetSelectedSkillLv(int index)
	{
		// The index is stored first because SetInfo reads it.
		mISelectedSkillLvIndex = index;

		FUIButton btn = mBtnUpgradeSkills[mISelectedSkillLvIndex];
		mSprSelectedUpgradeSkill.Parent = btn.GameObj;
		mSprSelectedUpgradeSkill.Active = true;

		SetInfo();
	}

	/// <summary>
	/// 刷新装配技能
	/// </summary>
	public void RefreshEquip()
	{
		// Reads the three equipped ids from MSkill. A slot's icon sprite is created on first use,
		// and an id with no skill row is skipped, leaving that slot's previous contents.
		for (int i = 0; i < 3; i++)
		{
			uint set_id = LSingleton<MSkill>.Instance.GetSetSkill(i);
			if (set_id != 0)
			{
				ECsvSkill csvSkill = LSingleton<MCsv>.Instance.Get<ECsvSkill>(set_id);
				if (csvSkill == null) continue;

				var spr = mBtnSetSkills[i].MiddleSprite;
				if (spr == null)
				{
					spr = FUISprite.Create(mBtnSetSkills[i].GameObj, csvSkill.ico, null);
					spr.LocalScal = new Vector3(78f, 78f, 1);
					mBtnSetSkills[i].setMiddleOnlyStyle(spr);
				}
				else spr.IconId = csvSkill.ico;

				mLbSetSkills[i].text = csvSkill.title;

				mBtnSetSkills[i].MiddleSprite.Active = true;
			}
			else
			{
				if (mBtnSetSkills[i].MiddleSprite != null) mBtnSetSkills[i].MiddleSprite.Active = false;
				mLbSetSkills[i].text = "";
			}
		}

	}

	public void RefreshUI()
	{
		// Only refreshes the equip slots while the set pane is open.
		if (mGoSet != null && mGoSet.activeSelf)
		{
			RefreshEquip();
		}
	}

	#region event

	private void OnClickSkill(object ReceiveObj, object Arguments, object backArg)
	{
		// In the set pane, the describe pane is hidden, so the upgrade slot is not reselected.
		SetSelectedSkill((int)Arguments);
		//刷新等级

		if (mGoDescribe.activeSelf) SetSelectedSkillLv(0);

		//关闭进阶特效
		if (mTfUpgradeFX != null)
		{
			AssetManager<FxManager>.Instance.ReqDespawn(mTfUpgradeFX, 0.0f);
			mTfUpgradeFX = null;
		}
	}

	private void OnClickSkillLv(object ReceiveObj, object Arguments, object backArg)
	{
		// Upgrade slots are ignored while the set pane is open.
		if (mGoSet.activeSelf) return;
		SetSelectedSkillLv((int)Arguments);
		//关闭进阶特效
		if (mTfUpgradeFX != null)
		{
			AssetManager<FxManager>.Instance.ReqDespawn(mTfUpgradeFX, 0.0f);
			mTfUpgradeFX = null;
		}
	}

	/// <summary>
	/// 进阶技能
	/// </summary>
	/// <param name="ReceiveObj"></param>
	/// <param name="Arguments"></param>
	/// <param name="backArg"></param>
	private void OnClickSkillUpgrade(object ReceiveObj, object Arguments, object backArg)
	{
		// The click animation plays before parsing, so it runs even if the Name is malformed. A
		// malformed Name makes the method return without sending a request.
		FUITool.UIAnimation((ReceiveObj as FUIBase).transform, (uint)AnimationClip.UITypeSmall, null, null);

		FUIButton btn = ReceiveObj as FUIButton;
		//按钮名称格式：id&lv&needSpirit&skilllvindex
		string[] nameParts = btn.Name.Split('&');
		if (nameParts.Length != 4) return;
		//具体参数解析
		uint id = 0;
		if (!uint.TryParse(nameParts[0], out id)) return;

		uint skillLv = 0;
		if (!uint.TryParse(nameParts[1], out skillLv)) return;

		uint needSpirit = 0;
		if (!uint.TryParse(nameParts[2], out needSpirit)) return;

		int skillLvIndex = 0;
		if (!int.TryParse(nameParts[3], out skillLvIndex)) return;

		SetSelectedSkillLv(skillLvIndex);

		// Hides the arrow until the next SetUpgradeSkill shows it again.
		btn.Active = false;
		// Sends the parent skill id, the stage id, the current level (not the target) and the cost
		// read from the arrow's Name.
		LSingleton<CSkill>.Instance.ReqUpgradeSkill(SkillType.Skill, mCsvSelectedSkill.id, id, skillLv, needSpirit);
	}

	private void OnClickSet(object ReceiveObj, object Arguments, object backArg)
	{
		// A true backArg plays only the press animation; the pane switch happens on the false
		// call.
		if ((bool)backArg == true)
		{
			FUITool.UIAnimation((ReceiveObj as FUIButton).transform, (uint)AnimationClip.UITypeSmall, null, null);
		}
		else
		{
			mGoDescribe.SetActive(false);

			mGoUpgrade.SetActive(false);

			mGoSet.SetActive(true);

			SetSkill();
			mSprSelectedSkill.Active = false;
			mSprSelectedUpgradeSkill.Active = false;
			mCsvSelectedSkill = null;
			RefreshEquip();

			//关闭进阶特效
			if (mTfUpgradeFX != null)
			{
				AssetManager<FxManager>.Instance.ReqDespawn(mTfUpgradeFX, 0.0f);
				mTfUpgradeFX = null;
			}
		}
	}

	private void OnClickReturn(object ReceiveObj, object Arguments, object backArg)
	{

		//当前技能未设置，则隐藏选中图片
		UnSelectedSetSkill();
		mGoDescribe.SetActive(true);
		mGoSet.SetActive(false);

		SetSkill();

		SetSelectedSkill(0);
		SetSelectedSkillLv(0);
	}

	/// <summary>
	/// 装配
	/// </summary>
	/// <param name="ReceiveObj"></param>
	/// <param name="Arguments">index</param>
	/// <param name="backArg"></param>
	private void OnClickEquip(object ReceiveObj, object Arguments, object backArg)
	{
		// With a selected skill, that skill is equipped into server slot index + 1, replacing any
		// existing skill, and the selection is cleared. With no selection, an empty slot shows a
		// message box, and a filled slot selects its equipped skill instead.
		int index = (int)Arguments;

		//判断服务器技能是否相同，如果不同则发送，更新
		uint id = LSingleton<MSkill>.Instance.GetSetSkill(index);
		if (id == 0)
		{
			if (mCsvSelectedSkill == null)
			{
				ErrorSingleton<UIMessageBox>.Instance.CreateMessageBox(LSingleton<MCsv>.Instance.Str("skill_set_select"));
			}
			else
			{
				LSingleton<CSkill>.Instance.ReqEquipSkill(index + 1, mCsvSelectedSkill.id);
				UnSelectedSetSkill();
			}
		}
		else
		{
			//更换将替换掉先前装备技能
			if (mCsvSelectedSkill == null)
			{
				SetSelectedSkill(id);
			}
			else
			{
				LSingleton<CSkill>.Instance.ReqEquipSkill(index + 1, mCsvSelectedSkill.id);
				UnSelectedSetSkill();
			}
		}
	}
	#endregion
}
