/*
 * Boots and runs the game as a persistent Unity component that acts as the app's root singleton.
 * StartGame reads version and channel JSON, applies Unity settings, keeps key objects across scene
 * loads and registers UI delegates, then starts a version check and download coroutine through
 * MainDownloadProcess. InitGame, once called, attaches effect, input and scene components, loads
 * CSV tables and shaders, and queues the landing-scene message. Network and local messages enter a
 * static locked queue through MsgProducerEx and are dispatched by Update only after InitGame sets
 * mIsStart_. Update also handles the back key, the heartbeat and a 15-minute watchdog, while the
 * pause flags are shared by SetPause, SetFingerActive, OnApplicationPause and the quit-dialog
 * callbacks.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LNNet;
using Utility;
using IFUI;
using LitJson;

public class Main : MonoBehaviour
{
	/// <summary>
	/// Game-level pause driven by SetPause; separate from IsAppPause, which follows the OS moving
	/// the app to and from the background.
	/// </summary>
	private bool isPause = false;
	public bool IsAppPause = false;
	/// <summary>
	/// Remembered so that SetPause, when unpausing, can restore the UI camera to the last finger
	/// state.
	/// </summary>
	private bool fingerActive = true;
	/// <summary>
	/// False from StartGame until InitGame; gates message draining and heartbeat in Update and
	/// closing the gate server on quit.
	/// </summary>
	private bool mIsStart_ = false;
	private bool isDownloading_ = false;
	private bool isQuiteUi_ = false;
	/// <summary>
	/// Snapshot of IsPause taken when Escape is pressed, so closing the quit dialog resumes the
	/// fight only if it was not already paused before the dialog.
	/// </summary>
	private bool preIsPause = false;
	public bool EnableHeartBeat = true;
	//use to watch if the procedure is running
	private const int MAX_UNRESPONSE_SECONDS = 15 * 60;
	/// <summary>
	/// Refreshed every Update; a gap above MAX_UNRESPONSE_SECONDS (900 s) between two frames
	/// triggers a relogin.
	/// </summary>
	private DateTime lastUpdateTime_ = DateTime.Now;
	/// <summary>
	/// Together with pauseTime_, records when the app went to the background so OnApplicationPause
	/// can measure time away.
	/// </summary>
	private bool paused_ = false;
	private DateTime pauseTime_ = DateTime.Now;

	/// <summary>
	/// One queued message: an id plus an optional payload, which may be null as with the
	/// landing-scene message.
	/// </summary>
	public class MsgEx
	{
		public ushort id;
		public byte[] param = null;
	}

	/// <summary>
	/// Shared by all instances and guarded by msgQueueLockEx, so enqueue and drain may run on
	/// different threads.
	/// </summary>
	private static Queue msgQueueEx = new Queue();
	private static System.Object msgQueueLockEx = new System.Object();

	private static AssetLoader assetLoader;

	private static Camera mainCamera;
	/// <summary>
	/// Returns the static camera set in StartGame; it is null before that runs.
	/// </summary>
	public Camera camera
	{
		get { return mainCamera; }
	}
	private static SceneLoader sceneLoader = null;
	public SceneLoader SceneLoader
	{
		get { return sceneLoader; }
	}

	public static AssetLoader AssetLoader
	{
		get { return assetLoader; }
	}

	StringBuilder mStringBuilder = new StringBuilder();
	private static List<string> mLogs = new List<string>();
	string gmMsg = "";
	string msgBefore = "";

	public Font font_;
	public Font Font
	{
		get { return font_; }
	}
	/// <summary>
	/// Assigned in StartGame, so Instance and the NGUI delegates that use it return null until
	/// then.
	/// </summary>
	private static Main main_;
	public static Main Instance
	{
		get { return main_; }
	}
	public bool IsPause
	{
		get { return isPause; }
	}
	/// <summary>
	/// Pausing only sets time speed to 0; unpausing re-enables the UI camera only when fingers are
	/// active, so a pause never overrides a finger lock.
	/// </summary>
	public void SetPause(bool state) {
		LUtil.Log("------------设置!!!!暂停-----------------"+state);
		isPause = state;
		if (state){
			LUtil.TimeSpeed(0);
		} else {
			if (FUITool.UICamera != null){
				FUITool.UICamera.enabled = fingerActive;
			}
			LUtil.TimeSpeed(1);
		}
	}
	public bool FighterActive
	{
		get { return fingerActive; }
	}
	/// <summary>
	/// While paused the UI camera is left alone; SetPause applies the stored value when the game
	/// unpauses.
	/// </summary>
	public void SetFingerActive(bool active){
		fingerActive = active;
		Finger.Instance.SetActive(active);
		if (LSingleton<MRole>.Instance.input != null) LSingleton<MRole>.Instance.input.enabled = active;
		if (FUITool.UICamera != null && !isPause) {
			FUITool.UICamera.enabled = active;
		}
	}
	/// <summary>
	/// Touches only the role's input, leaving Finger and the UI camera unchanged.
	/// </summary>
	public void SetRoleFingerActive(bool active){
		if (LSingleton<MRole>.Instance.input != null) LSingleton<MRole>.Instance.input.enabled = active;
	}

	/// <summary>
	/// This and the next two static functions are handed to INGUI as delegates in StartGame.
	/// </summary>
	static Camera NguiGetCamera(){
		return Instance.camera;
	}

	static bool SoundOn(){
		return LSingleton<CAudio>.Instance.IsVoiceOn();
	}

	static Color FontColor(int id){
		EFont font = LSingleton<MFont>.Instance.GetFont(id);
		return font.color;
	}

	/// <summary>
	/// Copies mainVersion from the streaming-assets Version.txt into the persistent Version.txt,
	/// then stores it as an int in SConfig.StreamingMainVersion; on a load error it logs and writes
	/// nothing. The persistent file must already exist, because File.ReadAllText throws otherwise.
	/// </summary>
	IEnumerator SaveVersion()
	{
		yield return null;
		WWW www = new WWW(AppConf.StreamingAssetPathForWWW + RootVersionFileName);
		// Polls once per frame until the request finishes.
		while (!www.isDone)
		{
			yield return null;
		}

		if (!string.IsNullOrEmpty(www.error))
		{
			LUtil.Log(www.error);
			yield break;
		}

		JsonData streamingVersion = JsonMapper.ToObject(www.text);

		//save version to files
		string jsonText = File.ReadAllText(AppConf.PersistentDataPath+RootVersionFileName);
		JsonData persistentVersion = JsonMapper.ToObject(jsonText);
		persistentVersion["mainVersion"] = streamingVersion["mainVersion"].ToString();
		File.WriteAllText(AppConf.PersistentDataPath+RootVersionFileName,persistentVersion.ToJson());

		string mainVersion = streamingVersion["mainVersion"].ToString();
		// Convert.ToInt32 parses the string, e.g. "12" becomes 12; a non-numeric value throws.
		SConfig.StreamingMainVersion = Convert.ToInt32(mainVersion);
	}
	
	/// <summary>
	/// Parses the channel file into SConfig.stringChannel; on a load error the previous value
	/// stays.
	/// </summary>
	IEnumerator ReadChannel()
	{
		yield return null;
		WWW www = new WWW(AppConf.StreamingAssetPathForWWW + SConfig.StreamingChannelFile);
		while (!www.isDone)
		{
			yield return null;
		}
		
		if (!string.IsNullOrEmpty(www.error))
		{
			LUtil.Log(www.error);
			yield break;
		}
		SConfig.stringChannel = JsonMapper.ToObject(www.text);
	}

	/// <summary>
	/// A flag of 0 means no package change and any other value means a change; SaveVersion is
	/// skipped on a change. Both coroutines finish asynchronously, possibly after the version check
	/// has already started.
	/// </summary>
	public void StartGame(int flag){
		SConfig.SetIsChangePackage = (flag == 0 ? false : true);
		
		if(!SConfig.IsChangePackage){
			StartCoroutine(SaveVersion());
		}
		StartCoroutine(ReadChannel());
	    // Routes HTTP messages into the same queue that Update drains.
	    LNHttpMsg.SetCallback(null, MsgProducerEx);
		InitUnitySetting();
		LSingleton<CCommon>.Instance.CatchPlayerLoginAction(CCommon.Login_Action.Start_Game);

		// The "chinese" TextAsset is parsed once into the static ChineseStr.
		TextAsset bindata = Resources.Load("chinese") as TextAsset;
		ChineseStr = JsonMapper.ToObject(bindata.text);
		mainCamera = Camera.main.GetComponent<Camera>();
		main_ = GetComponent <Main>();
		
		assetLoader = GetComponent <AssetLoader>();

		//初始化一些和账号有关的路径 
		SConfig.InitPaths();

		// SwitchKey names another ConfJson entry; that entry's UrlPush wins, otherwise the
		// top-level UrlPush is used. For example, SwitchKey "a" reads ConfJson["a"]["UrlPush"]
		// when present.
		if(AppConf.ConfJson.ContainsKey("SwitchKey")){
			string url_push = "";
			JsonData data = AppConf.ConfJson[AppConf.ConfJson["SwitchKey"].ToString()];
			if(data.ContainsKey("UrlPush")){
				url_push = data["UrlPush"].ToString();
			}else{
				url_push = AppConf.ConfJson["UrlPush"].ToString();
			}
			
			LPhoneUtil.SetSharedPreferences("url_push",url_push);
		}
		
		// Main, the camera and the object found by the name NpcMovie survive scene loads.
		DontDestroyOnLoad(this.gameObject);
		DontDestroyOnLoad(mainCamera.gameObject);
		DontDestroyOnLoad(GameObject.Find("NpcMovie"));
		
		INGUI.RegisterMainCamera(new DelegateMainCamera(NguiGetCamera));
		INGUI.RegisterSoundOn(new DelegateBoolFun(SoundOn));
		INGUI.RegisterFontColor(new DelegateFontColor(FontColor));
		INGUI.hiderawCallGameObjectsInEditor = SConfig.HideNGUIDrawCallGameObjectsInEditor;
		INGUI.DataPath = SConfig.LocalPersistentDataPath;
		
		FUITool.onFingerUpdate = new FUITool.OnFingerUpdate(FingerEvent.EventUpdate);
		
		//如果在字体没有加dynamics的shader，则先shader，修改后，字体会报错
		if(font_ != null)font_.material.shader = Shader.Find("Unlit/Dynamic Text Shader");
		else LUtil.LogError("font lost....");

		// Keeps Update from draining messages or sending heartbeats until InitGame runs.
		mIsStart_ = false;

		checkVersionOnStartGame();
	}

	//unused
	void CheckNet()
	{
		switch (Application.internetReachability)
		{
		case NetworkReachability.NotReachable:
			LUtil.Log("NetworkReachability.NotReachable");
			ErrorSingleton<UIHintWindow>.Instance.CreateHintWindow(LoadString.net_unable, OnNetUnable, null, OnNetUnable, "", "", "", NoMoreTipType.Default, false);
			break;
		case NetworkReachability.ReachableViaCarrierDataNetwork:
			LUtil.Log("NetworkReachability.ReachableViaCarrierDataNetwork");
			ErrorSingleton<UIHintWindow>.Instance.CreateHintWindow(LoadString.net_notwifi, OnNetViaCarrierDataSure, null, OnNetViaCarrierDataBack, "", "", "", NoMoreTipType.Default, false);
			break;
		case NetworkReachability.ReachableViaLocalAreaNetwork:
			LUtil.Log("NetworkReachability.ReachableViaLocalAreaNetwork");
			checkVersionOnStartGame();
			break;
		default:
			ErrorSingleton<UIHintWindow>.Instance.CreateHintWindow(LoadString.net_unable, OnNetUnable, null, null, "", "", "", NoMoreTipType.Default,false);
			break;
		}
	}

	/// <summary>
	/// masterTextureLimit 1 makes Unity drop the top mip level, loading textures at half
	/// resolution.
	/// </summary>
	void InitUnitySetting(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
    	Application.targetFrameRate = 30;
		Shader.WarmupAllShaders();
		QualitySettings.masterTextureLimit = 1;
	}

	/// <summary>
	/// The component must be added first because checkVersion looks it up with GetComponent and
	/// aborts with an error if it is absent; a fresh references holder is created each call.
	/// </summary>
	void checkVersionOnStartGame(){
		this.gameObject.AddComponent<MainDownloadProcess>();
		DownloadReferencesHolder.Instance = new MainDownloadProcessBase.DownloadProcessReferences();
		StartCoroutine(checkVersion(DownloadType.OnGameStart));
	}
	
	public bool IsDownloading {
		get {
			return isDownloading_;
		}
	}
	
	/// <summary>
	/// isDownloading_ is true only while the download coroutine is running.
	/// </summary>
	IEnumerator checkVersion(DownloadType downloadType)
	{
		MainDownloadProcess downloadProcess = this.gameObject.GetComponent<MainDownloadProcess>();
		if(downloadProcess == null){
			LUtil.LogError("Get component error"+typeof(MainDownloadProcess).Name);
			yield break;
		}
		
		isDownloading_ = true;
		yield return StartCoroutine(downloadProcess.CheckVersionAndDownload(downloadType));
		isDownloading_ = false;
	}

	/// <summary>
	/// Reuses the MainDownloadProcess added at game start.
	/// </summary>
	public void CheckVersionAgainOnLogin(){
		StartCoroutine(checkVersion(DownloadType.OnGameLogin));
	}

	/// <summary>
	/// Image-effect components are added disabled, with their shaders and parameters set so they
	/// are ready to enable.
	/// </summary>
	public void InitGame()
	{
		mIsStart_ = true;
		
		GameObject go = this.gameObject;
		MobileBloom mb = go.AddComponent<MobileBloom>();
		mb.enabled = false;
		mb.bloomShader = Shader.Find ("Hidden/MobileBloom");
		VortexEffect vortexEffect = go.AddComponent<VortexEffect>();
		vortexEffect.enabled = false;
		MotionBlur mtBlur = go.AddComponent<MotionBlur> ();
		mtBlur.enabled = false;
		mtBlur.shader = Shader.Find ("Hidden/MotionBlur");
		mtBlur.blurAmount = 0.8f;
		Fisheye fe = go.AddComponent<Fisheye> ();
		fe.enabled = false;
		fe.fishEyeShader = Shader.Find ("Hidden/FisheyeShader");
		go.AddComponent<UIMovieShot> ();
		Ripple rp = go.AddComponent<Ripple> ();
		rp.enabled = false;
		rp.shader = Shader.Find ("ImageEffect/Ripple");
		rp.bump = (Texture)Resources.Load ("Waters_Bump_TL001");
		rp.point = new Vector2 (300, 300);
		rp.range = 0.6f;
		rp.shade = 0.03f;
		
		//used to load sence and logic play
		sceneLoader = go.AddComponent<SceneLoader>();
		
		go.AddComponent<NotificaitonFunc>();
		
		go.AddComponent<ShareSDKApi>();

		// Child objects named "Fight" and "finger" hold the fight logic and the touch-gesture
		// components.
		GameObject fights = FUITool.AddEmptyObject(go,"Fight");
		fights.AddComponent<Fight>();
		
		//use to touch the screen
		GameObject fingerEmpty = FUITool.AddEmptyObject(go, "finger");
		fingerEmpty.AddComponent<Finger>();
		fingerEmpty.AddComponent<ScreenRaycaster>();//该脚本名字不要轻易修改，否则会影响到FingerPinch中的OnScreenRaycaste的回调名
		// Every gesture component after ScreenRaycaster starts disabled.
		fingerEmpty.AddComponent<FingerPinch>().enabled = false;
		fingerEmpty.AddComponent<FingerSingleTap>().enabled = false;
		fingerEmpty.AddComponent<FingerDoubleTap>().enabled = false;
		fingerEmpty.AddComponent<FingerLongPress>().enabled = false;
		fingerEmpty.AddComponent<FingerDirection>().enabled = false;
		fingerEmpty.AddComponent<FingerSlip>().enabled = false;
		fingerEmpty.AddComponent<FingerPress>().enabled = false;

		UMecAnimCtrl.InitHashs();
		LSingleton<MSettingData>.Instance.init();
		LSingleton<CHttpMsgDispatcher>.Instance.Init();
		//add configure
		LSingleton<MHerosoul>.Instance.InitConfig();
		LSingleton<CCommon>.Instance.CatchPlayerLoginAction (CCommon.Login_Action.Check_Ver_End);

		//load some assets
		LoadedInitAssets();

		go.AddComponent<WebViewFuc>();
		//first time to login
		SdkFunc.Instance.InitSdk();
		
		// In UI debug mode TestUI replaces the normal flow; otherwise the texture size table is
		// loaded when found, and the landing-scene message is queued with a null payload for the
		// next Update drain, now that mIsStart_ is true.
		if (SConfig.UIDebug) {
			SConfig.TestUI ();
		} else {
			byte[] data = null;
			if(FileList.QueryResourceAndReportError(SConfig.LocalUIAssetDir+TextureOriginSizeDictionary.SaveFileNameOnly, out data))
			{
				TextureOriginSizeDictionary.Init(data);
			}

			MsgProducerEx (SMsgDefine_Local.MSG_UI_LANDING_SCENE_CREATE, null);
		}
	}

	/// <summary>
	/// Marks a plugin reload and immediately destroys the Fps component, the asset loader and this
	/// Main component.
	/// </summary>
	void ReLoadLib()
	{
		IGamePlugin.IsReload = true;
		DestroyImmediate(this.gameObject.GetComponent<Fps>());
		DestroyImmediate(assetLoader);
		DestroyImmediate(main_);
	}

	/// <summary>
	/// SDK types 203, 204 and 206 quit through SdkFunc; every other type calls Application.Quit
	/// directly.
	/// </summary>
	void DoQuit(){
		LUtil.Log("Application.Quit");
		if (SConfig.sdktype == 203 || SConfig.sdktype == 204 || SConfig.sdktype == 206)
			SdkFunc.Instance.QuitGame ();
		else 
			QuitFunc ();		
	}

    public void QuitFunc()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Like the dialog callbacks below, it acts only when isPress is false.
	/// </summary>
	void OnNetUnable(object obj, object arg, object isPress)
	{
		if(!(bool)isPress){
			DoQuit();
		}
	}

	void OnNetViaCarrierDataSure(object obj, object arg, object isPress)
	{
		if(!(bool)isPress){
			checkVersionOnStartGame();
		}
	}

	void OnNetViaCarrierDataBack(object obj, object arg, object isPress)
	{
		if(!(bool)isPress){
			DoQuit();
		}
	}
	
	void OnQuit(object obj, object arg, object isPress)
	{
		if(!(bool)isPress){
			isQuiteUi_ = false;
			DoQuit();
		}
	}
	
	/// <summary>
	/// Resumes the fight only if it was running before the back key, and restores the UI camera to
	/// the current finger state.
	/// </summary>
	void OnContinue(object obj, object arg, object isPress)
	{
		if(!(bool)isPress){
			if(!preIsPause){
				LSingleton<CFight>.Instance.ReqPause(false);
			}
			
			if (FUITool.UICamera != null){
				FUITool.UICamera.enabled = Main.Instance.FighterActive;
			}
			isQuiteUi_ = false;
		}
	}
	
	//Sdk back key pressed
	void message(string str) 
	{
		if (str == "OK") {
			isQuiteUi_ = false;
			DoQuit ();
		} else if (str == "Cancel") {
			if(!preIsPause){
				LSingleton<CFight>.Instance.ReqPause(false);
			}
			isQuiteUi_ = false;
		}
	}

	//Sdk created after some time,function should not be named as createNotificatioQueued
	public void resume()//创建了UIQuit之后通过sdk创建UIQuit一个背景用于返回
	{
		if(!preIsPause){
			LSingleton<CFight>.Instance.ReqPause(false);
		}
		isQuiteUi_ = false;
	}

	/// <summary>
	/// Returns false when the top UI is one of eight screens (login, server or role selection, role
	/// creation, story, battle stop, battle done, battle reward), so the back key shows the quit
	/// box instead of closing them. Callers check mLastUI for null first.
	/// </summary>
	bool notLoginUI()
	{
		System.Type type = FUIManage.mLastUI.GetType ();
		if(type == UISingleton<UILogin>.Instance.GetType () || type == UISingleton<UISelectedServer>.Instance.GetType () ||
		   type == UISingleton<UISelectedRole>.Instance.GetType () || type == UISingleton<UIBattleFinishReward>.Instance.GetType () ||
		   type == UISingleton<UIStory>.Instance.GetType () || type == UISingleton<UIBattleStop>.Instance.GetType () ||
		   type == UISingleton<UIBattleDone>.Instance.GetType () || type == UISingleton<UICreateRole>.Instance.GetType () ){
			return false;
		}
		return true;
	}


	void Update()
	{
		DateTime currTime = DateTime.Now;
		// Watchdog: a frame arriving more than 900 s after the previous one, for example 1000 s
		// later, triggers relogin.
		if ((currTime - lastUpdateTime_).TotalSeconds > MAX_UNRESPONSE_SECONDS){
			lastUpdateTime_ = currTime;
			reloginAndCloseGateServer("Long time no update");
		}
		lastUpdateTime_ = currTime;

		// On the Google path the back key closes the newest error, else the newest tips, else the
		// last non-login UI, and only then asks to quit; other platforms always ask.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			preIsPause = IsPause;
			if(SConfig.IsGoogleFunc()){
				if(FUIManage.mLastError != null){
					FUIManage.mLastError.DestoryUI();
				}else if(FUIManage.mLastTips != null){
					FUIManage.mLastTips.DestoryUI();
				}else if(FUIManage.mLastUI != null && notLoginUI()){
					FUIManage.mLastUI.DestoryUI();
				}else{
					LPhoneUtil.ConfirmationBox("Main Camera", "message",LoadString.exitTitle, LoadString.quit_game,LoadString.sure,LoadString.continueOk);
				}
			}else{//ios use local escape
				LPhoneUtil.ConfirmationBox("Main Camera", "message",LoadString.exitTitle, LoadString.quit_game,LoadString.sure,LoadString.continueOk);
			}
		}

		LSingleton<CGateServer>.Instance.TimeOutTick();
		LSingleton<UIMomentLoad>.Instance.OnUpdate ();

		// O clears the CSV cache, C forces a garbage collection and A loads each listed CSV table.
		if (Input.GetKeyUp(KeyCode.O))
		{
			LSingleton<MCsv>.Instance.CleanDictCache();
		}

		if (Input.GetKeyUp(KeyCode.C))
		{
			System.GC.Collect();
		}
		
		if (Input.GetKeyUp(KeyCode.A))
		{
			Dictionary<uint, ECsvBase> dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvSkillStage>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvTalentLv>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvSpawn>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvItem>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvActor>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvStory>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvSkillLv>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvRoleAttr>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvTask>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvMakingUse>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvRoadLine>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvFx>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvInstance>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvEquipment>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvWord>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvItemEffect>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvBuffLv>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvAtlas_Icon>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvTrigger>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvSound>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvTodo>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvNewbieGuide>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvMovieShot>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvSkill>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvItemGroup>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvDailytodo>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvScene>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvItemModel>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvActorModel>(null);
			dict1 = LSingleton<MCsv>.Instance.GetDict<ECsvActivity>(null);
			
		}

		// After InitGame: heartbeat is suppressed in the login scene or when EnableHeartBeat is
		// off, and the heartbeat time is refreshed instead.
		if (mIsStart_)
		{
		    MsgConsumerEx();

		    bool enableHeartBeat = EnableHeartBeat;
		    if (LSingleton<MScene>.Instance != null && LSingleton<MScene>.Instance.CurScene != null && LSingleton<MScene>.Instance.SceneType == ESceneType.Login)
		        enableHeartBeat = false;
		    if (enableHeartBeat)
		    {
		        LSingleton<CGameNetManager>.Instance.HeartBeat();
		    }
		    else
		    {
		        LSingleton<CGameNetManager>.Instance.RefeshHearBeatTime();
		    }
		}
	}

	/// <summary>
	/// Shows the relogin UI, then closes the gate server connection.
	/// </summary>
	void reloginAndCloseGateServer(string reloginReason)
	{
		LUtil.Log("Re-login!"+reloginReason);
		ErrorSingleton<UIRelogin>.Instance.Relogin(true,UIRelogin.Why.DelayError,"");
		LSingleton<CGateServer>.Instance.Close();
	}

	/// <summary>
	/// Wraps the id and payload (null allowed) and enqueues under the lock.
	/// </summary>
	public static void MsgProducerEx(ushort id, byte[] param)
	{
		MsgEx msgEx = new MsgEx();
		msgEx.id = id;
		msgEx.param = param;
		lock (msgQueueLockEx)
		{
			msgQueueEx.Enqueue(msgEx);
		}
	}

	public static void ClearMsgQueueEx()
	{
		lock (msgQueueLockEx)
		{
			msgQueueEx.Clear();
		}
	}

	/// <summary>
	/// Drains the whole queue while holding the lock; because C# locks are reentrant, a handler
	/// that calls MsgProducerEx on the same thread still enqueues, and that message is handled in
	/// this same loop. ReviveNet runs before each dispatch.
	/// </summary>
	public static void MsgConsumerEx()
	{
		lock (msgQueueLockEx)
		{
			while (msgQueueEx.Count != 0)
			{
				MsgEx msgEx = (MsgEx)msgQueueEx.Dequeue();
				LSingleton<CGameNetManager>.Instance.ReviveNet();
				LSingleton<MessageDispatcher>.Instance.Dispatch(msgEx.id, msgEx.param);
			}
		}

	}

	
	//测试用Log，显示在屏幕上方
	public static void LogToScreen(string text)
	{
		if (!SConfig.LogToScreen)
			return;
		if (mLogs.Count > 6)
			mLogs.RemoveAt(0);
		mLogs.Add(text);
	}

	/// <summary>
	/// Rebuilds the text on every GUI call, with a leading newline and one line per log entry.
	/// </summary>
	private void OnGUI()
	{
		if (mLogs.Count > 0)
		{
			mStringBuilder.Remove(0, mStringBuilder.Length);
			mStringBuilder.Append("\n");
			int i = 0;
			for (; i < mLogs.Count; i++)
			{
				mStringBuilder.Append(mLogs[i]).Append("\n");
			}
			GUILayout.Label(mStringBuilder.ToString());
		}

	}

	public static JsonData ChineseStr = null;

	private static string RootVersionFileName = "Version.txt";

	/// <summary>
	/// Marks downloads done, initialises CSV and preloads eight tables; an exception is only
	/// logged, so icon, shader and dispatcher setup still run.
	/// </summary>
	public void LoadedInitAssets()
	{
		GlobalStates.IsDownloaded = true;
		//Init csv asset
		try
		{
			LSingleton<MCsv>.Instance.Init();
			LSingleton<MCsv>.Instance.GetDict<ECsvActor>(null); 
			LSingleton<MCsv>.Instance.GetDict<ECsvItemModel>(null);
			LSingleton<MCsv>.Instance.GetDict<ECsvSkillLv>(null);
			LSingleton<MCsv>.Instance.GetDict<ECsvSkill>(null);
			LSingleton<MCsv>.Instance.GetDict<ECsvFx>(null); 
			LSingleton<MCsv>.Instance.GetDict<ECsvInstance>(null);
			LSingleton<MCsv>.Instance.GetDict<ECsvItemEffect>(null);
			LSingleton<MCsv>.Instance.GetDict<ECsvTask>(null);			
		}
		catch (Exception e)
		{
			LUtil.LogError(e.ToString());
		}

		LSingleton<MIcon>.Instance.InitIconAtlas();

		Material material = MBattle.MaterialHL;
		LUtil.UseVariable(material);

		//图集里shader资源set
		if (EAvatar.EmissionLMShaderName.Count == 0)
		{
			EAvatar.EmissionLMShaderName.Add("DrasaLia/Role/NormalShade" , 1);
			EAvatar.EmissionLMShaderName.Add("DrasaLia/Role/RoleAlpha_test"  , 1);
			EAvatar.EmissionLMShaderName.Add("DrasaLia/Role/SelfIllumation_Alphatest" , 1);
			EAvatar.EmissionLMShaderName.Add("DrasaLia/Role/SelfIllumation_Alphatest_Double", 1);
			EAvatar.EmissionLMShaderName.Add("DrasaLia/Role/SelfIllumation_Alphatest_Double_Dissolve", 1);
		}
		
		LSingleton<CVip>.Instance.VipInit();
		LSingleton<MessageDispatcher>.Instance.RegisteAll();
		
		// The asset loader is initialised before its shader coroutine and the scene asset
		// coroutine start.
		assetLoader.Init();
		StartCoroutine(SceneAssetsManager.Instance.Init());
		
		StartCoroutine(assetLoader.InitShader());
	}
	
	/// <summary>
	/// Going to the background mid-battle while not game-paused either unpauses when the fight is
	/// over or shows the stop UI and requests a pause. The heartbeat is off while in the
	/// background. Pause time is recorded on the first pause; on resume after more than 900 s, for
	/// example 20 minutes, the player is relogged.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		LUtil.Log("OnApplicationPause: " + pause);
		IsAppPause = pause;
		
		if (LSingleton<MScene>.Instance.IsBattleField&&pause != false && !Instance.IsPause){
			if (CFight.fightIsOver){
				SetPause(false);
			}else{
				UISingleton<UIBattleStop>.Instance.CreateUI();
				LSingleton<CFight>.Instance.ReqPause(pause);
			}
		}
		if (pause){
			SdkFunc.Instance.ShowPause(true);
		}

		EnableHeartBeat = !pause;

		LSingleton<CGameNetManager>.Instance.RefeshHearBeatTime();
	    if (pause && !paused_)
	    {
	        pauseTime_ = DateTime.Now;
	        paused_ = true;
	    }
	    else if (!pause && paused_)
	    {
	        paused_ = false;
	        DateTime currTime = DateTime.Now;
	        if ((currTime - pauseTime_).TotalSeconds > MAX_UNRESPONSE_SECONDS){
	            reloginAndCloseGateServer("Paused too long");
			}
	    }
		LSingleton<CPush>.Instance.UpdatePush();
    }

    /// <summary>
    /// Public entry that runs the same shutdown as Unity's quit callback.
    /// </summary>
    public void ApplicationQuit() {
        OnApplicationQuit();
	}

	public void OnRotateChipMove()
	{
		UnityEngine.Debug.Log("Main--OnRotateChipMove");
		UISingleton<UIRotateDress>.Instance.OnRotateChipMove();
	}
	
	public void OnRotateChipMoveDone()
	{
		UnityEngine.Debug.Log("Main--OnRotateChipMoveDone");
		UISingleton<UIRotateDress>.Instance.OnRotateChipMoveDone();
	}

	/// <summary>
	/// Closes the gate server only after InitGame and outside UI debug mode. If IsRelogin is absent
	/// autoLogin is cleared; if present it is deleted, so the marker lasts for exactly one quit.
	/// </summary>
	void OnApplicationQuit()
	{
		LUtil.Log("OnApplicationQuit");

		if (ShareSDKApi.Instance != null)
			ShareSDKApi.Instance.ShareSdkClose();

		if (LSingleton<MRole>.Instance != null)
			LSingleton<MRole>.Instance.SaveLevel();

		if(SConfig.UIDebug == false && mIsStart_)
			LSingleton<CGateServer>.Instance.Close();

		if (SceneLoader != null)
			SceneLoader.OnApplicationQuitCustom();
		
		Resources.UnloadUnusedAssets();

		if(!PlayerPrefs.HasKey("IsRelogin")){
			PlayerPrefs.SetString("autoLogin","");
		}else{
			PlayerPrefs.DeleteKey("IsRelogin");
		}

		LSingleton<CPush>.Instance.UpdatePush();
	}

	/// <summary>
	/// Focus changes are only logged.
	/// </summary>
	void OnApplicationFocus(bool focus)
	{
		LUtil.Log("Log Focus: " + focus);
	}
}
