/*
 * Builds and runs a wing upgrade screen. CreateUI lays out the widgets and spawns a rotatable copy
 * of the player's role. It then either calls Refresh(true) with the wing already held by MWing or
 * asks CWing to fetch it. Refresh reads the stage and level config rows and chooses level mode
 * (level below the stage's lvMax) or stage/bless mode, then fills the exp, cost, button and
 * attribute widgets. Refresh(List<uint>) starts a step animation that OnShowAttrUpdate plays on
 * mCurEWing, one tick per attribute-label update, and ends with Refresh(false). OnUp and OnSureUp
 * send upgrade requests, and the preview buttons browse nearby stages through mPreviewOffset.
 */
using IFUI;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Screen state lives in fields rather than in the widgets: mTmpEWing is the latest copy taken from
/// MWing, mCurEWing is what is on screen, and the animation moves the second toward the first.
/// </summary>
public class UIWing : LSingleton<UIWing>
{
    /// <summary>
    /// References to the widgets that Refresh and the handlers rewrite later. The whole set is
    /// dropped to null by OnDestory and DestoryUI, and CreateUI builds it again.
    /// </summary>
    private class UISet
    {
        public FUIPanel     Panel_Base;
        public FUIPanel     Panel_Main;

        public FUIButton    Button_Up;
        public FUIButton    Button_AutoUp;
        public FUIButton    Button_Cost;
        public FUIButton    Button_Prev;
        public FUIButton    Button_Next;
        public FUILabel     Label_Cost;
        /// <summary>
        /// Press handler on the cost button. Refresh destroys the previous one before adding a new
        /// one, so only the handler for the current cost item stays attached.
        /// </summary>
        public IFOnEvent    Event_Cost;
        public FUILabel     Label_Attr;

        public FUILabel     Label_LevelMax;
        public FUILabel     Label_Level;
        public FUILabel     Label_RightHeader;
        public FUILabel     Label_RightStage;
        public UIFontSprite Font_RightCombat;

        public FUILabel     Label_LeftHeader;
        public FUILabel     Label_LeftStage;

        public FUIButton    Button_Select;
        public FUISprite    Sprite_Exp;
        public FUILabel     Label_Exp;
        public FUILabel     Label_ExpType;
        public FUILabel     Label_Bless1;
        public FUILabel     Label_Bless2;
        public FUILabel     Label_Vip;

        public FUILabel     Label_CombatUp;
    }

    /// <summary>
    /// Cast to int and sent with every upgrade request. Refresh picks Diamond only when the owned
    /// items fall short of the per-attempt need.
    /// </summary>
    public enum Kind
    {
        Item    = 0,
        Diamond = 1,
    }

    /// <summary>
    /// Selects which popup ShowResult builds.
    /// </summary>
    enum Result
    {
        Crit    = 0,
        UpLevel = 1,
        UpStage = 2,
    }

    UISet mUi;
    EActor mEActor;

    /// <summary>
    /// True while the wing's level is below its stage's lvMax. Nearly every branch in Refresh,
    /// OnShowAttrUpdate and OnUp switches on it.
    /// </summary>
    bool    mIsUpLevel = false;
    /// <summary>
    /// Count of the cost item the player owns. In stage mode with no stage-up item, Refresh sets it
    /// to 1 and mCostNum to 0, and both buttons are disabled.
    /// </summary>
    uint    mCostTotal = 0;
    /// <summary>
    /// Items needed for one attempt: always 1 in level mode, the stage row's num in stage mode.
    /// </summary>
    uint    mCostNum = 1;
    /// <summary>
    /// Attempt count for the auto button in diamond mode. It is capped at 10 and at diamond /
    /// mCost, and in level mode also at the remaining VIP attempts.
    /// </summary>
    uint    mCostTimes = 0;
    /// <summary>
    /// Diamond price of one attempt, taken from costLvUp or costStageUp.
    /// </summary>
    uint    mCost = 0;

    EWing mCurEWing;
    EWing mTmpEWing;
    /// <summary>
    /// One entry per attempt. In level mode it is a multiplier of the stage's exp; in stage mode it
    /// is an amount of bless progress.
    /// </summary>
    List<uint> mExpList;

    ECsvVip mCsvVip;
    ECsvItem mCsvItem;
    ECsvWingLevel mCsvWingLevel;
    ECsvWingStage mCsvWingStage;

    uint    mCombat = 0;
    string  mAttrStr = "+";

    /// <summary>
    /// Replaced in CreateUI by the Cost_Bless value. Refresh shows it minus mTmpEWing.days.
    /// </summary>
    int mBlessClear = 3;
    /// <summary>
    /// Format arguments for Wing_Vip1: [1] holds privilege18, and [0] holds privilege18 minus
    /// attempts already used.
    /// </summary>
    string[] mVipStr = new string[2];

    CTrackItem.TrackArg mTrackArg;
    AssetHandler mStageUpFx;
    Kind mKind = Kind.Item;

    /// <summary>
    /// Drops only the references. DestoryUI additionally despawns the preview actor and stops the
    /// animation.
    /// </summary>
    public void OnDestory()
    {
        mUi = null;
        mEActor = null;
    }

    public void DestoryUI()
    {
        AssetManager<ActorManager>.Instance.ReqDespawn(mEActor);
        mEActor = null;
        mUi = null;
        // Stops any running animation so that a later CreateUI does not resume ticking on stale
        // data.
        mShowUpdate = false;
    }

    /// <summary>
    /// Rebuilds the whole screen on every call and returns the root object for the caller to host.
    /// mUi is reused, but every widget reference in it is replaced.
    /// </summary>
    public GameObject CreateUI(GameObject parent)
    {
        if (mUi == null)
        {
            mUi = new UISet();
        }

        // Destroys a previous build at once so two root panels never coexist under the parent.
        if (mUi.Panel_Base != null && mUi.Panel_Base.GameObj != null)
            GameObject.DestroyImmediate(mUi.Panel_Base.GameObj);
   
        mUi.Panel_Base = FUI.NoSpritePanel(parent, "Panel_Wing", new FVector4(1280, 720, 640, -356));

        // Created once per build. Refresh retargets trackId at the current cost item, and OnUp
        // uses it to show where the item comes from when the player is short.
        mTrackArg = new CTrackItem.TrackArg(0, UISingleton<UIBaseSystem>.Instance, BaseSystemTabType.WingTab);

        mUi.Panel_Main = new FUIPanel(mUi.Panel_Base.GetAnchor(UIWidget.Pivot.Center), "Panel_Main", 5003);
        mUi.Panel_Main.LocalScal = new Vector3(1250, 602, 0);
        mUi.Panel_Main.LocalPosition = new Vector3(0, -50, 0);
        {
            FUISprite background = FUISprite.Create(mUi.Panel_Main.GetAnchor(UIWidget.Pivot.Top), 5005, null);
            background.LocalScal = new Vector3(mUi.Panel_Main.LocalScal.x - 20, 46);
            background.LocalPosition = new Vector3(0, -22, background.LocalPosition.z);
        }
        
        // Left
        FUIPanel panel_left = new FUIPanel(mUi.Panel_Main.GameObj, "Panel_Left", 5004);
        panel_left.LocalScal = new Vector3(750, 550);
        panel_left.LocalPosition = new Vector3(-230, 6);
        panel_left.AddCollider();
        // Dragging anywhere on the left panel turns the preview actor (see OnDarg). The collider
        // added just above is what lets the panel receive the drag.
        panel_left.AddEvent(FEventType.OnDrag, OnDarg);
        {
            UIPanel panel_header = FUITool.GetAPanel(panel_left.GameObj, "Panel_Header");
            panel_header.transform.localPosition = new Vector3(40, 230, -250);
            {
                FUISprite header_bg = FUISprite.Create(panel_header.gameObject, 3059, new FVector2(-35, 0));
                header_bg.LocalScal = new Vector3(300, 60);
                mUi.Label_LeftHeader = new FUILabel(panel_header.gameObject, "Name", 11101415, new FVector2(40, 0), UIWidget.Pivot.Right);
                FUISprite header_stage = FUISprite.Create(panel_header.gameObject, 2091, new FVector2(64, 0));
                header_stage.LocalScal = new Vector3(62, 115, 1);
                mUi.Label_LeftStage = new FUILabel(panel_header.gameObject, "Stage", 11111415, new FVector2(64, 10), UIWidget.Pivot.Top);
            }

            // Despawns an actor left from an earlier build before replacing it, so repeated
            // CreateUI calls do not pile up actors.
            if (mEActor != null)
            {
                AssetManager<ActorManager>.Instance.ReqDespawn(mEActor);
                mEActor = null;
            }
            // The preview actor is built from the player's role and is enlarged 1.25 times
            // relative to its spawned avatar scale.
            mEActor = new EActor(LSingleton<MRole>.Instance.eRole);
            mEActor.avatar.scale *= 1.25f;
            AssetManager<ActorManager>.Instance.UISpawn(mEActor, panel_left.transform, new Vector2(0, -160), new Vector3(0, 175, 0));

            mUi.Label_ExpType = new FUILabel(panel_left.GameObj, LSingleton<MCsv>.Instance.Str("exp", null), 11101815, new FVector2(-235, -208));
            FUI.SpriteWithId(panel_left.GameObj, 2073, UIWidget.Pivot.Left, new FVector4(420, 42, -190, -210));
            mUi.Sprite_Exp = FUI.SpriteWithId(panel_left.GameObj, 1014, UIWidget.Pivot.Left, new FVector4(410, 24, -186, -210));
            // Filled horizontally so that a FillAmount between 0 and 1 draws the exp or bless bar;
            // Refresh and OnShowAttrUpdate set that fraction.
            mUi.Sprite_Exp.Type = UISprite.Type.Filled;
            mUi.Sprite_Exp.FillDirection = UISprite.FillDirection.Horizontally;
            mUi.Label_Exp = new FUILabel(panel_left.GameObj, "1 / 1", 12102315, new FVector2(0, -211));
            mUi.Label_Exp.transform.localPosition += new Vector3(0, 0, -10);

            // Must be read before Refresh runs, because Refresh uses it for the Bless2 text.
            mBlessClear = LSingleton<MCsv>.Instance.Cost(MCsv.Cost_Bless);
            mUi.Label_Bless1 = new FUILabel(panel_left.GameObj, LSingleton<MCsv>.Instance.Str("Wing_Bless1", null), 10102015, new FVector2(0, -175));
            mUi.Label_Bless2 = new FUILabel(panel_left.GameObj, LSingleton<MCsv>.Instance.Str("Wing_Bless2", null), 10101815, new FVector2(0, -245));

            mUi.Button_Prev = new FUIButton(panel_left.GameObj, 3062, "");
            mUi.Button_Prev.LocalScal = new Vector3(63, 74, 1);
            mUi.Button_Prev.LocalPosition = new Vector3(-340, 0, mUi.Button_Prev.LocalPosition.z);
            // The bool passed here arrives as args in OnPreview: false steps to the lower stage,
            // true to the higher one.
            mUi.Button_Prev.AddEvent(FEventType.OnClick, OnPreview, false);

            mUi.Button_Next = new FUIButton(panel_left.GameObj, 3063, "");
            mUi.Button_Next.LocalScal = new Vector3(63, 74, 1);
            mUi.Button_Next.LocalPosition = new Vector3(340, 0, mUi.Button_Next.LocalPosition.z);
            mUi.Button_Next.AddEvent(FEventType.OnClick, OnPreview, true);

            FUIButton button_tips = new FUIButton(panel_left.GameObj, 3061, "");
            button_tips.LocalPosition = new Vector3(-330, 230, button_tips.LocalPosition.z);
            button_tips.AddEvent(FEventType.OnClick, OnTips, true);

            mUi.Button_Select = new FUIButton(panel_left.GameObj, 3141, 3138, LSingleton<MCsv>.Instance.Str("Wing_Select", null), 10102315);
            mUi.Button_Select.Label.LocalPosition = new Vector3(95, 0, 0);
            mUi.Button_Select.BoxCollider.size = new Vector3(80, 80, 0);
            mUi.Button_Select.LocalPosition = new Vector3(140, 230, 0);
            // Clicking sends the stage last shown by UpdateAvatar, which may be a previewed stage
            // rather than the owned one.
            mUi.Button_Select.AddEvent(FEventType.OnClick, OnCheckBoxSelect, true);
        }

        // Right
        FUIPanel panel_right = new FUIPanel(mUi.Panel_Main.GameObj, "Panel_Right", 5004);
        panel_right.LocalScal = new Vector3(450, 550);
        panel_right.LocalPosition = new Vector3(380, 6);
        {
            mUi.Label_LevelMax = new FUILabel(panel_right.GameObj, "LvMax", 10102015, new FVector2(210, 250), UIWidget.Pivot.Right);

            FUISprite combat_sprite = FUISprite.Create(panel_right.GameObj, 6036, null);
            combat_sprite.LocalPosition = new Vector3(0, 180, combat_sprite.LocalPosition.z);
            mUi.Label_Level = new FUILabel(panel_right.GameObj, "Lv", 11102315, new FVector2(10, 250), UIWidget.Pivot.Right);

            mUi.Label_RightHeader = new FUILabel(panel_right.GameObj, "Name", 11101415, new FVector2(-30, 180));
            mUi.Label_RightHeader.MaxWidth = 200;
            mUi.Label_RightStage = new FUILabel(panel_right.GameObj, "Stage", 11111415, new FVector2(100, 192), UIWidget.Pivot.Top);
            FUISprite stage = FUISprite.Create(panel_right.GameObj, 2091, null);
            stage.LocalScal = new Vector3(62, 115, 1);
            stage.LocalPosition = new Vector3(100.5f, 185, stage.LocalPosition.z);

            FUISprite up_icon = FUISprite.Create(panel_right.GameObj, 1052, null);
            up_icon.LocalPosition = new Vector3(-60, 120, up_icon.LocalPosition.z);
            // mCombat is still 0 on the first build; Refresh fills in the real value.
            mUi.Font_RightCombat = new UIFontSprite(panel_right.GameObj, mCombat.ToString(),
                EFontSpriteStyle.Hurt, EFrontSprite.None, 0f);
            mUi.Font_RightCombat.LocalPosition = new Vector3(-10, 118, mUi.Font_RightCombat.LocalPosition.z);

            mUi.Label_CombatUp = new FUILabel(panel_right.GameObj, "CombatUp", 10101815, new FVector2(-92, 85), UIWidget.Pivot.Left);
            mUi.Label_CombatUp.Active = false;

            FUISprite attr_bg = FUISprite.Create(panel_right.GameObj, 5008, new FVector2(0, 60));
            attr_bg.LocalScal = new Vector3(445, 7);
            // This update callback, with Times set to 0.05, is the clock for the result animation.
            // Each call of OnShowAttrUpdate is one tick.
            mUi.Label_Attr = new FUILabel(panel_right.GameObj, mAttrStr, 10102315, new FVector2(-180, 50), UIWidget.Pivot.TopLeft);
            (mUi.Label_Attr.AddEvent(FEventType.OnUpdate, OnShowAttrUpdate) as IFOnUpdate).Times = 0.05f;

            FUISprite cost_specify_spite = FUISprite.Create(panel_right.GameObj, 5008, new FVector2(0, -50));
            cost_specify_spite.LocalScal = new Vector3(445, 7);

            mUi.Button_Cost = new FUIButton(panel_right.GameObj, 6031, 01301001, LSingleton<MCsv>.Instance.Str("Cost", null), 10101815);
            mUi.Button_Cost.LocalScal = new Vector3(90, 90, 1);
            mUi.Button_Cost.LocalPosition = new Vector3(-70, -110, mUi.Button_Cost.LocalPosition.z);
            mUi.Button_Cost.Label.LocalPosition = new Vector3(-90, 0, mUi.Button_Cost.Label.LocalPosition.z);
            mUi.Label_Cost = new FUILabel(panel_right.GameObj, "Cost", 10102315, new FVector2(-10, -110), UIWidget.Pivot.Left);

            FUISprite up_specify_sprite = FUISprite.Create(panel_right.GameObj, 5008, new FVector2(0, -165));
            up_specify_sprite.LocalScal = new Vector3(445, 7);

            mUi.Button_Up = new FUIButton(panel_right.GameObj, 3072, 3023, "Up", 11111511);
            mUi.Button_Up.LocalPosition = new Vector3(-110, -210, mUi.Button_Up.LocalPosition.z);
            // Both buttons share OnUp; the bool becomes isMax, false here for a single attempt and
            // true on the auto button below.
            mUi.Button_Up.AddEvent(FEventType.OnClick, OnUp, false);
            mUi.Button_Up.MiddleSprite.LocalPosition = new Vector3(-60, 0, mUi.Button_Up.MiddleSprite.LocalPosition.z);

            mUi.Button_AutoUp = new FUIButton(panel_right.GameObj, 3072, 3023, "AutoUp", 11111511);
            mUi.Button_AutoUp.Label.LocalPosition += new Vector3(20, 0, 0);
            mUi.Button_AutoUp.LocalPosition = new Vector3(115, -210, mUi.Button_AutoUp.LocalPosition.z);
            mUi.Button_AutoUp.AddEvent(FEventType.OnClick, OnUp, true);
            mUi.Button_AutoUp.MiddleSprite.LocalPosition = new Vector3(-60, 0, mUi.Button_AutoUp.MiddleSprite.LocalPosition.z);
            // English text gets a right-pivoted label at a fixed position instead of the shifted
            // centre label.
            if (SConfig.IsEN())
            {
                mUi.Button_AutoUp.Label.Pivot = UIWidget.Pivot.Right;
                mUi.Button_AutoUp.Label.LocalPosition = new Vector3(82, 0);
            }

            // VIP row for the player's current VIP level. Its privilege18 caps how many diamond
            // level-up attempts (mTmpEWing.times) are allowed.
            mCsvVip = LSingleton<MCsv>.Instance.Get<ECsvVip>(LSingleton<MVip>.Instance.mLv, true);
            mVipStr[0] = mVipStr[1] = mCsvVip.privilege18.ToString();
            mUi.Label_Vip = new FUILabel(panel_right.GameObj, LSingleton<MCsv>.Instance.Str("Wing_Vip1", mVipStr), 15101815, new FVector2(0, -250), UIWidget.Pivot.Center);
        }

        // With wing data already present the screen fills at once; otherwise a fetch is requested
        // through CWing.
        if (LSingleton<MWing>.Instance.TheEWing != null)
        {
            Refresh(true);
        }
        else
        {
            LSingleton<CWing>.Instance.ReqGet();
        }

        return mUi.Panel_Base.GameObj;
    }

    /// <summary>
    /// first = true treats the current wing as already displayed, so no level or stage change is
    /// animated. Otherwise the old mCurEWing is compared with the fresh data to decide on the
    /// stage-up effects.
    /// </summary>
    public void Refresh(bool first = false)
    {
        if (mUi == null)
            return;

        // Copying before mTmpEWing is taken means the comparisons at the end find no difference on
        // a first refresh.
        if (first)
            mCurEWing = new EWing(LSingleton<MWing>.Instance.TheEWing);

        // Any stage preview is cancelled, because preview stage ids are computed relative to
        // mTmpEWing.stage.
        mPreviewOffset = 0;
        mTmpEWing = new EWing(LSingleton<MWing>.Instance.TheEWing);
        mCsvWingStage = LSingleton<MCsv>.Instance.Get<ECsvWingStage>(mTmpEWing.stage, true);
        // On a missing config row the method logs and returns, leaving every widget as it was.
        if (mCsvWingStage == null)
        {
            LUtil.LogError("ECsvWingStage Error id:" + mTmpEWing.stage);
            return;
        }
        mIsUpLevel = mTmpEWing.level < mCsvWingStage.lvMax;
        // The level row is keyed by stage and level together through MWing.WingLevelID.
        uint levelId = MWing.WingLevelID(mTmpEWing.stage, mTmpEWing.level);
        mCsvWingLevel = LSingleton<MCsv>.Instance.Get<ECsvWingLevel>(levelId, true);
        if (mCsvWingLevel == null)
        {
            LUtil.LogError("ECsvWingLevel Error id:" + mTmpEWing.level);
            return;
        }

        CalcCombat(mCsvWingLevel.attr, out mCombat, out mAttrStr);
        mUi.Font_RightCombat.Content = mCombat.ToString();
        mUi.Label_Attr.text = mAttrStr;
        mUi.Label_Level.text = LSingleton<MCsv>.Instance.Str("level_info", new string[] { mTmpEWing.level.ToString() });
        mUi.Label_LevelMax.text = LSingleton<MCsv>.Instance.Str("level_max", new string[] { mCsvWingStage.lvMax.ToString() });

        // Strips backslashes, every letter n, and the fixed Japanese suffix from the stage name,
        // then prefixes R. OnPreview repeats this exact formatting.
        string rightStage = mCsvWingStage.stageName.Replace("\\", "").Replace("n", "").Replace("ランク", "");
        mUi.Label_RightStage.text = "R" + rightStage;
        mUi.Label_LeftStage.text = "R" + rightStage;
        mUi.Label_RightHeader.text = mCsvWingStage.name;
        mUi.Label_LeftHeader.text = mCsvWingStage.name;

        Color costColor = Color.white;
        float expFillAmount = 1;
        if (mIsUpLevel)
        {
            string btnUpstr = LSingleton<MCsv>.Instance.Str("up_level", null);
            string btnAutoUpstr = LSingleton<MCsv>.Instance.Str("auto_up_level", null);
            string expStr = mTmpEWing.exp + " / " + mCsvWingLevel.exp;
            // Fraction of the level's exp bar; for example, 30 exp of 120 gives 0.25.
            expFillAmount = (float)mTmpEWing.exp / mCsvWingLevel.exp;

            // Remaining diamond attempts: with privilege18 = 20 and times = 5 the label receives
            // 15 and 20.
            mVipStr[0] = (mCsvVip.privilege18 - mTmpEWing.times).ToString();
            mUi.Label_Vip.text = LSingleton<MCsv>.Instance.Str("Wing_Vip1", mVipStr);

            mCsvItem = LSingleton<MCsv>.Instance.Get<ECsvItem>(mCsvWingStage.itemLvUp, true);
            mUi.Button_Cost.MiddleSprite.Active = true;
            mUi.Button_Cost.MiddleSprite.IconId = mCsvItem.icon;
            // Removes the old press handler before adding one for the current item, so presses
            // never track a stale item.
            GameObject.Destroy(mUi.Event_Cost);
            mTrackArg.trackId = mCsvWingStage.itemLvUp;
            mUi.Event_Cost = mUi.Button_Cost.AddEvent(FEventType.OnPress, LSingleton<CTrackItem>.Instance.OnTrackIitemPress, mTrackArg);

            // Level mode always needs exactly one item per attempt.
            mCostNum = 1;
            mCostTotal = (uint)LSingleton<CPackage>.Instance.GetItemNum((int)mCsvItem.id);

            string costStr = mCsvItem.name + " ( " + mCostTotal + " / " + mCostNum + " )";
            if (mCostTotal < mCostNum)
                costColor = Color.red;

            // Diamonds replace the item only when the player is short of items and still has VIP
            // attempts left. Otherwise the item path is used, even if it will end in tracking.
            if (mCostNum > mCostTotal && mTmpEWing.times < mCsvVip.privilege18)
            {
                mKind = Kind.Diamond;
                mUi.Button_Up.MiddleSprite.Active = true;
                mUi.Button_AutoUp.MiddleSprite.Active = true;

                mCost = mCsvWingStage.costLvUp;
                mCostTimes = mCsvVip.privilege18 - mTmpEWing.times;
                mCostTimes = mCostTimes < 10 ? mCostTimes : 10;
                uint nums = LSingleton<MRole>.Instance.eEconomy.diamond / mCost;
                // Worked case: 15 attempts left is capped to 10, then 250 diamonds at a cost of 50
                // allows 5, so the auto button offers 5.
                mCostTimes = mCostTimes < nums ? mCostTimes : nums;

                // In diamond mode the up button shows only the padded price, next to its middle
                // sprite that Refresh has just made visible.
                btnUpstr = "    " + mCost;
                btnAutoUpstr = LSingleton<MCsv>.Instance.Str("up_level10", new string[] { mCostTimes.ToString() });
            }
            else
            {
                mKind = Kind.Item;
                mUi.Button_Up.MiddleSprite.Active = false;
                mUi.Button_AutoUp.MiddleSprite.Active = false;
            }

            mUi.Label_Cost.text = costStr;
            mUi.Label_Cost.color = costColor;

            mUi.Button_Up.Enable = true;
            mUi.Button_AutoUp.Enable = true;

            mUi.Sprite_Exp.FillAmount = expFillAmount;
            mUi.Label_Exp.text = expStr;
            mUi.Label_ExpType.text = LSingleton<MCsv>.Instance.Str("exp", null);

            mUi.Button_Up.Label.text = btnUpstr;
            mUi.Button_AutoUp.Label.text = btnAutoUpstr;

            mUi.Label_Bless1.Active = false;
            mUi.Label_Bless2.Active = false;
        }
        else
        {
            string btnUpstr = LSingleton<MCsv>.Instance.Str("up_stage", null);
            string btnAutoUpstr = LSingleton<MCsv>.Instance.Str("auto_up_stage", null);
            string expStr = LSingleton<MCsv>.Instance.Str("bless", null);
            // Values at or above 10000 display as a full bar; for example, 2500 gives 0.25.
            if (mTmpEWing.showPro < 10000)
            {
                expStr = mTmpEWing.showPro + " / 10000";
                expFillAmount = (float)mTmpEWing.showPro / 10000;
            }
            else
            {
                expStr = "10000 / 10000";
                expFillAmount = 1;
            }

            mUi.Label_Vip.text = LSingleton<MCsv>.Instance.Str("Wing_Vip2", null);

            // An itemStageUp of 0 marks a stage that cannot be raised further. UpdatePreview also
            // disables the Next button on that value.
            if (mCsvWingStage.itemStageUp != 0)
            {
                mCsvItem = LSingleton<MCsv>.Instance.Get<ECsvItem>(mCsvWingStage.itemStageUp, true);
                mUi.Button_Cost.MiddleSprite.Active = true;
                mUi.Button_Cost.MiddleSprite.IconId = mCsvItem.icon;
                GameObject.Destroy(mUi.Event_Cost);
                mTrackArg.trackId = mCsvWingStage.itemStageUp;
                mUi.Event_Cost = mUi.Button_Cost.AddEvent(FEventType.OnPress, LSingleton<CTrackItem>.Instance.OnTrackIitemPress, mTrackArg);

                mCostNum = mCsvWingStage.num;
                mCostTotal = (uint)LSingleton<CPackage>.Instance.GetItemNum((int)mCsvItem.id);

                string costStr = mCsvItem.name + " ( " + mCostTotal + " / " + mCostNum + " )";
                if (mCostTotal < mCostNum)
                    costColor = Color.red;

                if (mCostNum > mCostTotal)
                {
                    mKind = Kind.Diamond;
                    mUi.Button_Up.MiddleSprite.Active = true;
                    mUi.Button_AutoUp.MiddleSprite.Active = true;

                    mCost = mCsvWingStage.costStageUp;
                    // Stage mode has no VIP cap, only the limit of 10 and what the diamonds can
                    // pay for.
                    mCostTimes = 10;
                    uint nums = LSingleton<MRole>.Instance.eEconomy.diamond / mCost;
                    mCostTimes = mCostTimes < nums ? mCostTimes : nums;

                    btnUpstr = "    " + mCost;
                    btnAutoUpstr = LSingleton<MCsv>.Instance.Str("up_stage10", new string[] { mCostTimes.ToString() });
                }
                else
                {
                    mKind = Kind.Item;
                    mUi.Button_Up.MiddleSprite.Active = false;
                    mUi.Button_AutoUp.MiddleSprite.Active = false;
                }

                mUi.Label_Cost.text = costStr;
                mUi.Label_Cost.color = costColor;
                mUi.Button_Up.Enable = true;
                mUi.Button_AutoUp.Enable = true;
            }
            else
            {
                mUi.Button_Cost.MiddleSprite.Active = false;
                mUi.Button_Up.MiddleSprite.Active = false;
                mUi.Button_AutoUp.MiddleSprite.Active = false;
                GameObject.Destroy(mUi.Event_Cost);
                // With mCostNum 0 and mCostTotal 1 the cost checks pass, but both buttons are
                // disabled, so no request can be sent.
                mCostNum = 0;
                mCostTotal = 1;
                mUi.Label_Cost.text = string.Empty;
                mUi.Label_Cost.color = costColor;
                mUi.Button_Up.Enable = false;
                mUi.Button_AutoUp.Enable = false;
            }


            mUi.Sprite_Exp.FillAmount = expFillAmount;
            mUi.Label_Exp.text = expStr;
            mUi.Label_ExpType.text = LSingleton<MCsv>.Instance.Str("bless", null);
            mUi.Button_Up.Label.text = btnUpstr;
            mUi.Button_AutoUp.Label.text = btnAutoUpstr;

            mUi.Label_Bless1.Active = true;
            // The second bless line appears only for stages above the Cost_Clear threshold,
            // showing mBlessClear minus mTmpEWing.days.
            if (mTmpEWing.stage > LSingleton<MCsv>.Instance.Cost(MCsv.Cost_Clear))
            {
                mUi.Label_Bless2.Active = true;
                mUi.Label_Bless2.text = LSingleton<MCsv>.Instance.Str("Wing_Bless2", (mBlessClear - mTmpEWing.days).ToString());
            }
            else
            {
                mUi.Label_Bless2.Active = false;
            }
        }

        UpdatePreview(mCsvWingStage);

        // The avatar is updated only on a first refresh or on a stage change, so an active stage
        // preview's avatar is otherwise left in place.
        if (first)
        {
            UpdateAvatar(mCsvWingStage);
        }
        else
        {
            // Seeds mAttr with the attributes of the level still shown in mCurEWing, the start
            // point for any later attribute count-up.
            if (mCurEWing.level != mTmpEWing.level)
            {
                uint attrID = MWing.WingLevelID(mCurEWing.stage, mCurEWing.level);
                ECsvWingLevel lvConf = LSingleton<MCsv>.Instance.Get<ECsvWingLevel>(attrID, true);
                mAttr = lvConf.attr;
            }

            // A stage change re-seeds mAttr the same way, switches the avatar to the new stage,
            // hides the combat-up hint, and plays the UpStage popup and the effect.
            if (mCurEWing.stage != mTmpEWing.stage)
            {
                uint attrID = MWing.WingLevelID(mCurEWing.stage, mCurEWing.level);
                ECsvWingLevel lvConf = LSingleton<MCsv>.Instance.Get<ECsvWingLevel>(attrID, true);
                mAttr = lvConf.attr;

                UpdateAvatar(mCsvWingStage);

                mUi.Label_CombatUp.Active = false;
                ShowResult(Result.UpStage);
                ShowFx();
            }
        }

        // The snapshot compared on the next Refresh(false).
        mCurEWing = new EWing(mTmpEWing);
    }

    /// <summary>
    /// An empty or null result list skips the animation and refreshes at once.
    /// </summary>
    public void Refresh(List<uint> list)
    {
        if (list == null || list.Count == 0)
        {
            Refresh();
            return;
        }
        mExpList = list;

        // Ticks spent on each list entry: 5 in level mode, 10 in stage mode.
        if (mIsUpLevel)
            UpdateIndexMax = 5;
        else
            UpdateIndexMax = 10;

        mShowUpdate = true;
        // Setting the counter to its maximum makes the very first tick take the first entry
        // immediately.
        mUpdateIndex = UpdateIndexMax;
        index = 0;
    }

    /// <summary>
    /// Spawns effect 85 under the root panel at a fixed position for the given time, 1 second by
    /// default.
    /// </summary>
    public void ShowFx(float time = 1.0f)
    {
        mStageUpFx = AssetHandler.Create(85, new Vector3(-245, 0, -317), Vector3.zero, mUi.Panel_Base.transform, time);
        AssetManager<FxManager>.Instance.ReqSpawn(mStageUpFx);
    }

    /// <summary>
    /// Each call makes its own ShowResult panel, and OnTweenFinish destroys it when the animation
    /// ends, so several popups can overlap.
    /// </summary>
    private void ShowResult(Result res, int value = 0)
    {
        if (mUi == null)
            return;

        UIPanel panel = FUITool.GetAPanel(mUi.Panel_Base.GameObj, "ShowResult");
        panel.transform.localPosition = new Vector3(-200, -100, -550);
        GameObject result = FUITool.AddEmptyObject(panel.gameObject, "UIAnimation");
        switch (res)
        {
            case Result.Crit:
                {
                    FUISprite bg = FUISprite.Create(result, 1121, null);
                    bg.LocalPosition = new Vector3(-80, 0, bg.LocalPosition.z);
                    UIFontSprite font = new UIFontSprite(result, value.ToString(), EFontSpriteStyle.HPGood, EFrontSprite.None, 0f);
                    font.transform.localPosition = new Vector3(70, 0, 0);
                }
                break;
            case Result.UpLevel:
                {
                    FUISprite bg = FUISprite.Create(result, 1122, null);
                }
                break;
            case Result.UpStage:
                {
                    FUISprite bg = FUISprite.Create(result, 1123, null);
                }
                break;
        }
        // The panel is passed as the tween argument so that OnTweenFinish can find and destroy it.
        FUITool.UIAnimation(result.transform, 8, OnTweenFinish, panel.gameObject);
    }

    void OnTweenFinish(UITweener tween, object arg)
    {
        GameObject panel = (GameObject)arg;
        if (panel != null)
        {
            GameObject.DestroyImmediate(panel);
        }
    }

    bool mIsShowExp = false;
    bool mIsShowAttr = false;

    bool mShowUpdate = false;
    int mUpdateIndex = 0;
    int index = 0;
    int UpdateIndexMax = 10;

    /// <summary>
    /// Per-tick increment worked out from the current list entry; it is kept between ticks.
    /// </summary>
    float exp;
    /// <summary>
    /// One animation tick. Every UpdateIndexMax ticks it takes the next entry of mExpList, and on
    /// every tick in between it adds the precomputed increment to mCurEWing. When the bar fills it
    /// steps the level and counts the attributes up. Once both the exp and the attribute animations
    /// have finished, it hands back to Refresh(false).
    /// </summary>
    void OnShowAttrUpdate(object obj, object args, object n)
    {
        if (mUi == null)
            return;

        if (!mShowUpdate)
            return;

        if (mUpdateIndex == UpdateIndexMax)
        {
            if (index < mExpList.Count)
            {
                mIsShowExp = true;
                // Reduces the shown item count by one attempt's need per entry, without going
                // below zero.
                if (mCostTotal >= mCostNum)
                    mCostTotal -= mCostNum;
                mUi.Label_Cost.text = mCsvItem.name + " ( " + mCostTotal + " / " + mCostNum + " )";

                exp = mExpList[index];
                if (mIsUpLevel)
                {
                    // Example: a stage exp of 20, entry 2 and 5 ticks show a crit of 40, then add
                    // 8 per tick for 40 in total.
                    if (exp > 1)
                        ShowResult(Result.Crit, mCsvWingStage.exp * (int)exp);
                    exp = mCsvWingStage.exp * exp / UpdateIndexMax;
                }
                else
                {
                    // mUpdateIndex still equals UpdateIndexMax here, so an entry of 500 adds 50 on
                    // each of 10 ticks.
                    exp = exp / mUpdateIndex;
                }
            }
            else
            {
                // Past the last entry the exp animation stops, but index keeps counting.
                mIsShowExp = false;
            }

            mUpdateIndex = 0;
            ++index;
        }
        ++mUpdateIndex;


        if (mIsShowExp)
        {
            string expStr;
            float expFillAmount = 1;
            if (mIsUpLevel)
            {
                mCurEWing.exp += (uint)exp;
                // Bar full: the attribute count-up starts. mAttr is first set to the finished
                // level's attributes, so the count-up runs from them.
                if (mCurEWing.exp >= mCsvWingLevel.exp)
                {
                    mAttr = mCsvWingLevel.attr;
                    mIsShowAttr = true;

                    if (mCurEWing.level < mCsvWingStage.lvMax)
                    {
                        // Forcing the counter to the maximum makes the next tick take the next
                        // entry, and the bar restarts at 0 for the new level.
                        mUpdateIndex = UpdateIndexMax;

                        mCurEWing.exp = 0;
                        ++mCurEWing.level;
                        uint attrID = MWing.WingLevelID(mCurEWing.stage, mCurEWing.level);
                        // The row of the new level becomes the count-up target and the new bar
                        // length.
                        mCsvWingLevel = LSingleton<MCsv>.Instance.Get<ECsvWingLevel>(attrID, true);
                        mUi.Label_Level.text = LSingleton<MCsv>.Instance.Str("level_info", new string[] { mCurEWing.level.ToString() });
                        ShowResult(Result.UpLevel);
                    }
                }
                expStr = mCurEWing.exp + " / " + mCsvWingLevel.exp;
                expFillAmount = (float)mCurEWing.exp / mCsvWingLevel.exp;
            }
            else
            {
                mCurEWing.showPro += (uint)exp;
                if (mCurEWing.showPro < 10000)
                {
                    expStr = mCurEWing.showPro + " / 10000";
                    expFillAmount = (float)mCurEWing.showPro / 10000;
                }
                else
                {
                    expStr = "10000 / 10000";
                    expFillAmount = 1;
                }
            }

            mUi.Sprite_Exp.FillAmount = expFillAmount;
            mUi.Label_Exp.text = expStr;
        }

        // Moves each attribute one step toward mCsvWingLevel.attr per tick: hpmax by 5 and every
        // other key by 1. Keys only in mAttr are left alone, and the count-up ends on the first
        // tick where no key moved.
        if (mIsShowAttr)
        {
            bool isEnd = true;
            if (mAttr == null)
                mAttr = new Dictionary<CsvKey, int>();

            if (mCsvWingLevel.attr != null)
            {
                int tmp;
                foreach (var e in mCsvWingLevel.attr)
                {
                    if (!mAttr.TryGetValue(e.Key, out tmp))
                        mAttr[e.Key] = tmp = 0;
                    if (tmp < e.Value)
                    {
                        if (e.Key == CsvKey.hpmax)
                            mAttr[e.Key] += 5;
                        else
                            mAttr[e.Key] += 1;
                        isEnd = false;
                    }
                }
            }

            CalcCombat(mAttr, out mCombat, out mAttrStr);
            mUi.Font_RightCombat.Content = mCombat.ToString();
            mUi.Label_Attr.text = mAttrStr;

            if (isEnd)
            {
                mIsShowAttr = false;
            }
        }

        // Both animations finished: ticking stops and Refresh(false) shows the data held by MWing.
        if (!mIsShowExp && !mIsShowAttr)
        {
            mShowUpdate = false;
            Refresh(false);
        }
    }

    /// <summary>
    /// Prev is disabled on stage id 1. Next is disabled on a stage with no stage-up item.
    /// </summary>
    void UpdatePreview(ECsvWingStage csvWingStage)
    {
        mUi.Button_Prev.Enable = csvWingStage.id != 1;
        mUi.Button_Next.Enable = csvWingStage.itemStageUp != 0;
    }

    uint mCurStage = 0;
    /// <summary>
    /// Starting attribute values for the count-up in OnShowAttrUpdate, seeded by Refresh or by a
    /// level-up.
    /// </summary>
    Dictionary<CsvKey, int> mAttr = new Dictionary<CsvKey, int>();
    /// <summary>
    /// Records the shown stage in mCurStage and dresses the preview actor in that stage's wing,
    /// chosen from the wing array by the role's job. The Select checkbox is ticked and locked when
    /// the role already wears that wing. Otherwise it is clickable only for stages the player has
    /// reached.
    /// </summary>
    void UpdateAvatar(ECsvWingStage csvWingStage)
    {
        mCurStage = csvWingStage.id;
        int job = LSingleton<MRole>.Instance.eActor.job;
        mEActor.avatar.Pendant.id = csvWingStage.wing[job];
        AssetManager<ActorManager>.Instance.UpdateAvatar(mEActor);

        if (LSingleton<MRole>.Instance.eActor.avatar.Pendant.id == mEActor.avatar.Pendant.id)
        {
            mUi.Button_Select.BoxCollider.enabled = false;
            mUi.Button_Select.MiddleSprite.Active = true;
            mUi.Button_Select.Enable = true;
        }
        else
        {
            mUi.Button_Select.BoxCollider.enabled = true;
            mUi.Button_Select.MiddleSprite.Active = false;
            mUi.Button_Select.Enable = csvWingStage.id <= mTmpEWing.stage;
        }
    }

    /// <summary>
    /// Adds up combat and builds the attribute text. Each value is placed into a 17-slot array
    /// indexed by its CsvKey, so keys must be below 17, and the array goes to SCommon.CalcCombat
    /// for the role's career. A null map gives 0 and just the style prefix.
    /// </summary>
    public static void CalcCombat(Dictionary<CsvKey, int> attr, out uint combat, out string attrStr)
    {
        combat = 0;
        attrStr = "[10101815]";
        if (attr != null)
        {
            int attrIndex = 0;
            float[] cvalue = new float[17];
            foreach (var e in attr)
            {
                cvalue[(int)e.Key] = e.Value;
                // Breaks the text before the second and fourth entries: one entry, then two, then
                // the rest on the third line.
                if (attrIndex == 1 || attrIndex == 3)
                {
                    attrStr += "\n\t";
                }
                // Each value is right-aligned to a width of 6 after the attribute name looked up
                // from MCsv.
                attrStr = attrStr + LSingleton<MCsv>.Instance.Str(e.Key.ToString(), null) + ":" + string.Format("{0,6}", e.Value) + "   ";
                ++attrIndex;
            }

            combat += (uint)SCommon.CalcCombat((SCommon.Career)LSingleton<MRole>.Instance.eRole.career, cvalue);
        }
    }

    /// <summary>
    /// isMax comes from the bool registered on each button. In diamond mode it asks for
    /// confirmation and leaves sending to OnSureUp. In item mode it sends at once, either all owned
    /// items or one attempt's worth, or shows the item's source when short.
    /// </summary>
    void OnUp(object obj, object args, object backargs)
    {
        bool isMax = (bool)args;
        uint cost;
        if (mKind == Kind.Diamond)
        {
            // Only checks that one attempt's price is affordable; the auto count was already
            // limited by diamonds in Refresh.
            if (!SCommon.MoneyCostEnough(SCommon.Money.diamond, (int)mCost))
                return;
            cost = isMax ? mCostTimes : 1;

            string str;
            if (mIsUpLevel)
            {
                str = LSingleton<MCsv>.Instance.Str("Wing_Sure1", new string[] { (mCost * cost).ToString(), cost.ToString() });
            }
            else
            {
                str = LSingleton<MCsv>.Instance.Str("Wing_Sure2", new string[] { (mCost * cost).ToString(), cost.ToString() });
            }
            // The attempt count travels with the dialog and comes back as arg in OnSureUp.
            ErrorSingleton<UIHintWindow>.Instance.CreateHintWindow(str, OnSureUp, cost, null, "", "", "", NoMoreTipType.Wing, false);
        }
        else
        {
            // The auto button spends every owned item; for example, 7 owned items in level mode
            // send a request for 7.
            cost = isMax ? mCostTotal : mCostNum;
            if (mCostTotal < cost)
            {
                LSingleton<CTrackItem>.Instance.Track(mTrackArg.trackId);
            }
            else
            {
                if (mIsUpLevel)
                    LSingleton<CWing>.Instance.ReqUpLevel(cost, (int)mKind);
                else
                    LSingleton<CWing>.Instance.ReqUpStage(cost, (int)mKind);
                // The buttons stay disabled until a later Refresh enables them again.
                mUi.Button_Up.Enable = false;
                mUi.Button_AutoUp.Enable = false;
            }
        }
    }

    /// <summary>
    /// Returns when the third argument is true. Otherwise it sends the attempt count stored with
    /// the dialog and disables both buttons, as the item path does.
    /// </summary>
    void OnSureUp(object obj, object arg, object isPress)
    {
        if ((bool)isPress)
            return;

        uint cost = (uint)arg;
        if (mIsUpLevel)
            LSingleton<CWing>.Instance.ReqUpLevel(cost, (int)mKind);
        else
            LSingleton<CWing>.Instance.ReqUpStage(cost, (int)mKind);
        mUi.Button_Up.Enable = false;
        mUi.Button_AutoUp.Enable = false;
    }

    /// <summary>
    /// Distance in stages between the previewed stage and mTmpEWing.stage. It changes only when the
    /// target stage row exists, and Refresh resets it to 0.
    /// </summary>
    int mPreviewOffset = 0;
    /// <summary>
    /// Steps the preview one stage either way, relative to the current offset. It updates the
    /// avatar, the names and the buttons to match, and for stages above the shown one it displays
    /// the combat gain.
    /// </summary>
    void OnPreview(object obj, object args, object backargs)
    {
        bool isNext = (bool)args;
        ECsvWingStage wingStage;
        uint stageId;
        if (isNext)
        {
            stageId = (uint)(mTmpEWing.stage + mPreviewOffset + 1);
            if (!LSingleton<MCsv>.Instance.TryGetValue(stageId, out wingStage))
                return;
            ++mPreviewOffset;
        }
        else
        {
            stageId = (uint)(mTmpEWing.stage + mPreviewOffset - 1);
            if (!LSingleton<MCsv>.Instance.TryGetValue(stageId, out wingStage))
                return;
            --mPreviewOffset;
        }

        UpdatePreview(wingStage);
        UpdateAvatar(wingStage);

        mUi.Label_LeftHeader.text = wingStage.name;
        mUi.Label_RightHeader.text = wingStage.name;
        string rightStage = wingStage.stageName.Replace("\\", "").Replace("n", "").Replace("ランク", "");
        mUi.Label_RightStage.text = "R" + rightStage;
        mUi.Label_LeftStage.text = "R" + rightStage;

        // Gain is the level-0 combat of the previewed stage minus the combat currently shown.
        if (wingStage.id > mCurEWing.stage)
        {
            stageId = MWing.WingLevelID(wingStage.id, 0);
            ECsvWingLevel wingLevel = LSingleton<MCsv>.Instance.Get<ECsvWingLevel>(stageId, true);
            uint combat;
            string attrStr;
            CalcCombat(wingLevel.attr, out combat, out attrStr);

            mUi.Label_CombatUp.Active = true;
            mUi.Label_CombatUp.text = LSingleton<MCsv>.Instance.Str("Wing_CombatUp", (combat - mCombat).ToString());
        }
        else
        {
            mUi.Label_CombatUp.Active = false;
        }
    }

    public void OnTips(object obj, object args, object backargs)
    {
        TipsSingleton<UIWingTips>.Instance.CreateUI();
    }

    /// <summary>
    /// Turns the preview actor around its up axis by the horizontal drag delta, with the sign
    /// flipped.
    /// </summary>
    void OnDarg(object obj, object arg, object d)
    {
        Vector2 delta = (Vector2)d;
        if (mEActor != null && mEActor.xform != null)
        {
            mEActor.xform.Rotate(Vector3.up, -delta.x);
        }
    }

    /// <summary>
    /// Locks the checkbox straight away so it cannot be clicked twice, then asks to wear the stage
    /// last shown by UpdateAvatar.
    /// </summary>
    void OnCheckBoxSelect(object obj, object arg, object d)
    {
        mUi.Button_Select.BoxCollider.enabled = false;
        mUi.Button_Select.MiddleSprite.Active = true;
        LSingleton<CWing>.Instance.ReqSelect(mCurStage);
    }
}
