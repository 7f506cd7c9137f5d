using IFUI;

public class UIMessageBox : ErrorSingleton<UIMessageBox>
{
	private string mMsg;
	private FEventHandle mOnOk;

	public void CreateMessageBox(string msg, FEventHandle onOk)
	{
		mMsg = msg;
		mOnOk = onOk;
		CreateUI();
	}

	protected override void OnCreateUI()
	{
		new FUILabel(Center, mMsg, 12102315, new FVector2(0f, 40f));
		FUIButton ok = new FUIButton(Center, 3072, "", -1);
		ok.SetVector2Pos(0f, -60f);
		ok.AddEvent(FEventType.OnPress, mOnOk);
	}
}
