/*
 * A modal popup for picking a layer between 1 and MPata's current level. The caller sets Layer and
 * SelectCallBack, then calls CreateUI. The arrow buttons step the value by one, the max button
 * jumps to the current level, and confirming passes the shown number to the callback before
 * closing. Cancelling, or any press on the window parent, closes the popup without calling back.
 */
using IFUI;

public class UIPata_selectLayer : IFUI.TipsSingleton<UIPata_selectLayer>
{
	public delegate void OnSelected(int layer);

	private IFUI.FUILabel mLayer;

	private int miLayer;

	private OnSelected mSelectCallBack;

	public int Layer
	{
		get
		{
			return miLayer;
		}
		set
		{
			miLayer = value;
		}
	}

	public OnSelected SelectCallBack
	{
		get
		{
			return mSelectCallBack;
		}
		set
		{
			mSelectCallBack = value;
		}
	}

	protected override void OnCreateUI()
	{
		// Any press on the window parent closes the popup.
		IFUI.FUITool.AddEvent(WindowParent, IFUI.FEventType.OnPress, _OnDestory);
		UnityEngine.Vector3 screenScal = IFUI.FUITool.GetScreenScal();
		IFUI.FUISprite background = IFUI.FUI.SpriteWithId(Center, 5010u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(screenScal.x, screenScal.y, 0f, 0f));
		background.Alpha = 0.7f;
		new IFUI.FUIPanel(Center, "tipsPanel", 3070u)
		{
			LocalScal = new UnityEngine.Vector3(500f, 344f)
		}.AddCollider();
		IFUI.FUI.Label(WindowParent, LSingleton<MCsv>.Instance.Str("select_layer") + " :", 10101815u, UIWidget.Pivot.Center, new IFUI.FVector2(-202f, 72f));
		IFUI.FUIButton leftButton = IFUI.FUI.OneSpriteButtonWidthId(WindowParent, 3062u, new IFUI.FVector4(0f, 0f, -80f, 72f));
		leftButton.AddEvent(IFUI.FEventType.OnClick, _OnLeft);
		IFUI.FUIButton rightButton = IFUI.FUI.OneSpriteButtonWidthId(WindowParent, 3063u, new IFUI.FVector4(0f, 0f, 95f, 72f));
		rightButton.AddEvent(IFUI.FEventType.OnClick, _OnRight);
		IFUI.FUI.SpriteWithId(WindowParent, 5004u, UIWidget.Pivot.TopLeft, new IFUI.FVector4(127f, 64f, 5f, 72f));
		// Shows the Layer value that was set before CreateUI.
		mLayer = IFUI.FUI.Label(WindowParent, miLayer.ToString(), 11102315u, UIWidget.Pivot.TopLeft, new IFUI.FVector2(9f, 72f));
		IFUI.FUIButton maxButton = IFUI.FUI.OneSpriteButtonWidthId(WindowParent, 3179u, new IFUI.FVector4(0f, 0f, 183f, 72f));
		maxButton.AddEvent(IFUI.FEventType.OnClick, _OnMAX);
		IFUI.FUI.Label(WindowParent, LSingleton<MCsv>.Instance.Str("cur_hightest_layer") + " :", 10101815u, UIWidget.Pivot.Center, new IFUI.FVector2(-202f, 11f));
		IFUI.FUI.Label(WindowParent, LSingleton<MPata>.Instance.CurLevel + " " + LSingleton<MCsv>.Instance.Str("layer"), 10102315u, UIWidget.Pivot.Center, new IFUI.FVector2(12f, 11f));
		IFUI.FUIButton yesButton = new IFUI.FUIButton(WindowParent, 3072u, LSingleton<MCsv>.Instance.Str("sure"), 11102315u);
		yesButton.SetVector2Pos(-96f, -110f);
		yesButton.LocalScal = new UnityEngine.Vector3(150f, 68f);
		yesButton.AddEvent(IFUI.FEventType.OnClick, _OnYes);
		IFUI.FUIButton noButton = new IFUI.FUIButton(WindowParent, 3072u, LSingleton<MCsv>.Instance.Str("quxiao"), 11102315u);
		noButton.SetVector2Pos(96f, -110f);
		noButton.LocalScal = new UnityEngine.Vector3(150f, 68f);
		noButton.AddEvent(IFUI.FEventType.OnClick, _OnNo);
	}

	/// <summary>
	/// Keeps the label equal to miLayer, which _OnYes reads back.
	/// </summary>
	private void UpdateLayerText()
	{
		mLayer.text = miLayer.ToString();
	}

	private void _OnLeft(object ReceiveObj, object Arguments, object backArg)
	{
		// The lower bound is 1; at 1 the left button does nothing.
		if (miLayer > 1)
		{
			miLayer--;
			UpdateLayerText();
		}
	}

	private void _OnRight(object ReceiveObj, object Arguments, object backArg)
	{
		// The upper bound is MPata's CurLevel; at 5 with a CurLevel of 5, nothing changes.
		if (miLayer < LSingleton<MPata>.Instance.CurLevel)
		{
			miLayer++;
			UpdateLayerText();
		}
	}

	private void _OnMAX(object ReceiveObj, object Arguments, object backArg)
	{
		// A value already at or above the current level is left alone.
		if (miLayer < LSingleton<MPata>.Instance.CurLevel)
		{
			miLayer = LSingleton<MPata>.Instance.CurLevel;
			UpdateLayerText();
		}
	}

	private void _OnDestory(object ReceiveObj, object Arguments, object backArg)
	{
		DestoryUI();
	}

	private void _OnYes(object ReceiveObj, object Arguments, object backArg)
	{
		// With no callback set, the choice is dropped and the popup still closes.
		if (mSelectCallBack == null)
		{
			LUtil.LogError("on pata yes, but call back is null");
			DestoryUI();
			return;
		}
		// Parses the label rather than reading miLayer. Both hold the same number, since every
		// change goes through UpdateLayerText.
		mSelectCallBack(int.Parse(mLayer.text));
		DestoryUI();
	}

	private void _OnNo(object ReceiveObj, object Arguments, object backArg)
	{
		DestoryUI();
	}
}
