/*
 * Drives role selection and entry over the gate server. Auth sends the center-server uid, token
 * and current server id. The MSG_Auth reply fills MRole's role list and opens the role selection
 * UI, and EnterGame then sends the chosen role id. The MSG_EnterGame reply stores the actor,
 * switches to the City scene and closes the login UIs. CreateName and ReName send requests whose
 * replies refresh the rename UI or patch the local role list. Replies reach these handlers only
 * through the registrations made in Register.
 */
using System.Collections.Generic;
using IFUI;
using Soul;
using SoulProtocol;

public class CRole : LSingleton<CRole>
{
    public void Register()
    {
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_Auth, OnAuth);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_EnterGame, OnEnterGame);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_UpEconomy, OnUpEconomy);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_CreateName, OnCreateName);
        LSingleton<MessageDispatcher>.Instance.Register(SMsgDefine.MSG_ReName, OnReName);
    }

    /// <summary>
    /// Role id and name from the last ReName call. OnReName uses them to apply the new nick locally
    /// once the server accepts it. A second ReName before the reply overwrites both.
    /// </summary>
    private uint mReNameId;
    private string mReName;

    public void CreateName(uint career)
    {
        CreateNameReq req = new CreateNameReq();
        req.career = career;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_CreateName);
    }

    public void ReName(int roleId, string name)
    {
        ReNameReq req = new ReNameReq();
        req.roleId = mReNameId = (uint)roleId;
        req.name = mReName = name;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_ReName);
    }

    private void OnCreateName(byte[] data)
    {
        // The name shown in the rename UI comes from the server's CreateNameMsg. The career given
        // to CreateName only travels in the request.
        TipsSingleton<UIReRoleName>.Instance.RefreshName(ProtobufNet.Deserialize<CreateNameMsg>(data).name);
    }

    private void OnReName(byte[] data)
    {
        // A non-zero errorNo means the rename failed. The error box is shown, and the role list
        // and UI stay as they were.
        int errorNo = ProtobufNet.Deserialize<ErrorMsg>(data).errorNo;
        if (errorNo != 0)
        {
            LSingleton<CMessageCenter>.Instance.ShowErrorBox(errorNo);
            return;
        }
        // On success, the role whose id matches mReNameId takes mReName. The rename UI then closes
        // and the selection UI is rebuilt, so it shows the new nick.
        LSingleton<MRole>.Instance.roles.Find(r => r.id == mReNameId).nick = mReName;
        TipsSingleton<UIReRoleName>.Instance.DestoryUI();
        UISingleton<UISelectedRole>.Instance.CreateUI();
    }

    public void Auth()
    {
        EUserInfo user = MUserInfo.Instance.GetCenterServerUserInfo();
        AuthReq req = new AuthReq();
        req.uid = user.uid;
        req.token = user.token;
        req.serverId = LSingleton<MCenterServer>.Instance.GetCurServerInfo().id;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_Auth);
    }

    public void EnterGame(uint roleId)
    {
        EnterGameReq req = new EnterGameReq();
        req.roleId = roleId;
        LSingleton<CGateServer>.Instance.RequestT(req, SMsgDefine.REQ_EnterGame);
    }

    private void OnAuth(byte[] data)
    {
        // The whole role list is replaced by the auth reply before the selection UI is created, so
        // the UI reads the fresh list.
        LSingleton<MRole>.Instance.roles = ProtobufNet.Deserialize<AuthMsg>(data).roles;
        UISingleton<UISelectedRole>.Instance.CreateUI();
    }

    private void OnUpEconomy(byte[] data)
    {
        UpEconomyMsg msg = ProtobufNet.Deserialize<UpEconomyMsg>(data);
        EEconomy economy = LSingleton<MRole>.Instance.eEconomy;
        economy.gold = msg.gold;
        economy.diamond = msg.diamond;
        economy.credit = msg.credit;
    }

    private void OnEnterGame(byte[] data)
    {
        // The actor is stored before the City scene is set and the login UIs are destroyed.
        // Sign-in info is requested last.
        LSingleton<MRole>.Instance.SetActor(ProtobufNet.Deserialize<EnterGameMsg>(data));
        LSingleton<MScene>.Instance.SetScene("City", ESceneType.City);
        UISingleton<UISelectedRole>.Instance.DestoryUI();
        UILogin.Instance.DestoryUI();
        SdkFunc.Instance.EnterGame();
        LSingleton<CSignin>.Instance.SendGetInfo();
    }
}
