/*
 * Offers a text form that posts the entered message, with the user's token and server and role
 * ids, to SConfig.UrlGameLog. It can also show contact values read from gm.txt in streaming
 * assets. LoadGmInfo starts ReadGMInfo on Main.Instance, which fills mGmQQ and mGmTel. OnCreateUI
 * reads those fields only while building, so the labels appear only if loading finished before the
 * window was created. UISystem starts this load each time its own window opens.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using System.Collections;
using IFUI;
using UnityEngine;

public class UIPlayerAsk : UISingleton<UIPlayerAsk>
{
    FUIInput UI_Input = null;
    string mGmQQ = null;
    string mGmTel = null;
    /// <summary>
    /// Set only once contact values are stored; while it is false, each LoadGmInfo call starts
    /// another read.
    /// </summary>
    bool mhasLoad = false;
    protected override void OnCreateUI()
    {

        FUISprite back = FUISprite.Create(Center, 5009);
        back.LocalScal = new Vector3(618, 365);

        FUIButton nCloseBtn = new FUIButton(Center, 3222, "", -1);
        nCloseBtn.LocalPosition = new Vector3(277, 141);
        nCloseBtn.AddEvent(FEventType.OnPress, OnClose);

        FUIButton nSendBtn = new FUIButton(Center, 3072, LSingleton<MCsv>.Instance.Str("send"), 11101610);
        // sdktype 204 gets a centred send button and neither the framed area nor the contact
        // labels below.
        if (SConfig.sdktype == 204)
            nSendBtn.LocalPosition = new Vector3(0f, -100f);
        else
            nSendBtn.LocalPosition = new Vector3(160f, -125f);

        nSendBtn.AddEvent(FEventType.OnClick, OnSendMessage);
        if (SConfig.sdktype != 204)
        {
            FUIPanel scrollarea = FUI.SpritePanelWidthId(Center, 5003);

            scrollarea.LocalScal = new Vector3(526, 190, 0);
            scrollarea.LocalPosition = new Vector3(0, 8, 0);

            FUISprite nUpLine = FUISprite.Create(scrollarea.GetAnchor(UIWidget.Pivot.Top), 5005);
            // The top and bottom strips are 20 units narrower than the 526-unit area, so they are
            // 506 units wide.
            nUpLine.LocalScal = new Vector3(scrollarea.LocalScal.x - 20, 46);
            nUpLine.LocalPosition = new Vector3(0, -22, 0);

            FUISprite nDownLine = FUISprite.Create(scrollarea.GetAnchor(UIWidget.Pivot.Bottom), 5007);
            nDownLine.LocalScal = new Vector3(scrollarea.LocalScal.x - 20, 37);
            nDownLine.LocalPosition = new Vector3(0, 16);
        }

        string describe = LSingleton<MCsv>.Instance.Str("GM_Describe");
        UI_Input = new FUIInput(Center, 10131510, new Vector3(506f, 170f), describe);
        UI_Input.Pivot = UIWidget.Pivot.Left;
        UI_Input.LocalPosition = new Vector3(-215, -60f, 0f);
        UI_Input.Label.MaxLineCount = 5;
        UI_Input.Label.MaxWidth = 420;
        UI_Input.InputComponent.maxChars = 140;

        FUILabel nAskTittle = new FUILabel(Center, LSingleton<MCsv>.Instance.Str("GM_Tittle"), 12101610);
        nAskTittle.LocalPosition = new Vector3(0, 143);
        if (SConfig.sdktype != 204)
        {
            // Each contact label pair is built only when its value was loaded; a null field leaves
            // the pair out.
            if (mGmQQ != null)
            {
                FUILabel nAskQQStrLabel = new FUILabel(Center, LSingleton<MCsv>.Instance.Str("GM_QQ_Tip"), 10111510);
                nAskQQStrLabel.LocalPosition = new Vector3(-192, -103);
                FUILabel nAskQQLabel = new FUILabel(Center, mGmQQ, 10131810);
                nAskQQLabel.Pivot = UIWidget.Pivot.Right;
                nAskQQLabel.LocalPosition = new Vector3(-130, -104);
            }

            if (mGmTel != null)
            {
                FUILabel mAskTelStrLabel = new FUILabel(Center, LSingleton<MCsv>.Instance.Str("GM_Tel_Tip"), 10111510);
                mAskTelStrLabel.Pivot = UIWidget.Pivot.Right;
                mAskTelStrLabel.LocalPosition = new Vector3(-240, -105);
                FUILabel mAskTelLabel = new FUILabel(Center, mGmTel, 10131810);
                mAskTelLabel.Pivot = UIWidget.Pivot.Right;
                mAskTelLabel.LocalPosition = new Vector3(-240, -135);
            }
        }


    }

    void OnSendMessage(object ReceiveObj, object Arguments, object backArg)
    {
        // An empty message shows a tip and keeps the window open.
        if (UI_Input.text.Length == 0)
        {
            LSingleton<CMessageCenter>.Instance.ShowErrorBox("player_Ask_Tips1");
            return;
        }

        Dictionary<string, string> nData = new Dictionary<string, string>();
        nData["func"] = "reportBugMsg";
        nData["token"] = LSingleton<MCenterServer>.Instance.GetCenterServerUserInfo().token;
        nData["server_id"] = LSingleton<MCenterServer>.Instance.GetCurServerInfo().merge_id.ToString();
        nData["role_id"] = LSingleton<MRole>.Instance.eActor.id.ToString();
        nData["bugmsg"] = UI_Input.text;
        // The post goes out without waiting for a reply; the window closes and the second tip
        // shows straight after.
        LNHttpMsg.Post(SConfig.UrlGameLog, nData);
      
        DestoryUI();
        LSingleton<CMessageCenter>.Instance.ShowErrorBox("player_Ask_Tips2");
    }

    void OnClose(object ReceiveObj, object Arguments, object backArg)
    {
        if ((bool)backArg)
        {
            return;
        }
        DestoryUI();
    }

    public void LoadGmInfo()
    {
        if (!mhasLoad)
        {
            Main.Instance.StartCoroutine(ReadGMInfo());
        }
    }

    public IEnumerator ReadGMInfo()
    {
        // Waits one frame before starting the request.
        yield return null;
        var www = new WWW(AppConf.StreamingAssetPathForWWW + "gm.txt");
        // Polls once per frame until the request completes.
        while (!www.isDone)
        {
            yield return null;
        }
        // On an error, only a log line is written and mhasLoad stays false, so a later LoadGmInfo
        // tries again.
        if (!string.IsNullOrEmpty(www.error))
        {
            LUtil.Log(www.error, LUtil.LogType.Normal);
        }
        else
        {
            string jsonStr = www.text;
            JsonData nJsonDatatbl = JsonMapper.ToObject(jsonStr);
            // sdktype 230 and 233 ignore the file's content and take fixed values.
            if(SConfig.sdktype ==230 || SConfig.sdktype ==233)
            {
                    mGmQQ = "800000000";
                    mGmTel = "000-00000000";
                    mhasLoad = true;
            }
            else if (nJsonDatatbl.ContainsKey("platform"))
            {
                string nPlatform = nJsonDatatbl["platform"].ToString();
                if (nJsonDatatbl.ContainsKey(nPlatform))
                {
                    JsonData nPlatformTable = nJsonDatatbl[nPlatform];
                    if (nPlatformTable.ContainsKey("paltform_qq"))
                    {
                        mGmQQ = nPlatformTable["paltform_qq"].ToString();
                    }

                    if (nPlatformTable.ContainsKey("platform_tel"))
                    {
                        mGmTel = nPlatformTable["platform_tel"].ToString();
                    }

                    // Marked loaded even when neither key exists, in which case both labels stay
                    // hidden.
                    mhasLoad = true;
                }
            }



        }
        // Releases the request on both the error and the success path.
        www.Dispose();
    }

}
