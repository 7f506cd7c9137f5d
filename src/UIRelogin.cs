/*
 * Relogin dialog and flow. Relogin picks the message and shows a single OK button; pressing it
 * closes the dialog and runs ReLogin(false), which closes the gate connection, switches to the
 * server-select scene, tears down every open window and then opens the login window.
 */
using IFUI;

public class UIRelogin : ErrorSingleton<UIRelogin>
{
	public enum Why
	{
		DelayError,
	}

	private string mReason;

	public void Relogin(bool b, Why why, string reason)
	{
		// A non-empty reason is used as given; otherwise the enum member's name, such as
		// "DelayError", is used as the text key.
		mReason = string.IsNullOrEmpty(reason) ? MCsv.Instance.Str(why.ToString()) : reason;
		CreateUI();
	}

	public void ReLogin(bool changeRole)
	{
		LSingleton<CGateServer>.Instance.Close();
		CScene.Change2SelectServerScene();
		// Windows are destroyed until mLastUI is null, so every DestoryUI must move mLastUI on or
		// this loop never ends.
		while (FUIManage.mLastUI != null)
		{
			FUIManage.mLastUI.DestoryUI();
		}
		// When changeRole is true, the flow asks for the current server's status instead of
		// opening the login window.
		if (changeRole)
		{
			LSingleton<CCenterServer>.Instance.GetServerStatus(LSingleton<MCenterServer>.Instance.GetCurServerInfo().id, true, null);
		}
		else
		{
			UILogin.Instance.CreateUI();
		}
	}

	protected override void OnCreateUI()
	{
		new FUILabel(Center, mReason, 12102315, new FVector2(0f, 40f));
		FUIButton ok = new FUIButton(Center, 3072, "", -1);
		ok.SetVector2Pos(0f, -60f);
		ok.AddEvent(FEventType.OnClick, OnOk);
	}

	private void OnOk(object sender, object arg, object backArg)
	{
		DestoryUI();
		ReLogin(false);
	}
}
