/*
 * Keeps the monthly sign-in state sent by the server and drives the sign-in window with it.
 * Register must run before OnInfo can receive replies. OnInfo caches the cycle, day, next refresh,
 * show and got flags and compensation day, and refreshes the window only when it is active.
 * MustOpen builds the window from that cache and clears the show flag, so IsNeed2Show stays false
 * until the next OnInfo sets it again. TrySignin and ToSignin both request the day after mDay.
 */
using UnityEngine;
using Soul;

public class CSignin : LSingleton<CSignin>
{
    #region 领取每月签到
    private bool mIsNeedShow = false;
    private int mCycle;
    private int mDay;
    private int mNextFresh;
    private bool mIsGot = false;

    public int mCompensationDay;

    public void Register()
    {
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_SIGNIN_INFO_RSP, OnInfo);
    }

    /// <summary>
    /// 是否需要显示
    /// </summary>
    /// <returns></returns>
    public bool IsNeed2Show()
    {
        return LSingleton<MTask>.Instance.FuncIsOpen(EFunction.Signin) && mIsNeedShow;
    }

    /// <summary>
    /// 必须打开
    /// </summary>
    public void MustOpen(bool isChangeSelected = true,bool isFromEnterScene = false)
    {
        IFUI.UISingleton<UISignin>.Instance.isFromEnterScene = isFromEnterScene;
        IFUI.UISingleton<UISignin>.Instance.CreateUI();
        IFUI.UISingleton<UISignin>.Instance.RefreshIcon(mCycle, mDay, mNextFresh, mIsGot, mCompensationDay, isChangeSelected);
        mIsNeedShow = false;
    }

    /// <summary>
    /// 获得签到信息
    /// </summary>
    public void SendGetInfo()
	{
        LSingleton<CGateServer>.Instance.Request(null, SMsgDefine.MSG_SIGNIN_INFO_REQ, 0);
	}
    public void OnInfo(byte[] msg)
    {
        SoulProtocol.RspSigninInfo info = ProtobufNet.Deserialize<SoulProtocol.RspSigninInfo>(msg);
        this.mCycle = info.cycle;
        this.mDay = info.day;
        this.mNextFresh = info.next_refresh;
        this.mIsNeedShow = info.is_show;
        this.mIsGot = info.is_got;
        this.mCompensationDay = info.compensation_day;

		if(IFUI.UISingleton<UISignin>.Instance.IsActive)
        	IFUI.UISingleton<UISignin>.Instance.RefreshIcon(mCycle, mDay, mNextFresh, mIsGot, mCompensationDay, false);
    }


    /// <summary>
    /// 尝试签到
    /// </summary>
    /// <param name="day"></param>
    public bool TrySignin(int day)
    {
        // Only the day after the last signed day is accepted. With mDay 4, day 5 sends a request
        // and returns true, while any other day returns false without contacting the server.
        if (day == mDay + 1)
        {
            //signin
            SoulProtocol.ReqSignin msg = new SoulProtocol.ReqSignin();
            msg.day = day;
            LSingleton<CGateServer>.Instance.RequestT(msg, SMsgDefine.MSG_SIGNIN_REQ);

            return true;
        }
        else
        {
            return false;
        }
    }
    public void ToSignin()
    {
        // Unlike TrySignin, this sends the request without checking any day.
        SoulProtocol.ReqSignin msg = new SoulProtocol.ReqSignin();
        msg.day = mDay + 1;
        LSingleton<CGateServer>.Instance.RequestT(msg, SMsgDefine.MSG_SIGNIN_REQ);

    }
    public void ToCompensation(int type)
    {
        Debug.Log("!! compensation = "+type);
        SoulProtocol.ReqCompensation msg = new SoulProtocol.ReqCompensation();
        msg.type = type;
        LSingleton<CGateServer>.Instance.RequestT(msg, SMsgDefine.MSG_SIGNIN_COMPENSATION_REQ);

        // The compensation window closes and success is shown right after the request is sent,
        // without waiting for a reply.
        IFUI.TipsSingleton<UICompensation>.Instance.DestoryUI();
        LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("get_success"), false, 1.5f);
        IFUI.UISingleton<UISignin>.Instance.EnableCompensation(false);
    }
    #endregion
}
