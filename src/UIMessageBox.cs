/*
 * One-button message box. The overloads fill in defaults and store the title, text, OK label,
 * handler and argument, then build the window. An absent title is not drawn, and the default
 * handler closes the box.
 */
using IFUI;

public class UIMessageBox : ErrorSingleton<UIMessageBox>
{
	private string mTitle;
	private string mMsg;
	private string mOkText;
	private FEventHandle mOnOk;
	private object mArg;

	public void CreateMessageBox(string msg)
	{
		// The default OK handler only closes the box on release.
		CreateMessageBox(msg, OnClose);
	}

	public void CreateMessageBox(string msg, FEventHandle onOk)
	{
		// A null title skips the title label, and the empty OK text selects style -1.
		CreateMessageBox(null, onOk, null, msg, "", 0);
	}

	public void CreateMessageBox(string title, FEventHandle onOk, object arg, string content, string okText, int n)
	{
		mTitle = title;
		mMsg = content;
		mOkText = okText;
		mOnOk = onOk;
		mArg = arg;
		CreateUI();
	}

	protected override void OnCreateUI()
	{
		if (mTitle != null)
		{
			new FUILabel(Center, mTitle, 12102315, new FVector2(0f, 110f));
		}
		new FUILabel(Center, mMsg, 12102315, new FVector2(0f, 40f));
		FUIButton ok = new FUIButton(Center, 3072, mOkText, mOkText == "" ? -1 : 12102315);
		ok.SetVector2Pos(0f, -60f);
		// The OK handler receives mArg and is bound to presses, so it fires on both press and
		// release.
		ok.AddEvent(FEventType.OnPress, mOnOk, mArg);
	}

	private void OnClose(object receiveObj, object arguments, object backArg)
	{
		if (!(bool)backArg)
		{
			DestoryUI();
		}
	}
}
