/*
 * Confirmation dialog. CreateHintWindow stores the message, the callbacks and the argument and
 * then builds the window: a single centred OK button, or OK and cancel side by side when a cancel
 * handler is given. Both buttons send their presses through OnButtonPress.
 */
using IFUI;

public enum NoMoreTipType
{
	Default,
	Wing,
}

public class UIHintWindow : ErrorSingleton<UIHintWindow>
{
	private string mMsg;
	private FEventHandle mOnOk;
	private FEventHandle mOnCancel;
	private object mArg;

	public void CreateHintWindow(string msg, FEventHandle onOk, object arg = null, FEventHandle onCancel = null, string s1 = "", string s2 = "", string s3 = "", NoMoreTipType t = NoMoreTipType.Default, bool b = false)
	{
		mMsg = msg;
		mOnOk = onOk;
		mArg = arg;
		mOnCancel = onCancel;
		CreateUI();
	}

	protected override void OnCreateUI()
	{
		new FUILabel(Center, mMsg, 12102315, new FVector2(0f, 40f));
		FUIButton ok = new FUIButton(Center, 3072, "", -1);
		ok.AddEvent(FEventType.OnPress, OnButtonPress, mOnOk);
		// OK moves left to -100 only when a cancel button takes the +100 slot; otherwise it sits
		// at the centre.
		ok.SetVector2Pos(mOnCancel != null ? -100f : 0f, -60f);
		if (mOnCancel != null)
		{
			FUIButton cancel = new FUIButton(Center, 3073, "", -1);
			cancel.AddEvent(FEventType.OnPress, OnButtonPress, mOnCancel);
			cancel.SetVector2Pos(100f, -60f);
		}
	}

	private void OnButtonPress(object sender, object handler, object isPress)
	{
		object arg = mArg;
		// Only a release (isPress false) closes the window. The chosen handler then runs on both
		// press and release and receives mArg, which is read before the window is destroyed.
		if (!(bool)isPress)
		{
			DestoryUI();
		}
		((FEventHandle)handler)(sender, arg, isPress);
	}
}
