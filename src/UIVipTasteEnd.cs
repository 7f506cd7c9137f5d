/*
 * Builds the static screen shown when the VIP trial ends. It has a headline whose layout depends
 * on the English setting, four privilege icons with captions, three feature buttons, and a clipped
 * left area that can hold a shop-girl picture. The one bottom button's text and handler come from
 * MVip. If the player has recharged, or is below VIP 15, the button calls OnGoVip to request VIP
 * info again; otherwise it only closes the window.
 */
using IFUI;
using UnityEngine;

public class UIVipTasteEnd : IFUI.UISingleton<UIVipTasteEnd>
{
    /// <summary>
    /// Root panel for this window. OnDestoryUI does not clear it.
    /// </summary>
    FUIPanel mMainPanel = null;

    protected override void OnCreateUI()
    {
        mMainPanel = new FUIPanel(WindowParent, "main", 5009);
        mMainPanel.LocalPosition = new Vector3(0f, 0f);
        mMainPanel.LocalScal = new Vector3(935f, 600f);

        // close
        FUIButton _BtnClose = new FUIButton(mMainPanel.GameObj, 3222, "", -1);
        _BtnClose.LocalPosition = new Vector3(435, 260, 0);
        _BtnClose.AddEvent(FEventType.OnPress, OnClose);
        // desc
        FUILabel _descLbl = new FUILabel(mMainPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPText1"),
            12102315, new FVector2(0f, 265f));

        // The English layout uses different x positions and adds a fourth headline part,
        // VIPTaste4.
        if (SConfig.IsEN())
        {
            // A wealth of privileges all Vip opened
            FUILabel _wealthPrivilege = new FUILabel(mMainPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste1"),
                    15102315, new FVector2(-389f, 198f));

            // depend on
            FUILabel _dependon = new FUILabel(mMainPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste2"),
                    12101415, new FVector2(-278f, 202));

            // opened VIP feature trial
            FUILabel _open = new FUILabel(mMainPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste3"),
                15102315, new FVector2(-144f, 198f));

            // this time
            FUILabel _thistime = new FUILabel(mMainPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste4"),
                12101315, new FVector2(-63f, 202f));
        }
        else
        {
            // A wealth of privileges all Vip opened
            FUILabel _wealthPrivilege = new FUILabel(mMainPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste1"),
                    15102315, new FVector2(-374f, 198f));

            // depend on
            FUILabel _dependon = new FUILabel(mMainPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste2"),
                    12101415, new FVector2(-330f, 202));

            // opened VIP feature trial
            FUILabel _open = new FUILabel(mMainPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste3"),
                15102315, new FVector2(-192f, 198f));
        }

         // icon 1
        FUIButton _iconOne = new FUIButton(mMainPanel.GameObj, 1047, 1405005,
                LSingleton<MCsv>.Instance.Str("VIPTaste5"), -1);
        // Shrinks the first icon's middle sprite to 70% of its size.
        _iconOne.MiddleSprite.LocalScal = new Vector3(_iconOne.MiddleSprite.LocalScal.x * 0.7f, _iconOne.MiddleSprite.LocalScal.y * 0.7f);
        _iconOne.LocalPosition = new Vector3(15f, 170f);
        FUILabel _iconOneLabel = new FUILabel(_iconOne.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste6"),
                18102315, new FVector2(0f, -80f));
        _iconOneLabel.MaxWidth = 65;

        // icon 2
        FUIButton _iconTwo = new FUIButton(mMainPanel.GameObj, 1047, 1680006,
                LSingleton<MCsv>.Instance.Str("VIPTaste7"), -1);
        // Scales from icon one's already shrunk sprite, so icon two ends at 0.8 × 0.7 = 0.56 of
        // icon one's starting scale.
        _iconTwo.MiddleSprite.LocalScal = new Vector3(_iconOne.MiddleSprite.LocalScal.x * 0.8f, _iconOne.MiddleSprite.LocalScal.y * 0.8f);
        _iconTwo.LocalPosition = new Vector3(135f, 170f);
        FUILabel _iconTwoLabel = new FUILabel(_iconTwo.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste8"),
                18102315, new FVector2(0f, -65f));
        // Reusing the variable does not remove the earlier caption. Both lines stay attached to
        // the icon, at y -65 and -90.
        _iconTwoLabel = new FUILabel(_iconTwo.GameObj,LSingleton<MCsv>.Instance.Str("VIPTaste9"),
                18102315, new FVector2(0f, -90f));

        // icon 3
        FUIButton _iconThree = new FUIButton(mMainPanel.GameObj, 1047, 1704001,
                LSingleton<MCsv>.Instance.Str("VIPTaste10"), -1);
        _iconThree.LocalPosition = new Vector3(255f, 170f);
        FUILabel _iconThreeLabel = new FUILabel(_iconThree.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste11"),
                18102315, new FVector2(0f, -65f));
         _iconThreeLabel = new FUILabel(_iconThree.GameObj,LSingleton<MCsv>.Instance.Str("VIPTaste12"),
                18102315, new FVector2(0f, -90f));

        // icon 4
        FUIButton _iconFour = new FUIButton(mMainPanel.GameObj, 1047, 15003,
                LSingleton<MCsv>.Instance.Str("VIPTaste13"), -1);
        _iconFour.MiddleSprite.LocalScal = new Vector3(_iconOne.MiddleSprite.LocalScal.x * 0.8f, _iconOne.MiddleSprite.LocalScal.y * 0.8f);
        _iconFour.LocalPosition = new Vector3(375f, 170f);
        FUILabel _iconFourLabel = new FUILabel(_iconFour.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste14"),
                18102315, new FVector2(0f, -65f));
        _iconFourLabel = new FUILabel(_iconFour.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste15"),
                18102315, new FVector2(0f, -90f));

        //---------------depend on label
        FUIPanel _dependLabelPanel = new FUIPanel(mMainPanel.GameObj, "middle", 3059);
        _dependLabelPanel.LocalScal = new Vector3(500f, 55f);
        _dependLabelPanel.LocalPosition = new Vector3(200f, 20f);
        FUILabel _dependlbl = new FUILabel(_dependLabelPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste16"),
                10101715, new FVector2(-85f, 0f));

        _dependlbl = new FUILabel(_dependLabelPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste17"),
                12101415, new FVector2(68f, 0f));

        _dependlbl = new FUILabel(_dependLabelPanel.GameObj, LSingleton<MCsv>.Instance.Str("VIPTaste18"),
                10101715, new FVector2(124f, 0f));

        //------------buy function
        FUIButton _learnMoreButton = new FUIButton(mMainPanel.GameObj, 1405005, LSingleton<MCsv>.Instance.Str("VIPTaste19"),
                10102315);
        // These three buttons put their label 61 units below the icon. The first two are also
        // shrunk to 90%.
        _learnMoreButton.BackSprite.LocalScal = new Vector3(_learnMoreButton.BackSprite.LocalScal.x * 0.9f, _learnMoreButton.BackSprite.LocalScal.y * 0.9f);
        _learnMoreButton.Label.LocalPosition = new Vector3(0f, -61f);
        _learnMoreButton.LocalPosition = new Vector3(47f, -109f);

        FUIButton _vipPacksButton = new FUIButton(mMainPanel.GameObj, 1406001, LSingleton<MCsv>.Instance.Str("VIPTaste22"),
                10102315);
        _vipPacksButton.BackSprite.LocalScal = new Vector3(_vipPacksButton.BackSprite.LocalScal.x * 0.9f, _vipPacksButton.BackSprite.LocalScal.y * 0.9f);
        _vipPacksButton.Label.LocalPosition = new Vector3(0f, -61f);
        _vipPacksButton.LocalPosition = new Vector3(200f, -109f);
        FUIButton _vipShopButton = new FUIButton(mMainPanel.GameObj, 1408110, LSingleton<MCsv>.Instance.Str("VIPTaste23"),
                10102315);
        _vipShopButton.Label.LocalPosition = new Vector3(0f, -61f);
        _vipShopButton.LocalPosition = new Vector3(357f, -109f);

        // bottom
        string str1 = null;
        FEventHandle reward1 = null;
        // Chooses the bottom button's text and handler. A player who has recharged gets VIPTaste24
        // and OnGoVip. Below VIP 15 gets VIPTaste25 and OnGoVip. VIP 15 or above gets VIPTaste26
        // and OnClose.
        if (MVip.Instance.mTotal != 0)
        {
            reward1 = OnGoVip;
            str1 = LSingleton<MCsv>.Instance.Str("VIPTaste24");
        }
        else
        {
            if (MVip.Instance.mLv < 15)
            {
                reward1 = OnGoVip;
                str1 = LSingleton<MCsv>.Instance.Str("VIPTaste25");
            }
            else
            {
                reward1 = OnClose;
                str1 = LSingleton<MCsv>.Instance.Str("VIPTaste26");
            }
        }
        
        // vip 
        FUIButton nextbutton1 = new FUIButton(mMainPanel.GameObj, 3074, str1, 11102315);
        nextbutton1.LocalPosition = new Vector3(200, -240, 0);
        nextbutton1.LocalScal = new Vector3(240, 68f, 1f);
        if (reward1 != null) nextbutton1.AddEvent(FEventType.OnPress, reward1);
        
        // container
        GameObject _leftNode = FUITool.AddEmptyObject(mMainPanel.GameObj, "left");
        // A soft-clipped panel limits what is drawn under the left node.
        UIPanel _scaleLimit = _leftNode.AddComponent<UIPanel>();
        _scaleLimit.clipping = UIDrawCall.Clipping.SoftClip;
        // NGUI reads clipRange as center and size. This area spans x -437.5 to -62.5 and y -265 to
        // 205, with edges faded by the softness.
        _scaleLimit.clipRange = new Vector4(-250, -30, 375, 470);
        _scaleLimit.clipSoftness = new Vector2(10, 30);

        // The shop-girl picture is added only when this MCsv cost value equals 1.
        if (LSingleton<MCsv>.Instance.Cost(MCsv.Cost_ShopGril) == 1)
        {
            IFUI.FUISprite _shopGirl = IFUI.FUISprite.Create(_leftNode,
            3225, new FVector2(-240, -125));
            _shopGirl.LocalScal = new Vector3(400, 700);
        }
    }

    /// <summary>
    /// Acts on press rather than release, and requests VIP info from CVip with false.
    /// </summary>
    private void OnGoVip(object obj, object args, object backargs)
    {
        if (!(bool)backargs)
            return;
        CVip.Instance.VipInfo(false);
    }

    /// <summary>
    /// Nothing is released here; mMainPanel keeps its last value until the next OnCreateUI.
    /// </summary>
    protected override void OnDestoryUI()
    {
     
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
