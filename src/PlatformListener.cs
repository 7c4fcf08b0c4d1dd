/*
 * Bridges the SDK's listener callbacks to game code. One persistent instance fills the static SDK
 * references in Awake, registers itself with the SDK and starts init with productid and
 * productKey. It tracks a PlatformState as the init, login and logout callbacks arrive. Each
 * callback forwards its payload to at most one stored handler delegate, which game code sets with
 * an add method and removes with the matching clear method. A callback with no handler stored does
 * nothing beyond its state change.
 */
using UnityEngine;
using zaltefen;

public class PlatformListener: ZalteFenListener
{
	/// <summary>
	/// One delegate type per SDK callback, taking the same parameters, so handlers get the payload
	/// exactly as the callback received it.
	/// </summary>
	public delegate void InitSuccessHandler();

	public delegate void InitFailedsHandler(ErrorMsg message);

	public delegate void LoginSuccessHandler(UserInfo userInfo);

	public delegate void SwitchAccountSuccessHandler(UserInfo userInfo);

	public delegate void LoginFailedHandler(ErrorMsg errMsg);

	public delegate void LogoutSuccessHandler();

	public delegate void PaySuccessHandler(PayResult payResult);

	public delegate void PayFailedHandler(PayResult payResult);

	public delegate void PayCancelHandler(PayResult payResult);

	public delegate void CreateOrUpdateRoleSuccess(ZalteFenGameRoleInfo roleInfo);

	public delegate void ExitSuccessHandler();

	public delegate void EntranceChangeHandler();

	public delegate void closeVoiceHandler(string isClose);

	public delegate void onReceiveMessageHandler(string type);

	public delegate void ShareSuccessHandler(string shareType);
	public delegate void ShareCancelHandler(string shareType);
	public delegate void ShareFiledHandler(string shareType, string err);

	public delegate void TakePhotoSuccessHandler(string path);

	public delegate void RequestAudioPermissionSuccessHandler();

	public delegate void RequestAudioPermissionFailedHandler();

	public delegate void RequestCameraPermissionFailedHandler();

	/// <summary>
	/// official makes isOfficial return true whatever the app id. productid and productKey are
	/// passed to the SDK in init(), so they must hold their values before Start runs.
	/// </summary>
	public bool official;
	public string productid;
	public string productKey;

	/// <summary>
	/// Single-slot handler storage: each field holds at most one delegate. The add methods assign
	/// rather than combine, so a second add replaces the first subscriber.
	/// </summary>
	private InitSuccessHandler _initSuccessHandler;
	private InitFailedsHandler _initFailedsHandler;
	private LoginSuccessHandler _loginSuccessHandler;
	private SwitchAccountSuccessHandler _switchAccountSuccessHandler;
	private LoginFailedHandler _loginFailedHandler;
	private LogoutSuccessHandler _logoutSuccessHandler;
	private PaySuccessHandler _paySuccessHandler;
	private PayFailedHandler _payFailedHandler;
	private PayCancelHandler _payCancelHandler;

	private CreateOrUpdateRoleSuccess _createOrUpdateRoleSuccessHandler;
	private ExitSuccessHandler _exitSuccessHandler;

	private ShareSuccessHandler _shareSuccessHandler;
	private ShareCancelHandler _shareCancelHandler;
	private ShareFiledHandler _shareFiledHandler;

	private TakePhotoSuccessHandler _takePhotoSuccessHandler;

	private RequestAudioPermissionFailedHandler _requestAudioPermissionFailedHandler;
	private RequestAudioPermissionSuccessHandler _requestAudioPermissionSuccessHandler;

	private RequestCameraPermissionFailedHandler _requestCameraPermissionFailedHandler;

	/// <summary>
	/// Set to None in Start, then moved by callbacks: Inited on init success and on logout, Uninit
	/// on init failure, Logined on login success.
	/// </summary>
	private PlatformState _currentPlatformState;

	/// <summary>
	/// Static references to the SDK and record singletons. The first instance fills them in Awake,
	/// and they are null before that.
	/// </summary>
	private static ZalteFen _zalteFen = null;

	public static ZalteFen zalteFen
	{
		get
		{
			return _zalteFen;
		}
	}

	private static PlatformListener _instance;
	private static RecordSdk _recordSdk;

	/// <summary>
	/// Compared against the SDK app id in isOfficial.
	/// </summary>
	private string _defaultChannelId = "999";

	public static PlatformListener instance
	{
		get { return _instance; }
	}

	public static RecordSdk recordSdk
	{
		get { return _recordSdk; }
	}


	// Use this for initialization
	void Awake()
	{
		// While a first instance exists, a later copy destroys its own GameObject at once and
		// returns before touching the statics. The SDK references and the registered listener
		// therefore come from the first copy.
		if (_instance != null)
		{
			DestroyImmediate(gameObject);
			return;
		}

		_zalteFen = ZalteFen.getInstance();
		_recordSdk = RecordSdk.getInstance();

		_instance = this;

		// Keeps this GameObject, and so the SDK listener, alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}

	public bool isOfficial()
	{
		// Reads the static _zalteFen, so Awake must have run. Returns true if the app id equals
		// _defaultChannelId or if official is set.
		if (_zalteFen.getAppId() == _defaultChannelId || official)
		{
			return true;
		}

		return false;
	}

	public bool isHaveNotch()
	{
		return AndroidUtil.isHaveNotch();
	}

	// Use this for initialization
	void Start()
	{
		// Order matters: the listener is registered before init, so the init success or failure
		// callback reaches this object and updates the state.
		_currentPlatformState = PlatformState.None;
		ZalteFen.getInstance().setListener(this);

		init();
	}

	public void init()
	{
		// Can be called again by other code; it resends the same productid and productKey.
		ZalteFen.getInstance().init(productid, productKey);
	}

	public void setState(PlatformState platformState)
	{
		// No transition checks are made, so any state can be written, including by code outside
		// this class.
		_currentPlatformState = platformState;
	}

	public PlatformState getCurrentState()
	{
		return _currentPlatformState;
	}

	void initSuccessHandlerCallback()
	{
		if (_initSuccessHandler != null)
			_initSuccessHandler();
	}

	public override void onInitSuccess()
	{
		// The state is updated before the handler runs, so a handler that calls getCurrentState
		// already sees Inited.
		setState(PlatformState.Inited);
		initSuccessHandlerCallback();
	}

	public override void onInitFailed(ErrorMsg errMsg)
	{
		// Failure records Uninit, which is distinct from the None set in Start, before errMsg is
		// passed on.
		setState(PlatformState.Uninit);
		if (_initFailedsHandler != null)
			_initFailedsHandler(errMsg);
	}

	public override void onLoginSuccess(UserInfo userInfo)
	{
		// Login success records Logined first; the failure callback below leaves the state as it
		// was.
		setState(PlatformState.Logined);
		if (_loginSuccessHandler != null)
			_loginSuccessHandler(userInfo);
	}

	public override void onLoginFailed(ErrorMsg errMsg)
	{
		if (_loginFailedHandler != null)
			_loginFailedHandler(errMsg);
	}

	public override void onSwitchAccountSuccess(UserInfo userInfo)
	{
		// Account switching only forwards the new userInfo; the state is not changed.
		if (_switchAccountSuccessHandler != null)
			_switchAccountSuccessHandler(userInfo);
	}

	public override void onLogoutSuccess()
	{
		// Logout sets the state back to Inited before calling the handler.
		setState(PlatformState.Inited);
		if (_logoutSuccessHandler != null)
			_logoutSuccessHandler();
	}

	public override void onCreateOrUpdateRoleSuccess(ZalteFenGameRoleInfo roleInfo)
	{
		// Role reporting and the three pay outcomes only forward their payload to the matching
		// slot; none of them touches the state.
		if (_createOrUpdateRoleSuccessHandler != null)
			_createOrUpdateRoleSuccessHandler(roleInfo);
	}

	public override void onPaySuccess(PayResult payResult)
	{
		if (_paySuccessHandler != null)
			_paySuccessHandler(payResult);
	}

	public override void onPayCancel(PayResult payResult)
	{
		if (_payCancelHandler != null)
			_payCancelHandler(payResult);
	}

	public override void onPayFailed(PayResult payResult)
	{
		if (_payFailedHandler != null)
			_payFailedHandler(payResult);
	}

	public override void onExitSuccess()
	{
		// The exit event is logged before it is forwarded.
		Debug.LogError("onExitSuccess");
		if (_exitSuccessHandler != null)
			_exitSuccessHandler();
	}

	#region ZalteFenListener接口回调

	public override void onEntranceChange()
	{
		
	}

	public override void onReceiveMessage(string type)
	{
		
	}

	public override void closeVoice(string isClose)
	{
	}

	public override void onInviteFriend(string type, string roomId, string roomOwnerId, string password)
	{
	}

	public override void onShareSucceed(string shareType)
	{
		// Each share outcome goes to its own slot; failure also passes the err text.
		if (_shareSuccessHandler != null)
			_shareSuccessHandler(shareType);
	}

	public override void onShareFailed(string shareType, string err)
	{
		if (_shareFiledHandler != null)
			_shareFiledHandler(shareType, err);
	}

	public override void onShareCancel(string shareType)
	{
		if (_shareCancelHandler != null)
			_shareCancelHandler(shareType);
	}

	#endregion

	#region 拍照回调

	public void OnTakePhotoSuccess(string str)
	{
		// The path handed on comes from PickPhotoUtil.GetPhotoURL() when this runs, and it is
		// fetched even when no handler is set.
		string path = PickPhotoUtil.GetPhotoURL();
		if (_takePhotoSuccessHandler != null)
			_takePhotoSuccessHandler(path);
	}

	#endregion

	#region 麦克风授权回调

	public void OnRequestAudioPermissionSuccess()
	{
		// Permission results are plain public methods rather than listener overrides; each only
		// calls its handler when one is set.
		if (_requestAudioPermissionSuccessHandler != null)
			_requestAudioPermissionSuccessHandler();
	}

	public void OnRequestAudioPermissionFailed()
	{
		if (_requestAudioPermissionFailedHandler != null)
			_requestAudioPermissionFailedHandler();
	}

	#endregion

	#region 相机授权回调

	public void OnRequestCameraPermissionFailed()
	{
		// Camera permission has a failure path only.
		if (_requestCameraPermissionFailedHandler != null)
			_requestCameraPermissionFailedHandler();
	}

	#endregion

	#region -------[------------init-----------]---------

	/// <summary>
	/// 添加初始化成功回调
	/// </summary>
	/// <param name="initSuccessHandler"></param>
	public void addInitSuccessHandler(InitSuccessHandler initSuccessHandler)
	{
		// Set this before Start triggers init. If onInitSuccess fires with no handler stored,
		// nothing is called and only the Inited state records the result.
		_initSuccessHandler = initSuccessHandler;
	}

	/// <summary>
	/// 清除初始化成功回调
	/// </summary>
	public void clearInitSuccessHandler()
	{
		// Later init callbacks skip the handler but still update the state.
		_initSuccessHandler = null;
	}

	/// <summary>
	/// 添加初始化失败回调
	/// </summary>
	/// <param name="initFailedsHandler"></param>
	public void addInitFailedsHandler(InitFailedsHandler initFailedsHandler)
	{
		_initFailedsHandler = initFailedsHandler;
	}

	/// <summary>
	/// 清除初始化失败回调
	/// </summary>
	public void clearInitFailedsHandler()
	{
		_initFailedsHandler = null;
	}

	#endregion

	#region -------[------------login-----------]---------

	/// <summary>
	/// 添加登录回调
	/// </summary>
	/// <param name="loginSuccessHandler"></param>
	public void addLoginSuccessHandler(LoginSuccessHandler loginSuccessHandler)
	{
		// Overwrites the single stored login handler, so two subscribers cannot both receive login
		// events; the same holds for every add method below.
		_loginSuccessHandler = loginSuccessHandler;
	}

	/// <summary>
	/// 清除登录回调
	/// </summary>
	public void clearLoginSuccessHandler()
	{
		_loginSuccessHandler = null;
	}

	/// <summary>
	/// 添加切换账号回调
	/// </summary>
	/// <param name="switchAccountSuccessHandler"></param>
	public void addSwitchAccountSuccessHandler(SwitchAccountSuccessHandler switchAccountSuccessHandler)
	{
		_switchAccountSuccessHandler = switchAccountSuccessHandler;
	}

	/// <summary>
	/// 清除切换账号回调
	/// </summary>
	public void clearSwitchAccountSuccessHandler()
	{
		_switchAccountSuccessHandler = null;
	}

	/// <summary>
	/// 添加登录失败回调
	/// </summary>
	/// <param name="loginFailedHandler"></param>
	public void addLoginFailedHandler(LoginFailedHandler loginFailedHandler)
	{
		_loginFailedHandler = loginFailedHandler;
	}

	/// <summary>
	/// 清除登录失败回调
	/// </summary>
	public void clearLoginFailedHandler()
	{
		_loginFailedHandler = null;
	}

	#endregion

	#region -------[------------logout-----------]---------

	/// <summary>
	/// 添加登出成功回调
	/// </summary>
	/// <param name="logoutSuccessHandler"></param>
	public void addLogoutSuccessHandler(LogoutSuccessHandler logoutSuccessHandler)
	{
		_logoutSuccessHandler = logoutSuccessHandler;
	}

	/// <summary>
	/// 清除登出成功回调
	/// </summary>
	public void clearLogoutSuccessHandler()
	{
		_logoutSuccessHandler = null;
	}

	#endregion

	#region -------[------------pay-----------]---------

	/// <summary>
	/// Success, failure and cancel use separate slots, and each PayResult goes only to the slot for
	/// the callback that delivered it.
	/// </summary>
	public void addPaySuccessHandler(PaySuccessHandler paySuccessHandler)
	{
		_paySuccessHandler = paySuccessHandler;
	}

	public void clearPaySuccessHandler()
	{
		_paySuccessHandler = null;
	}

	/// <summary>
	/// 添加付款失败回调
	/// </summary>
	/// <param name="payFailedHandler"></param>
	public void addPayFailedHandler(PayFailedHandler payFailedHandler)
	{
		_payFailedHandler = payFailedHandler;
	}

	/// <summary>
	/// 清除付款失败回调
	/// </summary>
	public void clearPayFailedHandler()
	{
		_payFailedHandler = null;
	}

	/// <summary>
	/// 添加付款取消回调
	/// </summary>
	/// <param name="payCancelHandler"></param>
	public void addPayCancelHandler(PayCancelHandler payCancelHandler)
	{
		_payCancelHandler = payCancelHandler;
	}

	/// <summary>
	/// 清除付款取消回调
	/// </summary>
	public void clearPayCancelHandler()
	{
		_payCancelHandler = null;
	}

	#endregion

	#region -------[------------infoReport-----------]---------

	/// <summary>
	/// 添加游戏角色信息上报成功回调
	/// </summary>
	/// <param name="createOrUpdateRoleSuccessHandler"></param>
	public void addCreateOrUpdateRoleSuccessHandler(CreateOrUpdateRoleSuccess createOrUpdateRoleSuccessHandler)
	{
		// Receives the roleInfo given to onCreateOrUpdateRoleSuccess.
		_createOrUpdateRoleSuccessHandler = createOrUpdateRoleSuccessHandler;
	}

	/// <summary>
	/// 清除游戏角色信息上报回调
	/// </summary>
	public void clearCreateOrUpdateRoleSuccess()
	{
		_createOrUpdateRoleSuccessHandler = null;
	}

	#endregion

	#region ------------exit------------

	public void addExitSuccessHandler(ExitSuccessHandler exitSuccessHandler)
	{
		// Called after the exit event has been logged.
		_exitSuccessHandler = exitSuccessHandler;
	}

	public void clearExitSuccessHandler()
	{
		_exitSuccessHandler = null;
	}

	#endregion

	#region ------------share------------

	public void addShareSuccessHandler(ShareSuccessHandler shareSuccessHandler)
	{
		_shareSuccessHandler = shareSuccessHandler;
	}

	public void clearShareSuccessHandler()
	{
		_shareSuccessHandler = null;
	}

	public void addShareCancelHandler(ShareCancelHandler shareCancelHandler)
	{
		_shareCancelHandler = shareCancelHandler;
	}
	
	public void clearShareCancelHandler()
	{
		_shareCancelHandler = null;
	}

	public void addShareFiledHandler(ShareFiledHandler shareFiledHandler)
	{
		_shareFiledHandler = shareFiledHandler;
	}
	
	public void clearShareFiledHandler()
	{
		_shareFiledHandler = null;
	}

	#endregion

	#region ------------拍照------------

	public void addTakePhotoSuccessHandler(TakePhotoSuccessHandler takePhotoSuccessHandler)
	{
		// The handler gets the path from PickPhotoUtil, not the string passed to
		// OnTakePhotoSuccess.
		_takePhotoSuccessHandler = takePhotoSuccessHandler;
	}

	public void clearTakePhotoSuccessHandler()
	{
		_takePhotoSuccessHandler = null;
	}

	#endregion

	#region ------------麦克风授权------------

	public void addRequestAudioPermissionSuccessHandler(RequestAudioPermissionSuccessHandler requestAudioPermissionSuccessHandler)
	{
		// Called from OnRequestAudioPermissionSuccess when one is stored.
		_requestAudioPermissionSuccessHandler = requestAudioPermissionSuccessHandler;
	}

	public void clearRequestAudioPermissionSuccessHandler()
	{
		_requestAudioPermissionSuccessHandler = null;
	}

	public void addRequestAudioPermissionFailedHandler(RequestAudioPermissionFailedHandler requestAudioPermissionFailedHandler)
	{
		_requestAudioPermissionFailedHandler = requestAudioPermissionFailedHandler;
	}

	public void clearRequestAudioPermissionFailedHandler()
	{
		_requestAudioPermissionFailedHandler = null;
	}

	#endregion

	#region ------------摄像机授权------------

	public void addRequestCameraPermissionFailedHandler(RequestCameraPermissionFailedHandler requestCameraPermissionFailedHandler)
	{
		// Called from OnRequestCameraPermissionFailed when one is stored.
		_requestCameraPermissionFailedHandler = requestCameraPermissionFailedHandler;
	}

	public void clearRequestCameraPermissionFailedHandler()
	{
		_requestCameraPermissionFailedHandler = null;
	}

	#endregion
}
