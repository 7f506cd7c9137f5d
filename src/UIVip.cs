/*
 * Builds and runs the VIP window. The header shows the player's VIP level and exp bar, and the
 * next level's requirement when one exists. Below it, two privilege pages sit side by side and are
 * paged with arrows, next to buttons for recharge, VIP gifts, the VIP shop and an optional trial.
 * Show builds the window at once when MVip already holds data, and otherwise asks CVip for it.
 * mCurPage picks the opening pages and mRPage then tracks the right page. OnPageChange moves
 * mRPage, rebuilds panels through RefreshVipInfo and rewrites the next-level text that OnCreateUI
 * created. Button handlers animate on press (backargs true) and act on release (false); OnDetail
 * and the trial screen's OnGoVip are the exceptions.
 */
using IFUI;
using UnityEngine;

public class UIVip : IFUI.UISingleton<UIVip>
{
    /// <summary>
    /// Numbering starts at 1 and each later member is one more than the one before it, so physical
    /// is 1 and friendLimited is 11.
    /// </summary>
    public enum Privilege:int
    {
        physical = 1,
        train ,
        maxInitPack ,
        practise ,
        multiPractise ,
        qualifyScore ,
        expRate ,
        goldRate ,
        qualifyFreeCD ,
        qualifyBuyCount ,
        friendLimited ,
    };

    public IFUI.FUIPanel mMainPanel = null;
    /// <summary>
    /// Page index the left panel is built from when the window opens. It also decides which page
    /// the right panel starts on.
    /// </summary>
    public uint mCurPage = 0;
    /// <summary>
    /// Page index shown in the right panel. Page p shows VIP level p + 1, and Right presses never
    /// move it past mMaxLv - 1.
    /// </summary>
    private uint mRPage = 0;
    
    /// <summary>
    /// An arrow's PageDir is registered as its event argument and cast back from args in
    /// OnPageChange.
    /// </summary>
    public enum PageDir:int
    {
        Left = 0,
        Right = 1,
    };

    /// <summary>
    /// The current right and left page panels. RefreshVipInfo destroys and replaces them, and
    /// OnPageChange only refreshes while mRPanel still has a GameObj.
    /// </summary>
    public IFUI.FUIPanel mRPanel = null;
    public IFUI.FUIPanel mLPanel = null;

    /// <summary>
    /// These two are only created when the player is below max level. At max level they stay null,
    /// so OnPageChange skips its next-level text update.
    /// </summary>
    UIFontSprite mFontVip = null;
    IFUI.FUILabel mVipNeedRecharge = null;


    /// <summary>
    /// When MVip is not initialised yet, no window is built here; only the info request is sent.
    /// </summary>
    public void Show()
    {
        if (MVip.Instance.mInit)
            CreateUI();
        else
        CVip.Instance.VipInfo();    // req player vip info
    }
    /// <summary>
    /// Separate panel holding the trial button. It exists only when IsCanTestVip is set, and
    /// OnDestoryUI destroys it explicitly.
    /// </summary>
    UIPanel m_buttonPanel = null;
    /// <summary>
    /// Builds every widget from MVip's current values. The top block shows level and exp, the
    /// next-level block appears only below mMaxLv, and the two page panels come last, after the
    /// arrows they reposition.
    /// </summary>
    protected override void OnCreateUI()
    {
        mMainPanel = new FUIPanel(WindowParent, "main", 5009);
        mMainPanel.LocalPosition = new Vector3(0f, 0f);
        mMainPanel.LocalScal = new Vector3(935f, 640f);

        // close
        FUIButton _BtnClose = new FUIButton(mMainPanel.GameObj, 3222, "", -1);
        _BtnClose.LocalPosition = new Vector3(435, 280, 0);
        _BtnClose.AddEvent(FEventType.OnPress, OnClose);
        // desc
        FUILabel _descLbl = new FUILabel(mMainPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPText1"),
            12102315, new FVector2(0f, 285f));


        // ------------------- VIP info --------------------
        IFUI.FUIPanel _TopPanel = new IFUI.FUIPanel(mMainPanel.GameObj, "up", 5004);
        _TopPanel.LocalPosition = new Vector3(0f, 165f);
        _TopPanel.LocalScal = new Vector3(845f, 150f);

        // line
        IFUI.FUISprite _DivideLine = IFUI.FUISprite.Create(_TopPanel.GameObj, 5006, new FVector2(0f, 77f));
        _DivideLine.LocalScal = new Vector3(900, 15f);

        //My VIP info 
        FUIButton _mActorIcon = new FUIButton(_TopPanel.GameObj, 12015
            , UIMain.Instance.GetActorCsvIcon(MRole.Instance.eActor.actorId), "");   // base info : base
        _mActorIcon.BackSprite.LocalScal = new Vector3(86f, 86f);
        _mActorIcon.MiddleSprite.LocalScal = new Vector3(70f, 70f);
        _mActorIcon.MiddleSprite.LocalPosition = new Vector3(0f, 2.5f);
        _mActorIcon.LocalPosition = new Vector3(-370,20f,0f);

        FUILabel _mVipLvLbl = new FUILabel(_TopPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPText2"),
            10101815, new FVector2(-305f, 38f), UIWidget.Pivot.Center);

        // vip pic
        IFUI.FUISprite _mVipPic = IFUI.FUISprite.Create(_TopPanel.GameObj, 15010, new IFUI.FVector2(-100f, 37.5f));

        // vip level fontsprite
        UIFontSprite _mVipLv = new UIFontSprite(_TopPanel.GameObj, MVip.Instance.mLv.ToString(), EFontSpriteStyle.Common, EFrontSprite.None, 0);
        _mVipLv.LocalPosition = new Vector3(-58f,37f);

        ////////////////////////////////////////////////
        //////// up right rechargeable exp
        ////////////////////////////////////////////////
        IFUI.FUIPanel _UpRightPanel = new IFUI.FUIPanel(_TopPanel.GameObj, "exp", 15011);
        _UpRightPanel.LocalScal = new Vector3(245f, 77f);
        _UpRightPanel.LocalPosition = new Vector3(-200f, -25f);
        // bg
        IFUI.FUISprite _UpRightBg = IFUI.FUISprite.Create(_UpRightPanel.GameObj, 3023, new IFUI.FVector2(-80f, 13f));
        _UpRightBg.LocalScal = new Vector3(36f, 37f);

        // exp label
        FUILabel _expLbl = new FUILabel(_UpRightPanel.GameObj,
            string.Format("{0}/{1}", MVip.Instance.mExp, MVip.Instance.mNextExp),
            10102315, new IFUI.FVector2(-55f, 13f), UIWidget.Pivot.Center);

        // exp bg
        IFUI.FUISprite _ExpLineBg = IFUI.FUISprite.Create(_UpRightPanel.GameObj, 1013, new IFUI.FVector2(0f, -13f));
        LUtil.UseVariable(_ExpLineBg);

        // exp occupy proportion
        IFUI.FUISprite _ExpLine = IFUI.FUISprite.Create(_UpRightPanel.GameObj, 1014, new IFUI.FVector2(0f, -13f));
        _ExpLine.Type = UISprite.Type.Filled;
        _ExpLine.FillDirection = UISprite.FillDirection.Horizontal;
        // Share of the exp bar that is filled. For example, mExp 300 and mNextExp 1000 give 0.3, a
        // bar filled 30% from the left.
        _ExpLine.FillAmount = MVip.Instance.mExp / (float)MVip.Instance.mNextExp;


        ////////////////////////////////////////////////
        //////// right bottom nextvip
        ////////////////////////////////////////////////
        if (MVip.Instance.mLv != MVip.Instance.mMaxLv)
        {
            // arrow
            IFUI.FUISprite _NextVipArrow = IFUI.FUISprite.Create(_TopPanel.GameObj, 9089, new IFUI.FVector2(-20f,16f));
            _NextVipArrow.LocalPosition = new Vector3(0f, 0f);

            // due to language reason, use another gameobj to hold the sentence
            FUILabel _Needing = new FUILabel(_TopPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPText3"),
                10101815, new FVector2(35f, 37f), UIWidget.Pivot.Center);

            // important plus sign
            IFUI.FUISprite _NeedingPlus = IFUI.FUISprite.Create(_TopPanel.GameObj, 15010, new IFUI.FVector2(155f, 37f));

            // next vip level desc
            mFontVip = new UIFontSprite(_TopPanel.GameObj, (MVip.Instance.mLv + 1).ToString(), EFontSpriteStyle.Common, EFrontSprite.None, 0);
            mFontVip.LocalPosition = new Vector3(192f, 37f);

            // need recharge
            FUILabel _Need2 = new FUILabel(_TopPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPText4"),
                10101815, new FVector2(35f, 0f), UIWidget.Pivot.Center);

            // need recharge bg
            IFUI.FUISprite _RechargeBg = IFUI.FUISprite.Create(_TopPanel.GameObj, 3023, new IFUI.FVector2(138f, -3f));
            _RechargeBg.LocalScal = new Vector3(36, 37f);

            //  need recharge value
            mVipNeedRecharge = new FUILabel(_TopPanel.GameObj, (MVip.Instance.mNextExp - MVip.Instance.mExp).ToString(),
                10102315, new FVector2(164f, -2.5f), UIWidget.Pivot.Center);

            // curtotal
            FUILabel _Curtotal = new FUILabel(_TopPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPText5"),
                10101815, new FVector2(35f, -40f), UIWidget.Pivot.Center);

            // curtotal bg
            IFUI.FUISprite _CurtotalBg = IFUI.FUISprite.Create(_TopPanel.GameObj, 3023, new IFUI.FVector2(138f, -42f));
            _CurtotalBg.LocalScal = new Vector3(36, 37f);

            // curtotal s value
            FUILabel _CurtotalNum = new FUILabel(_TopPanel.GameObj, MVip.Instance.mTotal.ToString(),
                10102315, new FVector2(164f, -40f), UIWidget.Pivot.Center);
        } 

        // button to recharge
        FUIButton _BtnToRecharge = new FUIButton(_TopPanel.GameObj, 3073,
            LSingleton<MCsv>.Instance.Str("VIPText6"), 11102315);
        _BtnToRecharge.LocalPosition = new Vector3(-20f, -37f);
        _BtnToRecharge.LocalScal = new Vector3(95, 55f, 1f);
        _BtnToRecharge.AddEvent(FEventType.OnPress, OnGoRecharge);
         // ------------------- end --------------------

         // left arrow
         FUIButton _PrevArrow = new FUIButton(mMainPanel.GameObj, 3062, "");
         _PrevArrow.LocalScal = new Vector3(30f, 36f);
         _PrevArrow.LocalPosition = new Vector3(5, -107, 0);
         // Adds 40 to the collider's width and height so the small arrow is easier to hit.
         _PrevArrow.BoxCollider.size += new Vector3(40, 40, 0);
         _PrevArrow.AddEvent(FEventType.OnPress, OnPageChange, PageDir.Left);

         // right arrow 
         FUIButton _NextArrow = new FUIButton(mMainPanel.GameObj, 3063, "");
         _NextArrow.LocalScal = new Vector3(30f, 36f);
         _NextArrow.LocalPosition = new Vector3(435, -107, 0);
         _NextArrow.BoxCollider.size += new Vector3(40, 40, 0);
         _NextArrow.AddEvent(FEventType.OnPress, OnPageChange, PageDir.Right);

         // vip boutique
         FUIButton _vipPacksBtn = new FUIButton(mMainPanel.GameObj, 3072,
             LSingleton<MCsv>.Instance.Str("vipgift"), 11102315);
         _vipPacksBtn.SetVector2Pos(329f, 196f);
         _vipPacksBtn.LocalScal = new Vector3(136, 65f, 1f);
         _vipPacksBtn.AddEvent(FEventType.OnPress, OnClickVipGift);

         // vip shop
         FUIButton _vipshopBtn = new FUIButton(mMainPanel.GameObj, 3072,
             LSingleton<MCsv>.Instance.Str("Shop_Type4"), 11102315);
         _vipshopBtn.SetVector2Pos(330f, 128f);
         _vipshopBtn.LocalScal = new Vector3(136, 65f, 1f);
         _vipshopBtn.AddEvent(FEventType.OnPress, OnClickVipShop);

        // Trial button, shown only when MVip allows a VIP test.
        if (MVip.Instance.IsCanTestVip)
        {
            m_buttonPanel = IFUI.FUITool.GetAPanel(IFUI.FUITool.PanelBase, "Button");
            // The z offset is derived from this window's PanType, 100 below it.
            m_buttonPanel.transform.localPosition = new Vector3(0, 0, (int)PanType - 100);

            FUIButton _button = new FUIButton(m_buttonPanel.transform.gameObject, 3072,
        LSingleton<MCsv>.Instance.Str("VIPTest"), 11102315);
            _button.LocalPosition = new Vector3(0, -250, 0);
            _button.AddEvent(FEventType.OnPress, OnTestVip);
        }

        //  init the mCurPage vip panel
        RefreshVipInfo(mCurPage, true);

        // On page 0, the right panel shows page 1 while mRPage stays 0. The left arrow is also
        // moved to x -428.
        if (mCurPage == 0)
        {
            mRPage = mCurPage;      // same
            RefreshVipInfo(1, false);
            _PrevArrow.SetVector2Pos(-428, -107);     // left arrow disappear, beyond scroll
        }
        else
        {
            mRPage = mCurPage + 1;
            // Keeps the right page below mMaxLv. For example, with mMaxLv 15 and mCurPage 14,
            // mRPage would be 15, so it falls back to 14 and both panels show the same page.
            if (mRPage >= MVip.Instance.mMaxLv) mRPage = mCurPage;  // if distance is less than the jump one , then init the same
            RefreshVipInfo(mRPage, false);
            _PrevArrow.SetVector2Pos(12, -107);
        }
   }

    /// <summary>
    /// On release, starts the VIP trial through CVip and closes this window.
    /// </summary>
    void OnTestVip(object obj, object args, object backargs)
    {
        FUIButton _btn = (FUIButton)obj;
        bool _isPress = (bool)backargs;
        if (_isPress)
        {
            FUITool.UIAnimation(_btn.transform, (uint)AnimationClip.UITypeSmall);
        }
        else
        {
            CVip.Instance.TasteVip();
            DestoryUI();
        }
    }

    /// <summary>
    /// On release, closes this window and opens the activity screen with ChooseId 11 selected.
    /// </summary>
    public void OnClickVipGift(object obj, object args, object backargs)
    {
        bool _isPress = (bool)backargs;
        if (_isPress)
        {
            FUITool.UIAnimation((obj as FUIButton).transform, (uint)AnimationClip.UITypeSmall);
        }
        else
        {
            DestoryUI();
            UIActivity.Instance.ChooseId = 11;
            CActivity.Instance.ReqActivity(EActivityPanelType.Activity);
        }
    }

    /// <summary>
    /// On release, closes this window and requests the VIP shop list.
    /// </summary>
    public void OnClickVipShop(object obj, object args, object backargs)
    {
        bool _isPress = (bool)backargs;
        if (_isPress)
        {
            FUITool.UIAnimation((obj as FUIButton).transform, (uint)AnimationClip.UITypeSmall);
        }
        else
        {
            DestoryUI();
            CShop.Instance.ReqGet(MShop.Type.Vip);
        }
    }

    #region vip panel switch , logic process 

    /// when check the max vip level , cannot initialize 'max + 1' panel, out of index range
    public void OnPageChange(object obj, object args, object backargs)
    {
        // On release, moves mRPage one page in args' direction. If a right panel exists, it then
        // rebuilds it. When the player is VIP 0, the left panel is also rebuilt to show the page
        // before it, and mRPage is raised to at least 1. Finally, it rewrites the next-level level
        // number and recharge amount for the page now shown.
        bool _isPress = (bool)backargs;
        if (_isPress)
        {
            FUITool.UIAnimation((obj as FUIButton).transform, (uint)AnimationClip.UITypeSmall);
        }
        else
        {
            // args carries the PageDir that was registered for the pressed arrow.
            switch ((PageDir)args)
            {
                case PageDir.Left:
                    // mRPage is unsigned, so stepping left from 0 stays at 0 instead of wrapping.
                    mRPage = (mRPage == 0) ? 0 : mRPage - 1u;
                    break;
                case PageDir.Right:
                    // Returning here skips both the panel refresh and the text update.
                    if ((mRPage + 1) >= MVip.Instance.mMaxLv)
                        return;

                    // Steps right only when mShowReward has an entry for the next page, so the
                    // following RefreshVipInfo can read it.
                    if (MVip.Instance.mShowReward.ContainsKey(mRPage + 1))
                        mRPage++;
                    break;
            }
            // make sure the right vip panel exists
            if (mRPanel != null && mRPanel.GameObj != null)
            {
                // No vip
                if (MVip.Instance.mLv == 0)
                {
                    // operate to vip 1
                    if (mRPage <= 1)
                        mRPage = 1;
                    // -----------------   left panel display   ------------------
                    // display the prev vip index
                    RefreshVipInfo(mRPage - 1, true);
                    // --------------------   right panel display   ---------------------
                    RefreshVipInfo(mRPage);
                }
                // display the curvip index
                else
                    RefreshVipInfo(mRPage);
            }
            

            // vip need recharge and true vip level
            if (mFontVip != null && mVipNeedRecharge != null)
            {
                // The next-level text uses the ECsvVip row keyed by a page index; its exp is the
                // total exp for that level.
                ECsvVip _csv = null;

                // player have't recharge yet
                if (MVip.Instance.mLv == 0)
                {
                    // A player with no VIP level is always shown at least page 1, which is VIP 2.
                    if (mRPage <= 1)
                        mRPage = 1;

                    mFontVip.Content = mRPage.ToString();
                    // Row mRPage - 1 is read here, one lower than in the VIP-level branch below.
                    // For example, mRPage 1 shows level 1 and uses row 0's exp minus mExp.
                    bool _exist = MCsv.Instance.TryGetValue<ECsvVip>(
                        mRPage - 1, out _csv);
                    if (_exist)
                    {
                        mVipNeedRecharge.text = (_csv.exp - MVip.Instance.mExp).ToString();
                    }

                }
                // vip info have been required
                else
                {
                    // beyond the true vip level
                    if (mRPage + 1 > MVip.Instance.mLv)
                    {
                        // The viewed page is above the player's level. For example, with mLv 3 and
                        // mRPage 4, this shows level 5 and row 4's exp minus mExp.
                        mFontVip.Content = (mRPage + 1).ToString();

                        bool _exist = MCsv.Instance.TryGetValue<ECsvVip>(
                            mRPage, out _csv);
                        if (_exist)
                        {
                            mVipNeedRecharge.text = (_csv.exp - MVip.Instance.mExp).ToString();
                        }

                    }
                    // not beyond the true vip level , display the true vip info
                    else
                    {
                        // The viewed page is at or below the player's level. The player's own
                        // level is shown, with nothing left to recharge.
                        mFontVip.Content = (MVip.Instance.mLv).ToString();
                        mVipNeedRecharge.text = "0";
                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Destroys the old left or right panel, then builds a fresh one for page. The fresh panel has
    /// a header reading VIP page + 1 and a scrolling list of that level's privilege texts from
    /// ECsvVipdepict.
    /// </summary>
    private void RefreshVipInfo(uint page , bool isLeftPanel = false)
    {
        IFUI.FUIPanel _pagePanel = null;

        // right panel
        if (!isLeftPanel)
        {
            // "SetActive" can't be used, so destroy the old panel
            if (mRPanel != null && mRPanel.GameObj != null)
                GameObject.DestroyImmediate(mRPanel.GameObj);

            // DestroyImmediate removes the old panel at once, so the old and new "pan" objects
            // never exist together.
            _pagePanel = new IFUI.FUIPanel(mMainPanel.GameObj, "pan", 5004);
            // Inside this branch isLeftPanel is false, so x is 220; the left branch below always
            // gets -220.
            _pagePanel.LocalPosition = new Vector3(isLeftPanel? -220: 220, -107, 0);
            _pagePanel.LocalScal = new Vector3(420f, 370f);
            mRPanel = _pagePanel;         // right one

        }
        // left panel
        else
        {
            // "SetActive" can't be used, so destroy the old panel
            if (mLPanel != null && mLPanel.GameObj != null)
                GameObject.DestroyImmediate(mLPanel.GameObj);

            _pagePanel = new IFUI.FUIPanel(mMainPanel.GameObj, "pan", 5004);
            _pagePanel.LocalPosition = new Vector3(isLeftPanel ? -220 : 220, -107, 0);
            _pagePanel.LocalScal = new Vector3(420f, 370f);
            mLPanel = _pagePanel;

        }
        
        // line
        IFUI.FUISprite _DivideLine = IFUI.FUISprite.Create(_pagePanel.GameObj, 5006, new IFUI.FVector2(0f, 188f));
        _DivideLine.LocalScal = new Vector3(400f, 15f);
        
        // desc
        FUILabel _descLbl = new FUILabel(_pagePanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPText7"), 
            11101715, new FVector2(-18f, 153f));
        // vip number
        FUILabel _vipNum = new FUILabel(_pagePanel.GameObj, (page + 1).ToString(), 
            11101715, new FVector2(5f,154f), UIWidget.Pivot.Center);

        // calc exact position
        Vector3 _vipScale = FUITool.GetObjScal(_vipNum.transform.gameObject);
        // The privilege label is placed one vip-number-width to the right of the number, so it
        // follows the number however wide it is.
        Vector3 _pos = _vipNum.LocalPosition + new Vector3(_vipScale.x, 0);

        // VIP privilege
        FUILabel _privilege = new FUILabel(_pagePanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPText8"), 
            11101715, new FVector2(_pos.x, 154), UIWidget.Pivot.Center);

        // VIP info
        MVip.Detail _vipDetail = MVip.Instance.mShowReward[page];
        // --------------------------------------
        // check and add vip priviledge, temporarily no more than 15
        // --------------------------------------

        // contain panel and scroll view
        GameObject _containerNode = FUITool.AddEmptyObject(_pagePanel.GameObj, "privilege");
        FUIScrollGroup _privilegeScrollContainer = new FUIScrollGroup(_containerNode,
            new Vector2(-200, 117),
            new Vector4(205, -136, 420, 305),
            new Vector2(5f, 5f), FUIScrollGroup.STYLE.VERTICLE, true);

        // init default position
        FVector2 _labelPos = new FVector2(0, 0);

        // csv by vip level
        ECsvVipdepict _csv = MCsv.Instance.Get<ECsvVipdepict>(page + 1);
        // Reads columns depict1 to depict15 of the level's row; at most 15 privileges can appear.
        for (int i = 1; i <= 15; ++i)
        {
            string _depictText = _csv["depict" + i].ToString();

            // jump the empty priviledge
            if (string.IsNullOrEmpty(_depictText))
                continue;
            
            FUILabel _lbl = new FUILabel(_privilegeScrollContainer.GameObj, _depictText
                , 10102315, _labelPos, UIWidget.Pivot.Center);
            // Only non-empty texts use a slot, so labels pack together. If depict1 and depict3 are
            // filled, they sit at y 0 and y -35.
            _labelPos += new FVector2(0, -35f);

            // add label to scroll container
            _privilegeScrollContainer.AddObject(_lbl.transform.gameObject);
        }
    }

   #region vip not related

    // some one click the get reward button
    public void OnFetchReward(object obj, object args, object backargs)
    {
        // On release, args picks the action: 0 requests recharge and 1 opens activity 11. Any
        // other value does nothing, and this window stays open.
        bool _isPress = (bool)backargs;
        if (_isPress)
        {
            FUITool.UIAnimation((obj as FUIButton).transform, (uint)AnimationClip.UITypeSmall);
        }
        else
        {
            uint _index = (uint)args;
            if (_index == 0)
            {
                // get recharge
                CShop.Instance.ReqGetRecharge();
            }
            else if(_index == 1)
            {
                // go to activity
                UIActivity.Instance.ChooseId = 11;
                CActivity.Instance.ReqActivity(EActivityPanelType.Activity);
            }
        }
    }

    // first charge / go to recharge
    public void OnGoRecharge(object obj, object args, object backargs)
    {
        // On release, opens recharge without closing this window.
        bool _isPress = (bool)backargs;
        if (_isPress)
        {
            FUITool.UIAnimation((obj as FUIButton).transform, (uint)AnimationClip.UITypeSmall);
        }
        else
            CShop.Instance.ReqGetRecharge();
    }
    #endregion



    #region ignore
    public void OnDetail(object obj, object args, object backargs)
    {
        // Unlike the other handlers, this one acts on press and ignores the release.
        bool _isPress = (bool)backargs;
        if (!_isPress)
            return;
        // animation
        FUITool.UIAnimation((obj as FUIButton).transform, (uint)AnimationClip.UITypeSmall);

        uint _index = (uint)args;

       // The item id is set on the tips singleton before its CreateUI builds the tips window.
       IFUI.TipsSingleton<UIHerosoulMarketTips>.Instance.mItemid = _index;
       IFUI.TipsSingleton<UIHerosoulMarketTips>.Instance.CreateUI();
    }
    #endregion
    /// <summary>
    /// Dropping these references makes the null checks in OnPageChange and RefreshVipInfo fail
    /// after the window is closed.
    /// </summary>
    protected override void OnDestoryUI()
    {
        mMainPanel = null;
        mRPanel = null;
        mLPanel = null;
        mFontVip = null;
        mVipNeedRecharge = null;
        // The trial panel comes from FUITool.PanelBase rather than this window's panels, so it is
        // destroyed here explicitly.
        if (m_buttonPanel != null)
        {
            GameObject.Destroy(m_buttonPanel.gameObject);
        }
        m_buttonPanel = null;
    }
    /// <summary>
    /// Closes the window on release; the press itself is ignored.
    /// </summary>
    public void OnClose(object obj, object args, object backargs)
    {
        if ((bool)backargs)
            return;

        DestoryUI();
    }

}
