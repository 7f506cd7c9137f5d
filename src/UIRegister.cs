/*
 * Builds an account registration panel with account, password and repeated-password inputs, and
 * prefills the account with a random six-character string that a button can regenerate. The join
 * button carries a UILoginArg holding the account and password input components plus DestoryUI.
 * When backArg is false, loginOnPress checks that both passwords match and then calls
 * CCenterServer.Regist with the current server's id. The back button hands UILandingCommon both
 * UILogin.CreateUI and this panel's DestoryUI. OnDestoryUI drops the password input reference, so
 * after that ClearPassWord does nothing.
 */
using System;
using UnityEngine;
using IFUI;

 	// 注册界面
public class UIRegister : UISingleton<UIRegister>
{
	private FUIInput        pwdIp;
	private FUIInput        pwdAgainIp;
	private FUIInput        accountIp;
	
	/// <summary>
	/// Selects the popup animation used when the panel becomes active.
	/// </summary>
	protected override uint OnActiveTween()
	{
		return (uint)AnimationClip.UITypePopup;
	}

	protected override void OnCreateUI()
	{
			
		FUI.SpriteWithId(WindowParent,7049,FUIWidget.Pivot.TopLeft,new FVector4(834,498));
		
		FUILabel lbAccount = new FUILabel(WindowParent,LSingleton<MCsv>.Instance.Str("registerAccount"),12101815,new FVector2(-172.6f,147.4f));
		LUtil.UseVariable(lbAccount);
			
		FUI.SpriteWithId(WindowParent,7054,FUIWidget.Pivot.TopLeft,new FVector4(343,84,82.7f,159.8f));
			
		new FUILabel(WindowParent,LSingleton<MCsv>.Instance.Str("register_tip_account"),10102015,new FVector2(-83.7f,105.7f),FUIWidget.Pivot.Center);
			
		accountIp = new FUIInput(WindowParent,12102315,new Vector3(300.0f,30.0f),"");
		accountIp.LocalPosition = new Vector3(80.0f,150.5f,0.0f);
		// The account input accepts at most 15 characters, and both password inputs accept at most
		// 20.
		accountIp.InputComponent.maxChars = 15;
			
		accountIp.text = RandonInput(6);
			
		FUIButton btnRandon = new FUIButton(WindowParent,3073,LSingleton<MCsv>.Instance.Str("randon_account"),12102315);
		btnRandon.SetVector2Pos(325.4f,157.14f);
		btnRandon.AddEvent(FEventType.OnClick,OnRandonAccount);
			
		//Password
		FUILabel lbPwd = new FUILabel(WindowParent,LSingleton<MCsv>.Instance.Str("registerPwd"),12101815,new FVector2(-172.6f,47.9f));
		LUtil.UseVariable(lbPwd);
		//bg
		FUI.SpriteWithId(WindowParent,7054,FUIWidget.Pivot.TopLeft,new FVector4(343,84,82.7f,58.2f));
		//title
		new FUILabel(WindowParent,LSingleton<MCsv>.Instance.Str("register_tip_password"),10102015,new FVector2(-82.4f,3.8f),FUIWidget.Pivot.Center);
		//input
		pwdIp = new FUIInput(WindowParent,12102315,new Vector3(300.0f,30.0f),"");
		pwdIp.LocalPosition = new Vector3(80.0f,56.0f,0.0f);
		pwdIp.InputComponent.isPassword = true;
		pwdIp.InputComponent.maxChars = 20;
		//pwd again
		FUILabel lbPwdAgain = new FUILabel(WindowParent,LSingleton<MCsv>.Instance.Str("registerSurePwd"),12101815,new FVector2(-172.6f,-51.39f));
		LUtil.UseVariable(lbPwdAgain);
		//bg
		FUI.SpriteWithId(WindowParent,7054,FUIWidget.Pivot.TopLeft,new FVector4(343,84,82.7f,-42.2f));
		//title
		new FUILabel(WindowParent,LSingleton<MCsv>.Instance.Str("register_tip_password"),10102015,new FVector2(-82.4f,-96.5f),FUIWidget.Pivot.Center);
		//input
		pwdAgainIp = new FUIInput(WindowParent,12102315,new Vector3(300.0f,30.0f),"");
		pwdAgainIp.LocalPosition = new Vector3(80.0f,-50.3f,0.0f);
		pwdAgainIp.InputComponent.isPassword = true;
		pwdAgainIp.InputComponent.maxChars = 20;
				
					
						
		//button
		FUIButton btnJoin = new FUIButton(WindowParent,7059,LSingleton<MCsv>.Instance.Str("landing_login"),12102315);
		btnJoin.LocalPosition = new Vector3(0.0f,-158.0f,0.0f);
			
		UILandingCommon.UILoginArg loginArg = new UILandingCommon.UILoginArg();
		loginArg.accountInput = accountIp.InputComponent;
		loginArg.pwdInput = pwdIp.InputComponent;
		// DestoryUI travels as a delegate inside the argument; loginOnPress here reads only the
		// two inputs from it.
		loginArg.destroyPanelHandle = new UILandingCommon.PanelHandle(DestoryUI);
		btnJoin.AddEvent(FEventType.OnPress,loginOnPress,loginArg);
			
		FUIButton btnBack = FUI.OneSpriteButtonWidthId(WindowParent,3059,new FVector4(220,56,-500,-300));
		// The icon sits 50 units left of the button centre, with z one less than the back sprite's
		// own z.
		FUI.SpriteWithId(btnBack.GameObj,7037,FUIWidget.Pivot.TopLeft,null).transform.localPosition = new Vector3(-50,0,btnBack.BackSprite.transform.localPosition.z-1);
		FUI.Label(btnBack.GameObj,LSingleton<MCsv>.Instance.Str("back"),12102315,FUIWidget.Pivot.Center);
			
			
		UILandingCommon.UIChangePanelArg changeArg = new UILandingCommon.UIChangePanelArg();
		changeArg.createPanelHandle = new UILandingCommon.UIChangePanelArg.PanelHandle(UILogin.Instance.CreateUI);
		changeArg.destroyPanelHandle = new UILandingCommon.UIChangePanelArg.PanelHandle(DestoryUI);
		// The shared handler gets two handles, UILogin.CreateUI and this panel's DestoryUI, and
		// this panel does no switching itself.
		btnBack.AddEvent(FEventType.OnPress,UILandingCommon.UILandingLogic.changePanelOnPress,changeArg);

	}
		

	/// <summary>
	/// A true backArg only animates the button. A false one first compares the two password texts,
	/// and a mismatch shows the error_two_pwd_not_the_same message and stops before anything is
	/// sent.
	/// </summary>
	public void loginOnPress(object ReceiveObj,object Arguments,object backArg)
	{			
		if(!(bool)backArg)
		{
			if(pwdIp.text != pwdAgainIp.text)
			{
				LSingleton<UIErrorTips>.Instance.CreateMessageWindow(LSingleton<MCsv>.Instance.Str("error_two_pwd_not_the_same"),true,1.5f);
				return;
			}

			// Account and password are read from the argument's input components, not from the
			// fields. When Arguments is not a UILoginArg, nothing is sent.
			UILandingCommon.UILoginArg loginArg = Arguments as UILandingCommon.UILoginArg;
			if(loginArg != null)
				LSingleton<CCenterServer>.Instance.Regist(loginArg.accountInput.text,loginArg.pwdInput.text,LSingleton<MCenterServer>.Instance.GetCurServerInfo().id);
		}
		else
		{
			FUIButton btnOk = (FUIButton)ReceiveObj;
			FUITool.UIAnimation(btnOk.transform,(uint)AnimationClip.UITypeSmall);
		}

	}
		
	/// <summary>
	/// Builds the string one character at a time. Range(1,4) yields 1, 2 or 3, so about one pick in
	/// three appends a digit from Range(0,9), which is 0 to 8. The other picks append a lowercase
	/// letter cast from 97 to 121, which is 'a' to 'y'. With length 6 a result could look like
	/// q4mbx0.
	/// </summary>
	private string RandonInput(int length)
	{
		string st = "";
		for(int a=0;a<length;++a)
		{
			if(UnityEngine.Random.Range(1,4) == 1)
				st += UnityEngine.Random.Range(0,9);
			else
				st += (char)UnityEngine.Random.Range(97,122);
		}
			
			
		return st;
	}
		
	private void OnRandonAccount(object ReceiveObj,object Arguments,object backArg)
	{
		// Replaces whatever was typed with a fresh six-character string.
		accountIp.text = RandonInput(6);
	}
	protected override void OnDestoryUI()
	{
		// Only the password input is dropped, and the account and repeat inputs keep their
		// references.
		pwdIp = null; 
	}
	
	public void ClearPassWord()
	{
		// Guarded so calls after the panel is destroyed do nothing. Otherwise it empties the Label
		// text of the password field.
		if(pwdIp != null)
			pwdIp.Label.text = "";
	}
}
