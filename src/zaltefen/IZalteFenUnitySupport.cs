using UnityEngine;

namespace zaltefen
{
	/**
	 * 调用Heros各种插件的统一接口类。
	 */
	public interface IZalteFenUnitySupport
	{
		/// <summary>
		/// Login, logout, pay, share and the other actions return void, so the listener is the only
		/// route by which their results can come back.
		/// </summary>
		void setListener(ZalteFenListener listener);

		/** SDK初始化接口。
		 * 注意_productKey要保密。
		 */
		void init(string productId, string productKey);

		/** SDK退出接口。 */
		void exit();
		
		/** 玩家登录接口。 */
		void login();

		/** 玩家登出接口。*/
		void logout();

		/** 支付接口。
		 */
		void pay(ZalteFenOrderInfo orderInfo, ZalteFenGameRoleInfo gameRoleInfo);

		/**已经登录用户的userId*/
		string getUserId();

		/**进入游戏统计*/
		void onEnterGame(ZalteFenGameRoleInfo gameRoleInfo);

		/**上报用户角色日志*/
		void updateRoleInfo (ZalteFenGameRoleInfo gameRoleInfo, bool isCreate);

		/**渠道id*/
		string channelId();

		/**渠道类型*/
		int channelType();

		/**渠道名称*/
		string channelName();
		
		/**应用的versionCode*/
		string versionCode();

		/**应用的versionName*/
		string versionName();

		/**渠道SDK版本名称*/
		string channelSdkVersionName();

        /**用户信息*/
        UserInfo getUserInfo();

		/**获取自定义参数ang.properties中的参数*/
		string getCustomParams (string key);

	    /**项目id*/
	    string projectId();

		/**设备id*/
		string deviceId ();

		/**
		 * 渠道是否有退出界面
		 * 如果没有的话返回true
		 * 否则设备API >= 19 且模拟器禁用时看有没有退出界面
		 */
		bool isChannelHasExitDialog();

		/**横屏则true*/
		bool isLandScape ();

		/** 展示入口 */
		void showEntrance (string key, string action);
		
		/** 是否展示入口 */
		bool isShowEntrance (string key);

		/** 是否展示红点 */
		bool isShowRedPot (string key);

		/** 浏览器打开 */
		void openUrl (string url);

		/** 展示绑定手机悬浮 */
		void showBindPhoneFloat();

		/** 隐藏绑定手机悬浮 */
		void hideBindPhoneFloat();

		/** 展示录像 */
		void showRecord ();

		/** 隐藏录像 */
		void hideRecord ();

		/** 录像是否可用 */
		bool isRecordAvailable ();

		/** 游戏分享 */
		void heroShare(ShareInfo shareInfo, bool hasUi, int shareType);

		/** 设置FloatBtn位置 */
		void setFloatBtnFrame (float widthRate, float heighRate);

	    /** 获取App的应用ID */
	    string getAppId();

	    /**获取Sdk的类型，判断是哪个渠道的Sdk*/
	    int getSDKType();
		
		/// <summary>
		/// These calls take no arguments, so any event details must come from state the SDK already
		/// holds.
		/// </summary>
		void logCompletedLogEvent();
		void logCompletedRegistrationEvent();
		void logCompletedTutorialEvent();

		/** iOS授权语音输入 */
		void checkAudioPermission ();
	}
}
