/*
 * Builds a passive-skill (talent) panel for the player's career: a paged grid of talent buttons,
 * and beside it the selected talent's current and next level effects with level and credit
 * requirements. Create adds one button per non-zero talent id, stores the id in the button's Name
 * and its list index as the click argument, then selects the first. SetSelected moves the
 * highlight sprite and stores the id. SetInfo and OnClickUpgrade both read the role's learned
 * levels and look up level rows by id*100 plus a zero-based level.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoCmd;
using IFUI;

public class UIRoleSkill_Passivity : LSingleton<UIRoleSkill_Passivity>
{
    private GameObject mGo;
    

    private FUIScrollGroup mSGSkills;
    private List<FUIButton> mBtnSkills;

    private FUILabel mLbTitle;
    private FUILabel mLbCurLv;
    private FUILabel mLbCurLvText;
    private FUILabel mLbNextLv;
    private FUILabel mLbNextLvText;
    private FUILabel mLbUpgradeCondition;
    private FUILabel mLbLvNeed;
    private FUILabel mLbLvNeedT;
    private FUILabel mLbSpiritNeed;
    private FUILabel mLbSpiritNeedT;
    /// <summary>
    /// Highlight frame; SetSelected reparents it to the chosen button.
    /// </summary>
    private FUISprite mSprSelected;
    private FUISprite mSprSelectedT;
    /// <summary>
    /// Talent id of the selected button, parsed from its Name; read by SetInfo and OnClickUpgrade.
    /// </summary>
    private uint mISelectedSkillID;
    /// <summary>
    /// Learned level of that talent as of the last SetInfo; 0 when unlearned.
    /// </summary>
    private uint mISelectedLv;
    
    public void Create(GameObject go)
    {
        mGo = FUITool.AddEmptyObject(go, "passivity");

        mBtnSkills = new List<FUIButton>();

        mSGSkills = new FUIScrollGroup(mGo, new Vector2(-540f, 220f),
                                       new Vector4(270f, -245f, 510f, 520f), new Vector2(10f, 0f),
                                       FUIScrollGroup.STYLE.HORIZONTAL, true);
       FUIButton btnInst;

       List<ECsvTalent> talents = LSingleton<MCsv>.Instance.JobToTalents((int)LSingleton<MRole>.Instance.eActor.career);
       // curX starts at 10 and moves 510 (the clip width) per page; x and y are the column and row
       // inside a page.
       int x = 0, y = 0, curX = 10, talentsCount = talents.Count, index = 0;
       // Positions come from index, not button count, so a skipped zero id leaves a gap in the
       // grid. With twelve per page, index 13 gives page 1, curX 520, column 1 and row 13/4%3 = 0,
       // so the button sits at (650, -10).
       for (; index < talentsCount; index++)
       {
			ECsvTalent csv = talents[index];
            uint idInst = csv.id;
			if (idInst == 0) continue;
            y = index / 4 % 3;
            x = index % 4;  //范围0,1,2,3
            curX = 10 + index / 12 * 510;
            
            btnInst = new FUIButton(mSGSkills.GameObj, csv.ico, csv.title, 10131510);
			btnInst.Name = idInst.ToString();	//需要获取id，但是不怎么适合
			btnInst.Pivot = UIWidget.Pivot.TopLeft;
			btnInst.LocalPosition = new Vector3(curX + x * 130, -10 - y * 160);
            btnInst.Label.LocalPosition = new Vector3(0,-76f);
            // The click argument is the button's position in mBtnSkills (Count before Add), which
            // SetSelected indexes; it differs from index once any zero id has been skipped.
            btnInst.AddEvent(FEventType.OnClick, this.OnClickSkill, mBtnSkills.Count);
            mSGSkills.AddObject(btnInst.GameObj);
            mBtnSkills.Add(btnInst);

        }

        btnInst = new FUIButton(mGo, 3062, "", -1);
        btnInst.LocalPosition = new Vector3(-550f, -48f);
        mSGSkills.ContainButton(btnInst, Direction.Left);

        btnInst = new FUIButton(mGo, 3063, "", -1);
        btnInst.LocalPosition = new Vector3(10f, -48f);
        mSGSkills.ContainButton(btnInst, Direction.Right);

        btnInst = new FUIButton(mGo, 3072, LSingleton<MCsv>.Instance.Str("skill_shengji"), 12101612);
        btnInst.LocalPosition = new Vector3(350f, -265f);
        btnInst.AddEvent(FEventType.OnClick, OnClickUpgrade);

        // Labels start with placeholder text; SetInfo fills and positions them.
        mLbTitle = new FUILabel(mGo, "1",  11111710, new FVector2(327f, 190f), UIWidget.Pivot.Left);

        mLbCurLv = new FUILabel(mGo, ".", 10131510, new FVector2(100f, 140f), UIWidget.Pivot.Right);
        // Created without a position; SetInfo places it to the right of mLbCurLv.
        mLbCurLvText = new FUILabel(mGo, "1", 10111810, UIWidget.Pivot.TopLeft);
        mLbCurLvText.MaxWidth = 300;
        mLbNextLv = new FUILabel(mGo, ".", 10131510, UIWidget.Pivot.Right);
        mLbNextLvText = new FUILabel(mGo, ".", 10111810, UIWidget.Pivot.TopLeft);
        mLbNextLvText.MaxWidth = 300;

        mLbUpgradeCondition = new FUILabel(mGo, LSingleton<MCsv>.Instance.Str("upgrade_condition"), 11111710, new FVector2(320f, -18f), UIWidget.Pivot.Left);
        mLbLvNeedT = new FUILabel(mGo, LSingleton<MCsv>.Instance.Str("need_lv") + ":", 10131510, new FVector2(210f, -60f), UIWidget.Pivot.BotRight);
        mLbLvNeed = new FUILabel(mGo, ".", 10111810, new FVector2(mLbLvNeedT.LocalPosition.x, -60f), UIWidget.Pivot.Right);

        mLbSpiritNeedT = new FUILabel(mGo, LSingleton<MCsv>.Instance.Str("need_spirit") + ":", 10131510, new FVector2(190f, -100f), UIWidget.Pivot.BotRight);
        mLbSpiritNeed = new FUILabel(mGo, "4", 10111810, new FVector2(mLbSpiritNeedT.LocalPosition.x, -100f), UIWidget.Pivot.Right);

        mSprSelected = FUISprite.Create(mGo, 12010, null, UIWidget.Pivot.Left);

        // Selecting index 0 needs at least one talent with a non-zero id, and fills the detail
        // labels right away.
        SetSelected(0);
    }

    public bool IsCreate()
    {
        return (mGo != null);
    }

    /// <summary>
    /// Write-only. Create must have run, because mGo is used unchecked; on show it re-runs SetInfo
    /// for the current selection.
    /// </summary>
    public bool Active
    {
        set
        {
            mGo.SetActive(value);

            if (value)
                SetInfo();
        }
    }

    public void SetInfo()
    {
		// Learned passive levels keyed by talent id; an id that is not present leaves mISelectedLv
		// at 0.
		Dictionary<uint, uint> learnedLvs = LSingleton<MRole>.Instance.eActor.eSkill.passive;
		mISelectedLv = 0;// 当前该技能的等级。
		learnedLvs.TryGetValue(mISelectedSkillID, out mISelectedLv); 
		

		// Both talent tables must be loaded; if either is missing, a warning is logged and the
		// labels are left untouched.
		Dictionary<uint, ECsvBase> talentDict = LSingleton<MCsv>.Instance.GetDict<ECsvTalent>();
	    if(talentDict == null)
	    {
			LUtil.LogWarning("(SetInfo) Talent csv not exist");
		    return;
	    }
		Dictionary<uint, ECsvBase> talentLvDict = LSingleton<MCsv>.Instance.GetDict<ECsvTalentLv>();
	    if(talentLvDict == null)
	    {
			LUtil.LogWarning("(SetInfo) TalentLv csv not exist");
		    return;
	    }
		ECsvBase talentBase = null;	
		if(!talentDict.TryGetValue(mISelectedSkillID, out talentBase)){
			LUtil.LogWarning("(passivity skill)csv id line not exist , id = "+mISelectedSkillID);				
			return;
		}
		ECsvTalent talentCsv = (ECsvTalent)talentBase;
		mLbTitle.text = talentCsv.title;
		
        //当前属性
        mLbCurLv.text = LSingleton<MCsv>.Instance.Str("current_lv") + mISelectedLv.ToString() + LSingleton<MCsv>.Instance.Str("effect") + ":";
        mLbCurLvText.transform.localPosition = new Vector3(mLbCurLv.LocalPosition.x + mLbCurLv.LocalScal.x, mLbCurLv.LocalPosition.y + 10);

	    if(mISelectedLv == 0) 
	    	mLbCurLvText.text = LSingleton<MCsv>.Instance.Str("no_effect");
	    else{
			// Level rows are keyed id*100 + level-1. For talent 5 at level 2 the current row is
			// 501, and the next row, read below as id*100 + level, is 502.
			ECsvTalentLv curLvLine = (ECsvTalentLv)talentLvDict[mISelectedSkillID*100 + mISelectedLv-1];
            if(curLvLine == null)
		    {
				LUtil.LogWarning("(Setinfo)csvLvLine == null,id = "+ mISelectedSkillID +  ",lv = " + mISelectedLv);				
                return;
            }
			mLbCurLvText.text = curLvLine.desc;			
		}
        //-----------------------
        //下一级属性
        mLbNextLv.transform.localPosition = new Vector3(mLbCurLv.LocalPosition.x, mLbCurLvText.LocalPosition.y - mLbCurLvText.LocalScal.y - 20f); 

		// The next-level title sits 20 units below the bottom of the current text. At lvMax or
		// above, all requirement labels are hidden and the method returns early.
		int lvMax = talentCsv.lvMax;
        if (mISelectedLv >= lvMax)
        {
            mLbNextLv.text = LSingleton<MCsv>.Instance.Str("no_next_lv");
			mLbNextLvText.Active = false;
            mLbUpgradeCondition.Active = false;
            mLbLvNeed.Active = false;
            mLbLvNeedT.Active = false;
            mLbSpiritNeed.Active = false;
            mLbSpiritNeedT.Active = false;
            return;
        }

        mLbUpgradeCondition.Active = true;
		
		ECsvTalentLv nextLvLine = (ECsvTalentLv)talentLvDict[mISelectedSkillID*100+mISelectedLv];
        mLbNextLv.text = LSingleton<MCsv>.Instance.Str("next_lv")  + (mISelectedLv + 1).ToString() + LSingleton<MCsv>.Instance.Str("effect") + ":";
        mLbNextLvText.text = nextLvLine.desc;
        mLbNextLvText.Active = true;
        mLbNextLvText.transform.localPosition = new Vector3(mLbNextLv.LocalPosition.x + mLbNextLv.LocalScal.x, mLbNextLv.LocalPosition.y + 10);
        mLbLvNeed.Active = true;
        mLbLvNeedT.Active = true;
        // Requirement values use font 10111310's color when unmet, and otherwise the 10111810
        // color.
        int needLv = nextLvLine.needLv;
		if (LSingleton<MRole>.Instance.eActor.level < needLv)
            mLbLvNeed.color = LSingleton<MFont>.Instance.GetFont(10111310).color;
        else
            mLbLvNeed.color = LSingleton<MFont>.Instance.GetFont(10111810).color;
        mLbLvNeed.text = needLv.ToString();

        mLbSpiritNeedT.Active = true;
        int needSpirit = nextLvLine.needSpirit;
        mLbSpiritNeed.Active = true;
        if (LSingleton<MRole>.Instance.eEconomy.credit < needSpirit)
            mLbSpiritNeed.color = LSingleton<MFont>.Instance.GetFont(10111310).color;
        else
            mLbSpiritNeed.color = LSingleton<MFont>.Instance.GetFont(10111810).color;
        // Shown as needed/owned, e.g. 500/350 when 500 credit is needed and 350 is held.
        mLbSpiritNeed.text = needSpirit.ToString() + "/" + LSingleton<MRole>.Instance.eEconomy.credit.ToString();
    }

    //设置选中
    private void SetSelected(int index)
    {
        // index is a position in mBtnSkills; the button's Name holds the talent id written in
        // Create.
        FUIButton btn = mBtnSkills[index];
        mSprSelected.Parent = btn.GameObj;
		mISelectedSkillID = System.Convert.ToUInt32(btn.Name);
        SetInfo();
    }
    private void OnClickSkill(object ReceiveObj, object Arguments, object backArg)
    {
        // Arguments carries the list index bound in Create.
        SetSelected((int)Arguments);
    }

    /// <summary>
    /// Re-reads the learned level instead of using mISelectedLv. It then checks max level, the
    /// level row, role level and credit in that order, and any failure returns before the request.
    /// </summary>
    private void OnClickUpgrade(object ReceiveObj, object Arguments, object backArg)
    {
        uint curLv = 0;

        if (LSingleton<MRole>.Instance.eActor.eSkill.passive.ContainsKey(mISelectedSkillID))
            curLv = LSingleton<MRole>.Instance.eActor.eSkill.passive[mISelectedSkillID];



        Dictionary<uint, ECsvBase> talentDict = LSingleton<MCsv>.Instance.GetDict<ECsvTalent>();
		if(talentDict == null){
			LUtil.LogWarning("(on click passivity skill) Talent csv not exist");
			return;
		}
		ECsvTalent talent = (ECsvTalent)talentDict[mISelectedSkillID];
		if(talent == null){
			LUtil.LogWarning("(passivity skill)csv id line not exist , id = "+mISelectedSkillID);				
			return;
		}

		int lvMax = talent.lvMax;
		if(curLv >= lvMax){
			LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("no_next_lv"), true, 1.5f);		
			return;
		}
		
        Dictionary<uint, ECsvBase> talentLvDict = LSingleton<MCsv>.Instance.GetDict<ECsvTalentLv>();
	    if(talentLvDict == null)
	    {
			LUtil.LogWarning("(on click passivity skill) TalentLv csv not exist");
		    return;
	    }			
		// The next row key is id*100 + current level, so an unlearned talent 7 gives 700, its
		// level-1 row.
		uint nextLvId = mISelectedSkillID * 100 + curLv;
		ECsvTalentLv nextLvLine = (ECsvTalentLv)talentLvDict[nextLvId];
		if(nextLvLine == null){
			LUtil.LogWarning("(on click passivity skill) lv line not exist , id = "+nextLvId);				
			return;
		}
		int needLv = nextLvLine.needLv;
        if (LSingleton<MRole>.Instance.eActor.level < needLv)
        {
			LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("lv_need"), true, 1.5f);		
            return;
        }

        int needSpirit = nextLvLine.needSpirit;

        // The credit check is left to SCommon.MoneyCostEnough; this method shows no message of its
        // own when it fails.
        if (!SCommon.MoneyCostEnough(SCommon.Money.credit, needSpirit))
        {
            return;
        }
        // Passes the talent id twice, the current level and the cost as uint.
        LSingleton<CSkill>.Instance.ReqUpgradeSkill(SkillType.Passive, mISelectedSkillID, mISelectedSkillID, curLv, (uint)needSpirit);


    }

}
