/*
 * Builds and refreshes a role panel for one extra-type skill of the player's career, with two
 * views under one root object. The upgrade view shows the current and next level effects with
 * their level and credit requirements; the rune view lists rune icons in a paged horizontal scroll
 * group. Create must run first: it builds every widget, fills both views through UpdateInfo and
 * UpdateRune, then shows the upgrade view. The rune and return buttons swap views via SetView, and
 * the upgrade button rechecks the same table rows as UpdateInfo before calling CSkill.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoCmd;
using IFUI;

public class UIRoleSkill_Ex : LSingleton<UIRoleSkill_Ex>
{
	private GameObject mGo;
	private FUIButton[] mBtnEquips;
	private FUIScrollGroup mSGSkills;
	private List<FUIButton> mSkills;
	private GameObject mGoUpgrade;
	private GameObject mGoRune;
	private FUILabel mLbUpgradeCondition;
	private FUILabel mLBNeedLv;
	private FUILabel mLBNeedSpirit;
	private FUILabel mLBCurLvEffect;
	private FUILabel mLBNextLvEffect;
	private FUILabel mLBCurLvEffectContent;
	private FUILabel mLBNextLvEffectContent;
	private FUILabel mLBNeedLvContent;
	private FUILabel mLBNeedSpiritContent;

    private FUIScrollGroup mSGRunes;
    private FUILabel mLBRuneTitle;
    private FUILabel mLBRuneEffect;
	
    enum EN_EX_VIEW_LAYOUT
    {
        UPGRAGE,    //升级
        RUNE        //符文
    }
    /// <summary>
    /// Current view; SetView writes it and switches the two child roots to match it.
    /// </summary>
    private EN_EX_VIEW_LAYOUT mViewLayout;
	
    /// <summary>
    /// Attaches an "ex" child to the given parent and builds both views beneath it; content labels
    /// created here without a position are placed later by UpdateInfo, relative to their title
    /// labels.
    /// </summary>
    public void Create(GameObject go)
    {
        mGo= FUITool.AddEmptyObject(go, "ex");

        Texture2D texInst = Resources.Load<Texture2D>("JP_pic/skill_jn_006");
        FUISprite sprBg = FUISprite.Create(mGo, texInst, UIWidget.Pivot.Left);
        sprBg.LocalPosition = new Vector3(-270f, 0);

        FUILabel lbTip = new FUILabel(mGo, LSingleton<MCsv>.Instance.Str("skill_ex_tip"), 10102015, new FVector2(-525f, -242), UIWidget.Pivot.Right);
        lbTip.MaxLineCount = 2;
        lbTip.MaxWidth = 510;


        //----------升级-------------
        mGoUpgrade = FUITool.AddEmptyObject(mGo, "upgrade");

        lbTip = new FUILabel(mGoUpgrade, LSingleton<MCsv>.Instance.Str("upgrade_effect"), 11101715, new FVector2(320f, 190f),UIWidget.Pivot.Left);
        
        mLBCurLvEffect = new FUILabel(mGoUpgrade, "", 10101815, new FVector2(100f, 145f), UIWidget.Pivot.Right);
        mLBCurLvEffectContent = new FUILabel(mGoUpgrade, "", 10102315, UIWidget.Pivot.TopLeft);
        mLBCurLvEffectContent.MaxWidth = 290;
        mLBNextLvEffect = new FUILabel(mGoUpgrade, "", 10101815, UIWidget.Pivot.Right);
        mLBNextLvEffectContent = new FUILabel(mGoUpgrade, "", 10102315, UIWidget.Pivot.TopLeft);
        mLBNextLvEffectContent.MaxWidth = 300;
   

        mLbUpgradeCondition = new FUILabel(mGoUpgrade, LSingleton<MCsv>.Instance.Str("upgrade_condition"), 11101715, new FVector2(320f, -72f), UIWidget.Pivot.Left);
        mLBNeedLv = new FUILabel(mGoUpgrade, LSingleton<MCsv>.Instance.Str("role_lv_need") + ":", 10101815, new FVector2(300, -110), UIWidget.Pivot.BotRight);
        // Takes its x from the title label, so moving the title also moves the value.
        mLBNeedLvContent = new FUILabel(mGoUpgrade, "", 10102315, new FVector2(mLBNeedLv.LocalPosition.x, -110), UIWidget.Pivot.Right);

        mLBNeedSpirit = new FUILabel(mGoUpgrade, LSingleton<MCsv>.Instance.Str("need_spirit") + ":", 10101815, new FVector2(190f, -150), UIWidget.Pivot.BotRight);
        mLBNeedSpiritContent = new FUILabel(mGoUpgrade, "", 10102315, new FVector2(mLBNeedSpirit.LocalPosition.x, -150), UIWidget.Pivot.Right);

        FUIButton btn = new FUIButton(mGoUpgrade, 3072, LSingleton<MCsv>.Instance.Str("skill_shengjiWushuang"), 11102315);
        btn.LocalPosition = new Vector3(449f, -255f);
        // Registered for OnPress rather than OnClick, so OnClickUpgrade receives a bool in backArg
        // and branches on it.
        btn.AddEvent(FEventType.OnPress, this.OnClickUpgrade);

        btn = new FUIButton(mGoUpgrade, 3072, LSingleton<MCsv>.Instance.Str("rune"), 12101612);
        btn.LocalPosition = new Vector3(250f, -255f);
        btn.AddEvent(FEventType.OnClick, this.OnClickEquipRune);
        //----------------------------------------

        //---------------符文-------------------
        mGoRune = FUITool.AddEmptyObject(mGo, "rune");

        FUISprite.Create(mGoRune, 5008, new FVector2(320f, -110f), UIWidget.Pivot.Left);

        //文字效果加于FUIScrollGroup内会导致绘图效果异常
        mSGRunes = new FUIScrollGroup(mGoRune, new Vector2(155 + 2.2f, 26f * 2 + 10.9f), new Vector4(170f, 0f, 480f, 300f), new Vector2(10f, 0f), FUIScrollGroup.STYLE.HORIZONTAL, true);
        
        // The left and right arrow buttons are bound to the rune scroll group through
        // ContainButton with their direction, and sit outside its content.
        btn = new FUIButton(mGoRune, 3062, "", -1);
        btn.LocalPosition = new Vector3(32f, 23f);
        mSGRunes.ContainButton(btn, Direction.Left);

        btn = new FUIButton(mGoRune, 3063, "", -1);
        btn.LocalPosition = new Vector3(555f, 23f);
        mSGRunes.ContainButton(btn, Direction.Right);

        new FUILabel(mGoRune, LSingleton<MCsv>.Instance.Str("rune") + ":", 10101815, new FVector2(90f, -130f), UIWidget.Pivot.Right);
        mLBRuneTitle = new FUILabel(mGoRune, "...", 10102315, new FVector2(145f, -130f), UIWidget.Pivot.Right);
        LUtil.UseVariable(mLBRuneTitle);

        new FUILabel(mGoRune, LSingleton<MCsv>.Instance.Str("rune_effect") + ":", 10101815, new FVector2(90f, -170f), UIWidget.Pivot.Right);
        mLBRuneEffect = new FUILabel(mGoRune, "...", 10102315, new FVector2(190f, -170f), UIWidget.Pivot.Right);
        LUtil.UseVariable(mLBRuneEffect);
        
        btn = new FUIButton(mGoRune, 3072, LSingleton<MCsv>.Instance.Str("role_back"), 12101612);
        btn.LocalPosition = new Vector3(434.4f, -276.5f);

        btn.AddEvent(FEventType.OnClick, this.OnClickReturn);
        //-------------------------------------------------

        UpdateInfo();
        // Both views are filled before SetView, so the rune view already has its icons when the
        // rune button first switches to it.
        UpdateRune();
        SetView(EN_EX_VIEW_LAYOUT.UPGRAGE);
    }

    /// <summary>
    /// Reports whether Create has run; Active and UpdateInfo use widgets built there without
    /// checking.
    /// </summary>
    public bool IsCreate()
    {
        return (mGo != null);
    }

    /// <summary>
    /// Write-only. Shows or hides the panel; on show it refreshes the upgrade info after activation
    /// and calls RuneList on CHerosoul. Create must have run, because mGo is used unchecked.
    /// </summary>
    public bool Active
    {
        set
        {
            mGo.SetActive(value);

            if (value)
            {
                UpdateInfo();
                LSingleton<CHerosoul>.Instance.RuneList();
            }
        }
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdateInfo()
    {
        // Only the first Ex skill of the career is shown; a null list leaves every label as it
        // was.
        List<uint> skillList = LSingleton<MCsv>.Instance.GetSkill_ByJobType(LSingleton<MRole>.Instance.eActor.career, SkillType.Ex);
        if(skillList == null)
        {
            return;
        }

        ECsvSkill csv = LSingleton<MCsv>.Instance.Get<ECsvSkill>(skillList[0]);

        if (csv == null)
        {
            LUtil.LogWarning("(UIRoleSkill_Ex.UpdateInfo)csvEx == null , job = " + LSingleton<MRole>.Instance.eActor.career);
            return;
        }

        // The role's current extra level; 0 means unlearned and shows the no-effect text instead
        // of a level row.
        uint curLv = LSingleton<MRole>.Instance.eActor.eSkill.exLv;


        mLBCurLvEffect.text = LSingleton<MCsv>.Instance.Str("current_lv") + curLv.ToString() + LSingleton<MCsv>.Instance.Str("effect") + ":";
        // Places the content just right of its title, at the title x plus the title's LocalScal.x
        // and 15 units higher, so it follows the length of the localized title.
        mLBCurLvEffectContent.SetVector2Pos(mLBCurLvEffect.LocalPosition.x + mLBCurLvEffect.LocalScal.x,
                                            mLBCurLvEffect.LocalPosition.y + 15f);

        if (curLv == 0)
        {
            mLBCurLvEffectContent.text = LSingleton<MCsv>.Instance.Str("no_effect");
        }
        else
        {
            ECsvSkillLv csvLv = LSingleton<MCsv>.Instance.GetSkillLv(csv.id, curLv);
            if (csvLv == null)
            {
                LUtil.LogWarning("(ESetInfo)csvSkillLv == null,id = " + csv.id + ",lv = " + curLv);
                // A missing row for the current level returns before the next-level section, so
                // that section keeps what the previous refresh wrote.
                return;
            }
            mLBCurLvEffectContent.text = csvLv.desc;  
        }
        
        //-------------下一级内容----------
        mLBNextLvEffect.SetVector2Pos(mLBCurLvEffect.LocalPosition.x,
                                      mLBCurLvEffectContent.LocalPosition.y - mLBCurLvEffectContent.LocalScal.y - 20f);
        // The next-level title was placed 20 units below the current content (its y minus
        // LocalScal.y). For example, content at y 160 with LocalScal.y 60 puts the title at 80. At
        // or beyond lvMax every requirement label is hidden.
        if (curLv >= csv.lvMax)
        {
            mLBNextLvEffect.text = LSingleton<MCsv>.Instance.Str("no_next_lv");
            mLBNextLvEffectContent.Active = false;
            mLBNeedLv.Active = false;
            mLBNeedLvContent.Active = false;
            mLBNeedSpirit.Active = false;
            mLBNeedSpiritContent.Active = false;
            mLbUpgradeCondition.Active = false;
        }
        else
        {
            // The requirement labels are re-shown only when the next level row exists.
            ECsvSkillLv csvLv = LSingleton<MCsv>.Instance.GetSkillLv(csv.id, curLv + 1);
            if (csvLv != null)
            {
                mLbUpgradeCondition.Active = true;
                mLBNextLvEffect.text = LSingleton<MCsv>.Instance.Str("next_lv") + (curLv + 1).ToString() + LSingleton<MCsv>.Instance.Str("effect") + ":";
                mLBNextLvEffectContent.Active = true;

                mLBNextLvEffectContent.SetVector2Pos(mLBNextLvEffect.LocalPosition.x + mLBNextLvEffect.LocalScal.x,
                                                     mLBNextLvEffect.LocalPosition.y + 15f);
                mLBNextLvEffectContent.text = csvLv.desc;
                mLBNeedLv.Active = true;
                mLBNeedLvContent.Active = true;
                // Requirement colors use font 10111310's color when the role's level is below
                // needLv, and otherwise the content font 10102315's color; the credit check below
                // follows the same rule.
                if (LSingleton<MRole>.Instance.eActor.level < csvLv.needLv)
                    mLBNeedLvContent.color = LSingleton<MFont>.Instance.GetFont(10111310).color;
                else
                    mLBNeedLvContent.color = LSingleton<MFont>.Instance.GetFont(10102315).color;
                mLBNeedLvContent.text = csvLv.needLv.ToString();

                mLBNeedSpirit.Active = true;
                mLBNeedSpiritContent.Active = true;
                if (LSingleton<MRole>.Instance.eEconomy.credit < csvLv.needSpirit)
                    mLBNeedSpiritContent.color = LSingleton<MFont>.Instance.GetFont(10111310).color;
                else
                    mLBNeedSpiritContent.color = LSingleton<MFont>.Instance.GetFont(10102315).color;

                // Shown as owned/needed, e.g. 350/500 when the role holds 350 credit and the row
                // needs 500.
                mLBNeedSpiritContent.text = LSingleton<MRole>.Instance.eEconomy.credit.ToString() + "/" + csvLv.needSpirit.ToString();
            }
        }      
    }

    /// <summary>
    /// Rebuilds the rune icons from MSkill.Runes, whose entries are skill table ids; it returns
    /// quietly if Create has not run.
    /// </summary>
    public void UpdateRune()
    {
        if (mGo == null)
            return;
        mSGRunes.Clear();

        List<int> runeList = LSingleton<MSkill>.Instance.Runes;

        ECsvSkill csv;
        FUIButton btn;
        int page = 0;
        for(int i = 0, imax = runeList.Count; i < imax; i++)
        {
            csv = LSingleton<MCsv>.Instance.Get<ECsvSkill>((uint)runeList[i]);
            btn = new FUIButton(mSGRunes.GameObj, csv.ico, "", -1);

            // Eight icons per page, in 4 columns by 2 rows, with pages 480 apart to match the 480
            // in the clip rectangle. For i = 6: page 0, x = 120*2 = 240, row 6%8/4 = 1, y = -120.
            // For i = 9: page 1, x = 480 + 120*1 = 600, y = 0.
            page = i / 8;
            btn.LocalPosition = new Vector3(page * 480 + 120 * (i % 4),
                                            -120 * (i % 8 / 4));
            mSGRunes.AddObject(btn.GameObj);
        }
            
    }

    //设置界面布局
    void SetView(EN_EX_VIEW_LAYOUT viewLayout)
    {
        // Stores the view and activates its child root while deactivating the other, so only one
        // set of widgets is visible.
        mViewLayout = viewLayout;
        switch(mViewLayout)
        {
            case EN_EX_VIEW_LAYOUT.UPGRAGE:
                mGoRune.SetActive(false);
                mGoUpgrade.SetActive(true);
                break;
            case EN_EX_VIEW_LAYOUT.RUNE:
                mGoRune.SetActive(true);
                mGoUpgrade.SetActive(false);
                break;
        }
    }

    //切换到符文页面
    void OnClickEquipRune(object ReceiveObj,object Arguments,object backArg)
    {
        SetView(EN_EX_VIEW_LAYOUT.RUNE);
    }

    //升级
    void OnClickUpgrade(object ReceiveObj, object Arguments, object backArg)
    {
        // When backArg is true, only the small UI animation plays on the pressed button; otherwise
        // the upgrade checks run.
        if ((bool)backArg)
        {
            FUITool.UIAnimation(((FUIButton)ReceiveObj).transform, (uint)AnimationClip.UITypeSmall);
        }
        else
        {
            // Resolves the skill and level afresh rather than reading the labels, using the same
            // first-entry rule as UpdateInfo.
            List<uint> skillList = LSingleton<MCsv>.Instance.GetSkill_ByJobType(LSingleton<MRole>.Instance.eActor.career, SkillType.Ex);
            ECsvSkill csv = LSingleton<MCsv>.Instance.Get<ECsvSkill>(skillList[0]);
            uint curLv = LSingleton<MRole>.Instance.eActor.eSkill.exLv;

            ECsvSkillLv csvLv = LSingleton<MCsv>.Instance.GetSkillLv(csv.id, curLv + 1);
            // The checks run in order: next row exists, role level, then credit via
            // SCommon.MoneyCostEnough. Any failure stops before the request.
            if (csvLv == null)
            {
                LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("no_next_lv"), true, 1.5f);
            }
            else
            {
                if (LSingleton<MRole>.Instance.eActor.level < csvLv.needLv)
                {
                    LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("lv_need"), true, 1.5f);
                    return;
                }
                if (!SCommon.MoneyCostEnough(SCommon.Money.credit, (int)csvLv.needSpirit))
                {
                    return;
                }

                // Passes the skill id as both id arguments, the current (not target) level and the
                // row's spirit cost.
                LSingleton<CSkill>.Instance.ReqUpgradeSkill(SkillType.Ex, csv.id, csv.id, curLv, csvLv.needSpirit);

            }


        }
    }

    //返回升级界面
    void OnClickReturn(object ReceiveObj, object Arguments, object backArg)
    {
        // The return button on the rune view goes back to the upgrade view.
        SetView(EN_EX_VIEW_LAYOUT.UPGRAGE);
    }
}
