/*
 * Implements the shared SDK interface for iOS by forwarding calls to the native functions declared
 * with DllImport, keeping no state apart from the singleton. setListener passes the listener
 * GameObject's name to native code. onEnterGame and updateRoleInfo normalize twenty role strings,
 * push them through setBaseData, and only then make their own native call. Queries backed by a
 * native function return its result, converting types where the native side differs, such as the
 * int channel id or the string entrance flag. The remaining queries return fixed values or null,
 * and several actions have empty bodies.
 */
using UnityEngine;

namespace zaltefen
{
	/**
	* Unity调用ios平台的能力的具体实现类，重写IZalteFenUnitySupport的方法
	*/
	public class ZalteFenUnityIOSSupport : IZalteFenUnitySupport
	{	
		//单列
		public static ZalteFenUnityIOSSupport instance = null;
		
		/// <summary>
		/// Needs no native setup, unlike the Android class, which looks up an activity in its
		/// constructor.
		/// </summary>
		public ZalteFenUnityIOSSupport()
		{	
		}
		
		/// <summary>
		/// Creates the shared instance on the first call and returns the same object afterwards;
		/// the public field can also be assigned directly.
		/// </summary>
		public static ZalteFenUnityIOSSupport getInstance()
		{
			if(instance == null)
			{
				instance = new ZalteFenUnityIOSSupport();
			}
			return instance;
		}
		
		/// <summary>
		/// A null listener is rejected; otherwise the GameObject's current name is sent to native
		/// code as a plain string.
		/// </summary>
		public void setListener(ZalteFenListener listener)
		{
			if(listener == null)
			{
				Debug.LogError("set ZalteFenListener error, listener is null");
				return;
			}
			string gameObjectName = listener.gameObject.name;
			Debug.LogError("set ZalteFenListener error, listener is null");
			ZalteFenUnityIOSExtern.setUnityGameObjectName(gameObjectName);
		}
		
		/// <summary>
		/// Empty body: on iOS the product id and key are not sent to native code.
		/// </summary>
		public void init(string productId, string productKey)
		{
		}
		
		public void exit()
		{
			ZalteFenUnityIOSExtern.requestExit();
		}
		
		public void login()
		{
			ZalteFenUnityIOSExtern.requestLogin();
		}
		
		public void logout()
		{
			ZalteFenUnityIOSExtern.requestLogout();
		}
		
		/// <summary>
		/// A null order is rejected. The native call takes seven strings in the order goodsId,
		/// extraParams, cpOrderId, roleId, serverId, roleName, serverName, so extraParams comes
		/// second here but third on Android.
		/// </summary>
		public void pay(ZalteFenOrderInfo orderInfo,ZalteFenGameRoleInfo gameRoleInfo)
		{
			if(orderInfo == null)
			{
				Debug.LogError("call pay error, orderInfo is null");
				return;
			}

			ZalteFenUnityIOSExtern.requestPay(orderInfo.goodsId, 
			                               orderInfo.extraParams, 
			                               orderInfo.cpOrderId, 
			                               gameRoleInfo.roleId, 
			                               gameRoleInfo.serverId, 
			                               gameRoleInfo.roleName,
			                               gameRoleInfo.serverName);
		}
		
		/// <summary>
		/// Returns the native string directly.
		/// </summary>
		public string getUserId()
		{
			return ZalteFenUnityIOSExtern.getUserId();
		}

		/// <summary>
		/// A null role is logged, and no native call is made.
		/// </summary>
		public void onEnterGame(ZalteFenGameRoleInfo gameRoleInfo)
		{
			if(gameRoleInfo == null)
			{
				Debug.LogError("enterGame is error, gameRoleInfo is null");
				return;
			}
			// Each of these lines maps a null field to "" and keeps the rest, so both native calls
			// below get non-null strings; for example, a null partyName is sent as "".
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

			// Runs before the event call below, with identical values in identical order.
			setBaseData(serverId,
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
			
			// Sends the same twenty strings as setBaseData, in the parameter order of the native
			// declaration.
			ZalteFenUnityIOSExtern.onEnterGame(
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
		}

		/// <summary>
		/// Mirrors onEnterGame and adds a create flag that is sent as text.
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
			
			// As in onEnterGame, base data is set first with the same values.
			setBaseData(serverId,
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

			// The 21st argument is the flag as text; for example, false becomes "False" through
			// bool.ToString.
			ZalteFenUnityIOSExtern.updateRoleInfo(serverId,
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
		}
		
		/// <summary>
		/// The native id is an int and is converted here to its decimal string; for example, 42
		/// becomes "42".
		/// </summary>
		public string channelId()
		{
			return ZalteFenUnityIOSExtern.getChannelId().ToString();
		}
		
		/// <summary>
		/// Fixed value 999, not read from native code.
		/// </summary>
		public int channelType()
		{
			return 999;
		}
		
		/// <summary>
		/// This method and the three version queries below return null on this platform, so callers
		/// must handle null.
		/// </summary>
		public string channelName()
		{
			return null;
		}
		
		public string versionCode()
		{
			return null;
		}
		
		public string versionName()
		{
			return null;
		}
		
		public string channelSdkVersionName()
		{
			return null;
		}
		
		public UserInfo getUserInfo()
		{
			string result = null;
			if(result == null || result.Length == 0)
			{
				return null;
			}
			SimpleJSON.JSONNode json = SimpleJSON.JSONNode.Parse(result);
			UserInfo userInfo = new UserInfo();
			userInfo.uid = json ["uid"].Value;
			userInfo.channelToken = json ["channelToken"].Value;
			userInfo.token = json ["token"].Value;
			userInfo.userName = json ["userName"].Value;
			userInfo.srverMessage = json ["srverMessage"].Value;
			return userInfo;
		}

		public string getCustomParams(string key)
		{
			return null;
		}

		/// <summary>
		/// Forwards to native code; deviceId below returns null instead.
		/// </summary>
		public string projectId()
		{
			return ZalteFenUnityIOSExtern.getProjectId();
		}

		public string deviceId()
		{
			return null;
		}
		
		/// <summary>
		/// Fixed answers on iOS: no channel exit dialog here, and landscape orientation below.
		/// </summary>
		public bool isChannelHasExitDialog()
		{
			return false;
		}
		
		public bool isLandScape()
		{
			return true;
		}


		public void showEntrance(string key, string action)
		{
			ZalteFenUnityIOSExtern.showEntrance(key,action);
		}

		/// <summary>
		/// Native code returns the flag as a string; bool.Parse accepts "true" or "false" in any
		/// letter case and throws on any other text or on null.
		/// </summary>
		public bool isShowEntrance(string key)
		{
			string result = ZalteFenUnityIOSExtern.isShowshowEntrance(key);

			return bool.Parse(result);
		}

		/// <summary>
		/// The red-dot and record queries return false here, and the open-url, bind-phone and
		/// record actions below have empty bodies.
		/// </summary>
		public bool isShowRedPot(string key)
		{
			return false;
		}

		public void openUrl(string url)
		{
		}

		public void showBindPhoneFloat()
		{
		}

		public void hideBindPhoneFloat()
		{
		}

		public void showRecord()
		{
		}

		public void hideRecord()
		{
		}

		public bool isRecordAvailable()
		{
			return false;
		}

		/// <summary>
		/// Fields are passed as they are, without the null-to-empty step the Android class applies,
		/// and shareType is sent as its decimal string; for example, 2 becomes "2".
		/// </summary>
		public void heroShare(ShareInfo shareInfo, bool hasUi, int shareType)
		{
			ZalteFenUnityIOSExtern.heroShare(shareInfo.title, shareInfo.text, shareInfo.imagePath, shareInfo.url, shareType+string.Empty);
		}

		/// <summary>
		/// Reads the app id from native code, whereas the Android class reuses the channel id.
		/// </summary>
		public string getAppId()
		{
			return ZalteFenUnityIOSExtern.getAppId();
		}

		/// <summary>
		/// Constant 0 for iOS, against 1 for Android.
		/// </summary>
		public int getSDKType()
		{
			return 0;
		}

		/// <summary>
		/// Private pass-through to the native setBaseData with the same parameter order;
		/// onEnterGame and updateRoleInfo are its callers in this class.
		/// </summary>
		void setBaseData(string serverId,
		                  string serverName,
		                  string roleName,
		                  string roleId,
		                  string roleBalance,
		                  string vipLevel,
		                  string roleLevel,
		                  string partyName,
		                  string roleCreateTime,
		                  string balanceLevelOne,
		                  string balanceLevelTwo,
		                  string sumPay,
		                  string partyId,
		                  string roleGender,
		                  string rolePower,
		                  string partyRoleId,
						  string partyRoleName,
						  string professionId,
						  string profession,
						  string friendList)
		{
			ZalteFenUnityIOSExtern.setBaseData(serverId,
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
			                                 rolePower,
			                                 partyRoleId,
											 partyRoleName,
											 professionId,
											 profession,
											 friendList);
		}

		/// <summary>
		/// Forwards both rates unchanged; no activity argument is needed on iOS.
		/// </summary>
		public void setFloatBtnFrame(float widthRate, float heighRate)
		{
			ZalteFenUnityIOSExtern.setFloatBtnFrame(widthRate, heighRate);
		}
		
		
		/// <summary>
		/// The three event loggers forward one to one to their native functions.
		/// </summary>
		public void logCompletedLogEvent(){
			ZalteFenUnityIOSExtern.logCompletedLogEvent();
		}
		
		public void logCompletedRegistrationEvent(){
			ZalteFenUnityIOSExtern.logCompletedRegistrationEvent();
		}
		
		public void logCompletedTutorialEvent(){
			ZalteFenUnityIOSExtern.logCompletedTutorialEvent();
		}
		/// <summary>
		/// Empty body on iOS, so no permission check is made here.
		/// </summary>
		public void checkAudioPermission(){
			
		}
	}
}
