/*
 * Implements the shared SDK interface for Android by forwarding each call to Java methods on the
 * Unity player's current activity. The constructor looks up that activity once through the
 * UnityPlayer class and keeps it in ao, and every other method calls Java methods on that handle
 * by name. Callers get the object through getInstance and normally call setListener first, so the
 * Java side knows which GameObject to send its results to. Role and share data are copied field by
 * field into Java arguments, and onEnterGame, updateRoleInfo and heroShare first turn null strings
 * into empty ones. Query methods return what the Java call returns, and getUserInfo parses a JSON
 * string into a UserInfo.
 */
using System;
using UnityEngine;

namespace zaltefen
{
	/**
	* Unity调用android平台的能力的具体实现类，重写ZalteFenUnitySupport的方法
	*/
	public class ZalteFenUnityAndroidSupport : IZalteFenUnitySupport
	{
		/// <summary>
		/// Java handle to the running activity, set once in the constructor and shared by every
		/// method below.
		/// </summary>
		private AndroidJavaObject ao = null;
		
		//单列
		public static ZalteFenUnityAndroidSupport instance = null;
		
		/// <summary>
		/// Reads the static currentActivity field through JNI, so this object only holds a usable
		/// handle inside an Android player; every later call is a JNI invocation on that activity.
		/// </summary>
		public ZalteFenUnityAndroidSupport()
		{	
			//通过指定类名的反射调用，需要带包名，java的方法没有参数
			AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			//调用的静态变量为类中的常量，启动的是activity
			ao = jcls.GetStatic<AndroidJavaObject>("currentActivity");
		}
		
		/// <summary>
		/// Creates the shared instance on the first call and returns the same object afterwards;
		/// because instance is a public field, assigning it directly changes what later calls
		/// return.
		/// </summary>
		public static ZalteFenUnityAndroidSupport getInstance()
		{
			if(instance == null)
			{
				instance = new ZalteFenUnityAndroidSupport();
			}
			return instance;
		}
		
		/// <summary>
		/// Passes the listener GameObject's name to Java as a plain string so that results can be
		/// addressed to it by name; a rename after this call is not sent again.
		/// </summary>
		public void setListener(ZalteFenListener listener)
		{
			// A null listener is rejected with an error log, and nothing is sent to Java.
			if(listener == null)
			{
				Debug.LogError("set ZalteFenListener error, listener is null");
				return;
			}
			Debug.Log("gameObject is " + listener.gameObject.name);
			//java中调用unity3d的方法名应该写入的android插件中，具体在unity3d中的display中
			//java.lang.RuntimeException: Cannot send native-to-managed message to method 'SendNullObjectMessage' with parameters '(String message)' on object named 'jhy_unity3d_callback': No such GameObject or Method.
			string gameObjectName = listener.gameObject.name;
			// Stops before the Java call when the activity handle is null, logging an error
			// instead.
			if(ao == null)
			{
				Debug.LogError("setListener error, current activity is null");
				return;
			}
			ao.Call("setUnityGameObjectName", gameObjectName);
		}
		
		/// <summary>
		/// Passes the product id and key straight to Java; Unity finds the Java method by its name
		/// and by the types of the arguments given, here two strings.
		/// </summary>
		public void init(string productId, string productKey)
		{
			ao.Call("requestInit", productId, productKey);
		}
		
		public void exit()
		{
			ao.Call("requestExit");
		}
		
		public void login()
		{
			ao.Call("requestLogin");
		}
		
		public void logout()
		{
			ao.Call("requestLogout");
		}
		
		/// <summary>
		/// A null order is rejected with an error log and no Java call.
		/// </summary>
		public void pay(ZalteFenOrderInfo orderInfo, ZalteFenGameRoleInfo gameRoleInfo)
		{
			if(orderInfo == null)
			{
				Debug.LogError("call pay error, orderInfo is null");
				return;
			}
		
			// Sends 23 arguments in a fixed order: goodsId, cpOrderId and extraParams, then the
			// role fields starting with roleId, roleName, serverId and serverName, which differs
			// from the serverId-first order of requestOnEnterGame. Role fields go through
			// unchanged, without the null-to-empty step used below. Because the Java method is
			// matched by name and argument types, swapping two string fields would silently swap
			// their values.
			ao.Call("requestPay", 
			        orderInfo.goodsId,
			        orderInfo.cpOrderId,
			        orderInfo.extraParams,
			        gameRoleInfo.roleId,
			        gameRoleInfo.roleName,
			        gameRoleInfo.serverId,
			        gameRoleInfo.serverName,
			        gameRoleInfo.roleLevel,
			        gameRoleInfo.vipLevel,
			        gameRoleInfo.roleBalance,
			        gameRoleInfo.partyName,
			        gameRoleInfo.roleCreateTime,
			        gameRoleInfo.balanceLevelOne,
			        gameRoleInfo.balanceLevelTwo,
			        gameRoleInfo.sumPay,
			        gameRoleInfo.partyId,
			        gameRoleInfo.roleGender,
			        gameRoleInfo.rolePower,
			        gameRoleInfo.partyRoleId,
			        gameRoleInfo.partyRoleName,
			        gameRoleInfo.professionId,
			        gameRoleInfo.profession,
			        gameRoleInfo.friendList
			        );
		}
		
		/// <summary>
		/// Synchronous JNI call; the string comes straight from the Java getter.
		/// </summary>
		public string getUserId()
		{
			return ao.Call<string>("getUserId");
		}

		/// <summary>
		/// A null role is rejected with an error log and no Java call.
		/// </summary>
		public void onEnterGame(ZalteFenGameRoleInfo gameRoleInfo)
		{
			if(gameRoleInfo == null)
			{
				Debug.LogError("enterGame is error, gameRoleInfo is null");
				return;
			}
			// Each of these twenty lines maps a null field to string.Empty and keeps any other
			// value, so Java gets only non-null strings; for example, a null roleName becomes ""
			// and "Knight" stays "Knight".
			string serverName = string.IsNullOrEmpty(gameRoleInfo.serverName)?string.Empty:gameRoleInfo.serverName;
			string serverId = string.IsNullOrEmpty(gameRoleInfo.serverId)?string.Empty:gameRoleInfo.serverId;
			string roleName = string.IsNullOrEmpty(gameRoleInfo.roleName)?string.Empty:gameRoleInfo.roleName;
			string roleId = string.IsNullOrEmpty(gameRoleInfo.roleId)?string.Empty:gameRoleInfo.roleId;
			string roleBalance = string.IsNullOrEmpty(gameRoleInfo.roleBalance)?string.Empty:gameRoleInfo.roleBalance;
			string vipLevel = string.IsNullOrEmpty(gameRoleInfo.vipLevel)?string.Empty:gameRoleInfo.vipLevel;
			string roleLevel = string.IsNullOrEmpty(gameRoleInfo.roleLevel)?string.Empty:gameRoleInfo.roleLevel;
			string partyName = string.IsNullOrEmpty(gameRoleInfo.partyName)?string.Empty:gameRoleInfo.partyName;
			string roleCreateTime = string.IsNullOrEmpty(gameRoleInfo.roleCreateTime)?string.Empty:gameRoleInfo.roleCreateTime;
			string balanceLevelOne = string.IsNullOrEmpty(gameRoleInfo.balanceLevelOne)?string.Empty:gameRoleInfo.balanceLevelOne;
			string balanceLevelTwo = string.IsNullOrEmpty(gameRoleInfo.balanceLevelTwo)?string.Empty:gameRoleInfo.balanceLevelTwo;
			string sumPay = string.IsNullOrEmpty(gameRoleInfo.sumPay)?string.Empty:gameRoleInfo.sumPay;
			string partyId = string.IsNullOrEmpty(gameRoleInfo.partyId)?string.Empty:gameRoleInfo.partyId;
			string roleGender = string.IsNullOrEmpty(gameRoleInfo.roleGender)?string.Empty:gameRoleInfo.roleGender;
			string rolsePower = string.IsNullOrEmpty(gameRoleInfo.rolePower)?string.Empty:gameRoleInfo.rolePower;
			string partyRoleId = string.IsNullOrEmpty(gameRoleInfo.partyRoleId) ? string.Empty : gameRoleInfo.partyRoleId;
			string partyRoleName = string.IsNullOrEmpty(gameRoleInfo.partyRoleName) ? string.Empty : gameRoleInfo.partyRoleName;
			string professionId = string.IsNullOrEmpty(gameRoleInfo.professionId) ? string.Empty : gameRoleInfo.professionId;
			string profession = string.IsNullOrEmpty(gameRoleInfo.profession) ? string.Empty : gameRoleInfo.profession;
			string friendList = string.IsNullOrEmpty(gameRoleInfo.friendList)?string.Empty:gameRoleInfo.friendList;
			
			// The arguments are sent as serverId, serverName, roleName, roleId and so on, which is
			// the Java parameter order rather than the order the locals were declared in;
			// updateRoleInfo uses the same order before its extra flag.
			ao.Call(
			        "requestOnEnterGame", 
			        serverId,
			        serverName,
			        roleName,
			        roleId,
			        roleBalance,
			        vipLevel,
			        roleLevel,
			        partyName,
			        roleCreateTime,
			        balanceLevelOne,
			        balanceLevelTwo,
			        sumPay,
			        partyId,
			        roleGender,
			        rolsePower,
			        partyRoleId,
					partyRoleName,
					professionId,
					profession,
					friendList);

			// Logged only if the Java call above returns without throwing.
			Debug.LogWarning("enterGame executed");
		}

		/// <summary>
		/// Uses the same null check and null-to-empty mapping as onEnterGame, then sends the same
		/// twenty strings plus a create flag.
		/// </summary>
		public void updateRoleInfo(ZalteFenGameRoleInfo gameRoleInfo, bool isCreate)
		{
			if(gameRoleInfo == null)
			{
				Debug.LogError("updateRoleInfo is error, gameRoleInfo is null");
				return;
			}
			string serverName = string.IsNullOrEmpty(gameRoleInfo.serverName)?string.Empty:gameRoleInfo.serverName;
			string serverId = string.IsNullOrEmpty(gameRoleInfo.serverId)?string.Empty:gameRoleInfo.serverId;
			string roleName = string.IsNullOrEmpty(gameRoleInfo.roleName)?string.Empty:gameRoleInfo.roleName;
			string roleId = string.IsNullOrEmpty(gameRoleInfo.roleId)?string.Empty:gameRoleInfo.roleId;
			string roleBalance = string.IsNullOrEmpty(gameRoleInfo.roleBalance)?string.Empty:gameRoleInfo.roleBalance;
			string vipLevel = string.IsNullOrEmpty(gameRoleInfo.vipLevel)?string.Empty:gameRoleInfo.vipLevel;
			string roleLevel = string.IsNullOrEmpty(gameRoleInfo.roleLevel)?string.Empty:gameRoleInfo.roleLevel;
			string partyName = string.IsNullOrEmpty(gameRoleInfo.partyName)?string.Empty:gameRoleInfo.partyName;
			string roleCreateTime = string.IsNullOrEmpty(gameRoleInfo.roleCreateTime)?string.Empty:gameRoleInfo.roleCreateTime;
			string balanceLevelOne = string.IsNullOrEmpty(gameRoleInfo.balanceLevelOne)?string.Empty:gameRoleInfo.balanceLevelOne;
			string balanceLevelTwo = string.IsNullOrEmpty(gameRoleInfo.balanceLevelTwo)?string.Empty:gameRoleInfo.balanceLevelTwo;
			string sumPay = string.IsNullOrEmpty(gameRoleInfo.sumPay)?string.Empty:gameRoleInfo.sumPay;
			string partyId = string.IsNullOrEmpty(gameRoleInfo.partyId)?string.Empty:gameRoleInfo.partyId;
			string roleGender = string.IsNullOrEmpty(gameRoleInfo.roleGender)?string.Empty:gameRoleInfo.roleGender;
			string rolsePower = string.IsNullOrEmpty(gameRoleInfo.rolePower)?string.Empty:gameRoleInfo.rolePower;
			string partyRoleId = string.IsNullOrEmpty(gameRoleInfo.partyRoleId) ? string.Empty : gameRoleInfo.partyRoleId;
			string partyRoleName = string.IsNullOrEmpty(gameRoleInfo.partyRoleName) ? string.Empty : gameRoleInfo.partyRoleName;
			string professionId = string.IsNullOrEmpty(gameRoleInfo.professionId) ? string.Empty : gameRoleInfo.professionId;
			string profession = string.IsNullOrEmpty(gameRoleInfo.profession) ? string.Empty : gameRoleInfo.profession;
			string friendList = string.IsNullOrEmpty(gameRoleInfo.friendList)?string.Empty:gameRoleInfo.friendList;
			
			// The flag is sent as text: isCreate + string.Empty uses bool.ToString, so true
			// becomes "True" and false becomes "False", and Java receives 21 strings.
			ao.Call("requestUpdateRole", 
			        serverId,
			        serverName,
			        roleName,
			        roleId,
			        roleBalance,
			        vipLevel,
			        roleLevel,
			        partyName,
			        roleCreateTime,
			        balanceLevelOne,
			        balanceLevelTwo,
			        sumPay,
			        partyId,
			        roleGender,
			        rolsePower,
			        partyRoleId,
					partyRoleName,
					professionId,
					profession,
					friendList,
			        isCreate + string.Empty);
			Debug.LogWarning("updateRoleInfo executed");
		}
		
		/// <summary>
		/// Each of these getters returns the value of one Java getter unchanged; channelType is
		/// read as a Java int and the others as strings.
		/// </summary>
		public string channelId()
		{
			return ao.Call<string>("getHeroUChannelId");
		}
		
		public int channelType()
		{
			return ao.Call<int>("getHeroUChannelType");
		}
		
		public string channelName()
		{
			return ao.Call<string>("getHeroUChannelName");
		}
		
		public string versionCode()
		{
			return ao.Call<string>("getHeroUVersionCode");
		}
		
		public string versionName()
		{
			return ao.Call<string>("getHeroUVersionName");
		}
		
		public string channelSdkVersionName()
		{
			return ao.Call<string>("getHeroUChannelSdkVersionName");
		}
		
		/// <summary>
		/// Reads a JSON string from Java; a null or empty result gives null instead of a UserInfo.
		/// </summary>
		public UserInfo getUserInfo()
		{
			string result = ao.Call<string>("getHeroUUserInfo");
			if(result == null || result.Length == 0)
			{
				return null;
			}
			// Parses with SimpleJSON and copies the five keys uid, channelToken, token, userName
			// and srverMessage into a new UserInfo, with each key spelled exactly as in the JSON.
			SimpleJSON.JSONNode json = SimpleJSON.JSONNode.Parse(result);
			UserInfo userInfo = new UserInfo();
			userInfo.uid = json ["uid"].Value;
			userInfo.channelToken = json ["channelToken"].Value;
			userInfo.token = json ["token"].Value;
			userInfo.userName = json ["userName"].Value;
			userInfo.srverMessage = json ["srverMessage"].Value;
			return userInfo;
		}

		/// <summary>
		/// Forwards the key and returns the matching string from Java.
		/// </summary>
		public string getCustomParams(string key)
		{
			return ao.Call<string>("getHeroUCustomParams",key);
		}

		public string projectId()
		{
			return ao.Call<string>("getHeroUProjectId");
		}

		public string deviceId()
		{
			return ao.Call<string>("getHeroUDeviceId");
		}

		/// <summary>
		/// Both flags are read from Java booleans on every call and are not cached here.
		/// </summary>
		public bool isChannelHasExitDialog()
		{
			return ao.Call<bool>("isHeroUChannelHasExitDialog");
		}
		
		public bool isLandScape()
		{
			return ao.Call<bool>("isHeroUIsLandScape");
		}

		/// <summary>
		/// The entrance and red-dot methods pass the key through unchanged; the two queries return
		/// Java booleans.
		/// </summary>
		public void showEntrance(string key, string action)
		{
			ao.Call("requestHeroUShowEntrance", key, action);
		}

		public bool isShowEntrance(string key)
		{
			return ao.Call<bool>("isHeroUIsShowEntrance", key);
		}

		public bool isShowRedPot(string key)
		{
			return ao.Call<bool>("isHeroUIsShowRedPot", key);
		}

		public void openUrl(string url)
		{
			ao.Call("requestHeroUOpenUrl", url);
		}

		/// <summary>
		/// These show and hide pairs are plain argument-less Java calls, and this side keeps no
		/// state about them.
		/// </summary>
		public void showBindPhoneFloat()
		{
			ao.Call("requestHeroUShowBindPhoneFloat");
		}

		public void hideBindPhoneFloat()
		{
			ao.Call("requestHeroUHideBindPhoneFloat");
		}

		public void showRecord()
		{
			ao.Call("requestHeroUShowRecord");
		}

		public void hideRecord()
		{
			ao.Call("requestHeroUHideRecord");
		}

		public bool isRecordAvailable()
		{
			return ao.Call<bool>("isHeroUIsRecordAvailable");
		}

		/// <summary>
		/// A null share is rejected with an error log. The four text fields are then mapped from
		/// null to "" as in onEnterGame, while hasUi and shareType keep their bool and int types in
		/// the Java call.
		/// </summary>
		public void heroShare(ShareInfo shareInfo, bool hasUi, int shareType)
		{
			if(shareInfo == null)
			{
				Debug.LogError("heroShare is error, shareInfo is null");
				return;
			}
			Debug.LogError("title = "+shareInfo.title);
			string title = string.IsNullOrEmpty(shareInfo.title)?string.Empty:shareInfo.title;
			string text = string.IsNullOrEmpty(shareInfo.text)?string.Empty:shareInfo.text;
			string imagePath = string.IsNullOrEmpty(shareInfo.imagePath)?string.Empty:shareInfo.imagePath;
			string url = string.IsNullOrEmpty(shareInfo.url)?string.Empty:shareInfo.url;

			ao.Call("requestHeroShare", title, text, imagePath, url, hasUi, shareType);
		}

		/// <summary>
		/// channelId already returns a string, so ToString returns that same value, and on Android
		/// the app id equals the channel id.
		/// </summary>
		public string getAppId()
		{
			return channelId().ToString();
		}

		/// <summary>
		/// Constant 1 for this class; the iOS class returns 0.
		/// </summary>
		public int getSDKType()
		{
			return 1;
		}

		/// <summary>
		/// Calls a static Java helper on a separate util class, passing the activity handle first
		/// and then the two rates; a new AndroidJavaClass is created on every call.
		/// </summary>
		public void setFloatBtnFrame(float widthRate, float heighRate)
		{
			AndroidJavaClass baseUtilCls = new AndroidJavaClass("com.unity3d.util.BaseUtil");
			baseUtilCls.CallStatic("setFloatBtnFrame", ao, widthRate, heighRate);
		}


		/// <summary>
		/// This method and the three event loggers below are argument-less Java calls on the
		/// activity.
		/// </summary>
		public void checkAudioPermission()
		{
			ao.Call("checkAudioPermission");
		}		
		public void logCompletedLogEvent(){
			ao.Call("logCompletedLogEvent");
		}
		
		public void logCompletedRegistrationEvent(){
			ao.Call("logCompletedRegistrationEvent");
		}
		
		public void logCompletedTutorialEvent(){
			ao.Call("logCompletedTutorialEvent");
		}
	}
}
