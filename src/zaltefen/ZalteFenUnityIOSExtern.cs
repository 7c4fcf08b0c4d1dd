/*
 * Declares the native iOS functions that the iOS support class calls. Each extern marked
 * DllImport("__Internal") binds to a symbol linked into the app binary itself rather than a
 * separate library, so its name and parameter list must match the native function exactly. Values
 * the support class holds as bool or int, such as the create flag and the share type, are declared
 * here as strings and sent as text. The support class calls setBaseData before onEnterGame and
 * before updateRoleInfo, passing the same role values each time.
 */
using System.Runtime.InteropServices;

namespace zaltefen
{
	/**
	* ios平台的外部方法
	*/
	public class ZalteFenUnityIOSExtern
	{	
		//设置调用unity3d的方法，unity3d的方法接收数据的路径
		[DllImport("__Internal")]
		public static extern void setUnityGameObjectName(string gameObjectName);
		
		//退出方法，只需要调用对应平台sdk的退出方法， 所有游戏必须带上退出功能
		[DllImport("__Internal")]
		public static extern void requestExit();
		
		//登录方法，统一返回登录回调结果
		[DllImport("__Internal")]
		public static extern void requestLogin();
		
		//注销方法，统一返回注销回调结果
		[DllImport("__Internal")]
		public static extern void requestLogout();
		
		//支付方法，调用支付方法后，无论支付成功或者支付失败或者取消支付，都统一返回支付回调结果
		/**
		 * goodsId 接入平台对应的商品id，计费点，区分不同的商品
		 * cpOrderId 接入平台产生的订单id
		 * roleId 角色id
		 * serverId 服务器id
		 * roleName 角色名字
		 * serverName 服务器名字
		 */
		[DllImport("__Internal")]
		public static extern void requestPay(string goodsId, string extrasParams, string cpOrderId, string roleId, string serverId, string roleName, string serverName);
		
		//获取用户id
		[DllImport("__Internal")]
		public static extern string getUserId();

		//进入游戏
		[DllImport("__Internal")]
		public static extern void onEnterGame(string serverId,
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
											string friendList);

		//更新角色信息
		[DllImport("__Internal")]
		public static extern void updateRoleInfo(string serverId,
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
											  string friendList,
											  string isCreate);
		
		//渠道的合作id
		[DllImport("__Internal")]
		public static extern int getChannelId();
		
		//渠道包id
		[DllImport("__Internal")]
		public static extern string getProjectId();
		
		//游戏渠道的合作id
		[DllImport("__Internal")]
		public static extern string getAppId();
		
		/// <summary>
		/// Declared without a comment; ZalteFenUnityIOSSupport calls it before onEnterGame and
		/// updateRoleInfo.
		/// </summary>
		[DllImport("__Internal")]
		public static extern void setBaseData(string serverId,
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
											 string friendList);

		//是否显示入口
		[DllImport("__Internal")]
		public static extern string isShowshowEntrance(string key);

		//显示入口
		[DllImport("__Internal")]
		public static extern void showEntrance(string key,string action);

		/// <summary>
		/// shareType is a string here; the support class turns an int such as 3 into "3" before
		/// calling, and no UI flag is part of this signature.
		/// </summary>
		[DllImport("__Internal")]
		public static extern void heroShare(string title, string text, string imagePath, string url, string shareType);

		/// <summary>
		/// Takes the two rates as floats, unchanged from the caller; unlike the Android path, no
		/// activity argument is passed.
		/// </summary>
		[DllImport("__Internal")]
		public static extern void setFloatBtnFrame(float widthRate, float heighRate);

		/// <summary>
		/// Event logging call with no arguments and no return value; its name must match the native
		/// symbol exactly.
		/// </summary>
		[DllImport("__Internal")]
		public static extern void logCompletedLogEvent();
		
		/// <summary>
		/// Registration event, in the same no-argument form as the call above.
		/// </summary>
		[DllImport("__Internal")]
		public static extern void logCompletedRegistrationEvent();
		
		/// <summary>
		/// Tutorial event, the last of the three event calls that the support class forwards one to
		/// one.
		/// </summary>
		[DllImport("__Internal")]
		public static extern void logCompletedTutorialEvent();
	}
}
