/*
 * Builds the settings grid. OnCreateUI picks which EN_TYPE entries to show and gives each a button
 * whose icon reflects saved state where there is one. Every click goes to OnClickItem with the
 * entry as its argument. OnClickItem either toggles audio, graphics and view settings in place,
 * swapping the button icon, or opens another window such as UIInheritLogin, UIPlayerAsk or
 * UICountry. The PlayerPrefs keys "graphics" and "view" are shared by the icon setup and the click
 * handler, so both must agree on their values.
 */
using UnityEngine;
using System.Collections.Generic;
using IFUI;
using Utility;
using UnityEngine;

public class UISystem : UISingleton<UISystem>
{
    /// <summary>
    /// Each entry's integer value picks its default icon (3203 plus the value) and its label key
    /// ("system" plus the value), so reordering entries changes both.
    /// </summary>
    public enum EN_TYPE
    {
        MUSIC,
        VOICE,
        INHERITACC,
        CHANGE_ROLE,
        GRAPHICS,
        VIEW_LEVEL,
        BUG,
        COUNTRY,
        EXIT,
        INHERIT,
        SIZE
    }
    protected override void OnCreateUI()
    {
       
        // Seven entries are always listed; COUNTRY and EXIT are added only under their conditions,
        // giving seven to nine buttons.
        List<EN_TYPE> items = new List<EN_TYPE>();
        items.Add(EN_TYPE.MUSIC);
        items.Add(EN_TYPE.VOICE);
        items.Add(EN_TYPE.INHERITACC);
        items.Add(EN_TYPE.CHANGE_ROLE);
        items.Add(EN_TYPE.GRAPHICS);
        items.Add(EN_TYPE.VIEW_LEVEL);
        items.Add(EN_TYPE.BUG);
        if (AppConf.ConfJson.ContainsKey("countryselectCount"))
        {
            items.Add(EN_TYPE.COUNTRY);
        }
        if (!SdkFunc.Instance.IsExitOff() && SConfig.IsOfficial)
        {
            items.Add(EN_TYPE.EXIT);
        }
        FUI.SpriteWithId(WindowParent, 5009, UIWidget.Pivot.Center, new FVector4(618.5f, 372.5f, 0f, 31f));
        FUILabel nSystemName = new FUILabel(WindowParent, LSingleton<MCsv>.Instance.Str("sysSetting"), 11101514, new FVector2(0f, 182.3f));

        FUIButton btn = null;
        FUILabel txt = null;

        int iconId = 3203;

        for (int i = 0; i < items.Count; i++)
        {
            int index = (int)items[i];
            // Example: GRAPHICS (4) defaults to 3207 and VIEW_LEVEL (5) to 3208. These are the
            // same ids OnClickItem sets for graphics level 2 and view level 1, so a missing pref
            // shows those levels.
            iconId = 3203 + index;
            if(index == (int)EN_TYPE.MUSIC)
            {
                if (!LSingleton<CAudio>.Instance.IsMusicOn()) iconId = 3210;
            }
            else if (index == (int)EN_TYPE.VOICE)
            {
                if (!LSingleton<CAudio>.Instance.IsVoiceOn()) iconId = 3211;
            }
            else if (index == (int)EN_TYPE.VIEW_LEVEL)
            {
                // With no saved "view" key the default icon stays, matching OnClickItem's default
                // of 1.
                if(PlayerPrefs.HasKey("view"))
                {
                    int level = PlayerPrefs.GetInt("view");
                    if (level == 0) iconId = 3214;
                    else iconId = 3208;
                }
            }
            else if(index == (int)EN_TYPE.BUG)
            {
                iconId = 3202;
            }
            else if (index == (int)EN_TYPE.GRAPHICS)
            {
                if (PlayerPrefs.HasKey("graphics"))
                {
                    int graphicsLevel = PlayerPrefs.GetInt("graphics");
                    // Level 2 keeps the default 3207.
                    if (graphicsLevel == 0) iconId = 3212;
                    else if (graphicsLevel == 1) iconId = 3213;
                }
            }
            else if(index == (int)EN_TYPE.EXIT)
            {

                iconId = 3209;
            }
            else if (index ==(int)EN_TYPE.INHERITACC)
            {
                   iconId = 3201;
            }
            btn = new FUIButton(WindowParent, 1047, iconId, "", -1);
            // Nine entries occur only with both COUNTRY and EXIT. Then the second row holds five
            // buttons 110 apart, from x = -216 at i = 4 to x = 224 at i = 8.
            if (AppConf.ConfJson.ContainsKey("countryselectCount") && i >=4 && items.Count >8)
            {
                btn.LocalPosition = new Vector3(-216f + (i-4) * 110f, -51.5f);
            }
            else
            {
                // Otherwise there are four buttons per row: i = 5 lands at x = -62.7, y = -51.5.
                btn.LocalPosition = new Vector3(-188f + (i%4) * 125.3f, 80f - (i/4) * 131.5f);
            }
            // The enum value travels as the event argument, which OnClickItem casts back to
            // EN_TYPE.
            btn.AddEvent(FEventType.OnClick, OnClickItem, (EN_TYPE)index);
            txt = new FUILabel(btn.GameObj, LSingleton<MCsv>.Instance.Str("system" + index), 10101614, new FVector2(0f, - 60f));
            if(SConfig.IsJP())
            {
                if (index == (int)EN_TYPE.EXIT) txt.text = LSingleton<MCsv>.Instance.Str("exit");
            }
            if (SConfig.sdktype==103 || SConfig.sdktype==107||SConfig.sdktype ==110 || SConfig.sdktype ==218)
            {
                if (index == (int)EN_TYPE.BUG) txt.text = Main.ChineseStr["userCenter"].ToString();
            }
            LUtil.UseVariable(txt);
        }

        
        FUIButton nCloseBtn = new FUIButton(WindowParent, 3222, "", -1);
        nCloseBtn.BoxCollider.size = new Vector3(80,80,0);
        nCloseBtn.LocalPosition = new Vector3(276.69f, 176.5f);
        nCloseBtn.AddEvent(FEventType.OnClick, OnClose);
        // Starts loading contact values so they may be ready before UIPlayerAsk opens from the BUG
        // entry.
        UISingleton<UIPlayerAsk>.Instance.LoadGmInfo();
    }

    void OnClickItem(object ReceiveObj, object Arguments, object backArg)
    {
        EN_TYPE nType = (EN_TYPE)Arguments;
        // The clicked button is updated in place, so its icon follows the new state without
        // rebuilding the grid.
        FUIButton nBtn = ReceiveObj as FUIButton;
        switch (nType)
        {
            case EN_TYPE.MUSIC:
                if (LSingleton<CAudio>.Instance.IsMusicOn())
                {
                    LSingleton<CAudio>.Instance.OpenMusic(false);
                    nBtn.MiddleSprite.IconId = 3210;
                }
                else
                {
                    LSingleton<CAudio>.Instance.OpenMusic(true);
                    nBtn.MiddleSprite.IconId = 3203;
                }
            break;
            case EN_TYPE.VOICE:
                if (LSingleton<CAudio>.Instance.IsVoiceOn())
                {
                    LSingleton<CAudio>.Instance.OpenVoice(false);
                    nBtn.MiddleSprite.IconId =3211;
                }
                else
                {
                    LSingleton<CAudio>.Instance.OpenVoice(true);
                    nBtn.MiddleSprite.IconId= 3204;
                }
            break;
            case EN_TYPE.INHERITACC:
                // isFaxing is set before CreateUI because UIInheritLogin reads it while building.
                UISingleton<UIInheritLogin>.Instance.isFaxing = true;
                UISingleton<UIInheritLogin>.Instance.CreateUI();
                    break;
            case EN_TYPE.CHANGE_ROLE:
                ErrorSingleton<UIRelogin>.Instance.ReLogin(true);
                break;
            case EN_TYPE.GRAPHICS:
            {
                // Levels cycle 0, 1, 2, 0. With no saved key the start value 2 wraps, so the first
                // click stores 0.
                int nlevel = 2;
                if (PlayerPrefs.HasKey("graphics")) nlevel = PlayerPrefs.GetInt("graphics");
                nlevel++;
                if (nlevel > 2) nlevel = 0;
                PlayerPrefs.SetInt("graphics",nlevel);
                int iconId = 3207;
                if (nlevel == 0) iconId = 3212;
                else if (nlevel == 1) iconId = 3213;
                nBtn.MiddleSprite.IconId = iconId;
                SConfig.CallOnChangeGraphicQuality(this);
            }
            break;
            case EN_TYPE.VIEW_LEVEL:
            {
                    // The view setting toggles between 1, showing other actors, and 0, hiding
                    // them; with no saved key the first click stores 0.
                    int nlevel = 1;
                    int iconId = 3208;
                    if (PlayerPrefs.HasKey("view")) nlevel = PlayerPrefs.GetInt("view");
                    if(nlevel == 0)
                    {
                        nlevel = 1;
                        iconId = 3208;

                        LSingleton<MScene>.Instance.ShowOtherAcotor(true, LSingleton<MRole>.Instance.eRole);
                    }
                    else
                    {
                        nlevel = 0;
                        iconId = 3214;
                        LSingleton<MScene>.Instance.ShowOtherAcotor(false, LSingleton<MRole>.Instance.eRole);
                    }
                PlayerPrefs.SetInt("view", nlevel);
                    
                    nBtn.MiddleSprite.IconId = iconId;
            }
            break;
            case EN_TYPE.EXIT:
                // Under SConfig.IsJP(), this entry opens achievements instead of the quit prompt,
                // and its label was set from the "exit" string.
                if(SConfig.IsJP())
                {
                    LSingleton<AndroidSdk>.Instance.JPShowAchievements();
                }
                else
                    ErrorSingleton<UIHintWindow>.Instance.CreateHintWindow(LoadString.quit_game, OnQuit);
                break;
            case EN_TYPE.BUG:
                if (SdkFunc.Instance.IsBBSSystemOn())
                    SdkFunc.Instance.ShowUserCenter();
                else
                    UISingleton<UIPlayerAsk>.Instance.CreateUI();
                // The grid closes after handing off, as it does for COUNTRY, while the toggles
                // leave it open.
                DestoryUI();
                break;
            case EN_TYPE.COUNTRY:
                UISingleton<UICountry>.Instance.CreateUI();
                DestoryUI();
                break;
        }
       
    }

    void OnQuit(object ReceiveObj, object Arguments, object backArg)
    {
        // Returns without quitting when the hint's bool argument is true.
        if ((bool)backArg) return;
        if (SConfig.sdktype == 203 || SConfig.sdktype == 204 || SConfig.sdktype == 206)
            SdkFunc.Instance.QuitGame();
        else
            Application.Quit();
    }

    void OnClose(object ReceiveObj, object Arguments, object backArg)
    {
        DestoryUI();
    }
}
