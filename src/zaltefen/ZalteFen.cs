using UnityEngine;

namespace zaltefen
{
	/// <summary>
	/// This is the facade for game code. Every call goes to ZalteFenImp.getInstance(), so the
	/// defaults used when native support is absent come from there.
	/// </summary>
	public class ZalteFen
	{
		private static ZalteFen _instance;
		
		/// <summary>
		/// The constructor is public, so extra instances can exist. They behave the same as the
		/// shared one, because every method only forwards to ZalteFenImp.
		/// </summary>
		public ZalteFen() {
			
		}
		
		/// <summary>
		/// The instance is created lazily on first use. It holds no state, so the real setup
		/// happens in ZalteFenImp.getInstance.
		/// </summary>
		public static ZalteFen getInstance() {
			if(_instance == null) {
				_instance = new ZalteFen();
			}
			return _instance;
		}
		
		/**
	     * 设置回调接口
	     * 
	     * @param listener 回调接口类
	     */
	    public void setListener(ZalteFenListener listener)
	    {
	        ZalteFenImp.getInstance().setListener(listener);
	    }
	    
		/**
         * 初始化游戏，包括加载插件，初始化SDK等
         * 接入方必须在 application 中调用
         *
         * @param productId       productId
         * @param productKey      productKey
         */
		public void init(string productId, string productKey) {
			ZalteFenImp.getInstance().init(productId, productKey);
		}
		
		/**
	     * 退出游戏
	     * 如果渠道有提供退出接口，将触发渠道的退出逻辑
	     * 游戏需要在退出接口调用此方法，进行退出通知，退出时会触发OnExitListener的回调方法
	     */
	    public void exit()
	    {
	        ZalteFenImp.getInstance().exit();
	    }
	    
	    /**
	     * 登录
	     */
	    public void login()
	    {
	        ZalteFenImp.getInstance().login();
	    }
	    
	    /**
	     * 注销
	     * 仅用于渠道打点计数，所有角色操作将调用此接口
	     */
	    public void logout()
	    {
	        ZalteFenImp.getInstance().logout();
	    }
	    
	    /**
         * 支付
         *
         * @param orderInfo       订单信息
         * @param gameRoleInfo    角色信息
         */
	    public void pay(ZalteFenOrderInfo orderInfo, ZalteFenGameRoleInfo gameRoleInfo)
	    {
	        // Arguments are forwarded unchecked, so nulls reach the native layer as they are. This
	        // method reports no outcome.
	        ZalteFenImp.getInstance().pay(orderInfo, gameRoleInfo);
	    }
	    
	    /**
	     * 创建角色
	     * 请在创建角色完成后将角色信息传入
	     *
	     * @param gameRoleInfo 角色信息
	     */
	    public void createRole(ZalteFenGameRoleInfo gameRoleInfo)
	    {
	        // This shares the native updateRoleInfo call with updateRole; only the create flag
	        // differs.
	        ZalteFenImp.getInstance().createRole(gameRoleInfo);
	    }
	    
	    /**
	     * 进入游戏
	     * 请在选定角色开始游戏时将角色信息传入
	     *
	     * @param gameRoleInfo 角色信息
	     */
	    public void enterGame(ZalteFenGameRoleInfo gameRoleInfo)
	    {
	        // Unlike createRole and updateRole, this uses its own native call, onEnterGame.
	        ZalteFenImp.getInstance().enterGame(gameRoleInfo);
	    }
	    
	    /**
	     * 更新游戏
	     * 游戏完成升级等操作后将角色信息传入
	     *
	     * @param gameRoleInfo 角色信息
	     */
	    public void updateRole(ZalteFenGameRoleInfo gameRoleInfo)
	    {
	        ZalteFenImp.getInstance().updateRole(gameRoleInfo);
	    }
	    
	    /**
	     * 获取渠道ID
	     * 渠道构建时在desktop渠道维护界面进行获取
	     */
	    public string channelId()
	    {
	        // Without native support this returns "999" rather than an empty string.
	        return ZalteFenImp.getInstance().channelId();
	    }
	    
	    /**
	     * 获取渠道类型
	     * 渠道构建时在desktop渠道维护界面进行获取
	     */
	    public int channelType()
	    {
	        // Without native support this returns 0.
	        return ZalteFenImp.getInstance().channelType();
	    }
	    
	    /**
	     * 获取渠道名
	     * 渠道构建时在desktop渠道维护界面进行获取
	     */
	    public string channelName()
	    {
	        return ZalteFenImp.getInstance().channelName();
	    }
	    
	    /**
	     * 获取渠道版本 code
	     * 渠道构建时在desktop渠道维护界面进行获取
	     */
	    public string versionCode()
	    {
	        return ZalteFenImp.getInstance().versionCode();
	    }
	    
	    /**
	     * 获取渠道版本 name
	     * 渠道构建时在desktop渠道维护界面进行获取
	     */
	    public string versionName()
	    {
	        return ZalteFenImp.getInstance().versionName();
	    }
	    
	    /**
	     * 获取渠道SDK版本
	     * 渠道构建时在desktop渠道维护界面进行获取
	     */
	    public string channelSdkVersionName()
	    {
	        return ZalteFenImp.getInstance().channelSdkVersionName();
	    }
	    
	    /**
	     * 获取登录模块传入的用户信息
	     * 在登录成功之后调用
	     */
	    public UserInfo getUserInfo()
	    {
	        // This may return null when native support is absent; check before use.
	        return ZalteFenImp.getInstance().getUserInfo();
	    }
	    
	    /**
	     * 获取SDK内置的自定义参数
	     * 在setListener之后调用
	     */
	    public string getCustomParams(string key)
	    {
	        return ZalteFenImp.getInstance().getCustomParams(key);
	    }
	    
	    /**
	     * 获取项目ID
	     * 控制台在游戏网关中获取
	     */
	    public string projectId()
	    {
	        return ZalteFenImp.getInstance().projectId();
	    }
	    
	    /**
	     * 获取设备ID，随机生成
	     */
	    public string deviceId()
	    {
	        return ZalteFenImp.getInstance().deviceId();
	    }
	    
	    public bool isChannelHasExitDialog()
	    {
	        return ZalteFenImp.getInstance().isChannelHasExitDialog();
	    }
	    
	    public bool isLandScape()
	    {
	        return ZalteFenImp.getInstance().isLandScape();
	    }
	    
	    /**
         *
         * @param key    固定类型值见下方说明
         * @param action 对应的跳转链接
         *               key = userCenter
         *               key = bbs
         *               key = announcement
         */
	    public void showEntrance(string key, string action)
	    {
	        ZalteFenImp.getInstance().showEntrance(key, action);
	    }

		/// <summary>
		/// This returns false without native support, so entrances gated on it stay hidden.
		/// </summary>
		public bool isShowEntrance(string key)
		{
			 return ZalteFenImp.getInstance().isShowEntrance(key);
		}

		/// <summary>
		/// This returns false without native support.
		/// </summary>
		public bool isShowRedPot(string key)
         {
             return ZalteFenImp.getInstance().isShowRedPot(key);
         }
	    
	    /**
	     * 打开链接
	     * @param url 链接
	     */
	    public void openUrl(string url)
	    {
	        ZalteFenImp.getInstance().openUrl(url);
	    }
	    
	    /**
         * 显示快速绑定手机悬浮框
         */
	    public void showBindPhoneFloat()
	    {
	        ZalteFenImp.getInstance().showBindPhoneFloat();
	    }
	    
	    public void hideBindPhoneFloat()
	    {
	        ZalteFenImp.getInstance().hideBindPhoneFloat();
	    }
	    
	    /**
         * 显示录屏悬浮框
         */
	    public void showRecord()
	    {
	        ZalteFenImp.getInstance().showRecord();
	    }
	    
	    public void hideRecord()
	    {
	        ZalteFenImp.getInstance().hideRecord();
	    }
	    
	    /**
         * 判断录屏是否可用（仅android5.0及以上适用）
         */
	    public bool isRecordAvailable()
	    {
	        // This returns false without native support, as well as where the existing note
	        // applies.
	        return ZalteFenImp.getInstance().isRecordAvailable();
	    }
	    
	    /**
	     * 分享接口
	     */
	    public void heroShare(ShareInfo shareInfo, bool hasUi, int shareType)
	    {
	        ZalteFenImp.getInstance().heroShare(shareInfo, hasUi, shareType);
	    }
	    
	    /// <summary>
	    /// Without native support this returns "999".
	    /// </summary>
	    public string getAppId()
	    {
	        return ZalteFenImp.getInstance().getAppId();
	    }
	    /// <summary>
	    /// Without native support this returns 999.
	    /// </summary>
	    public int getSDKType()
	    {
		    return ZalteFenImp.getInstance().getSDKType();
	    }
        /// <summary>
        /// Both values pass through unchanged; no range is checked here.
        /// </summary>
        public void setFloatBtnFrame(float widthRate, float heighRate)
        {
            ZalteFenImp.getInstance().setFloatBtnFrame(widthRate, heighRate);
        }
        public void checkAudioPermission()
        {
            ZalteFenImp.getInstance().checkAudioPermission();
        }
        /// <summary>
        /// Analytics events return nothing and are silently dropped without native support.
        /// </summary>
        public void logCompletedLogEvent()
        {
            ZalteFenImp.getInstance().logCompletedLogEvent();
        }
        public void logCompletedRegistrationEvent()
        {
            ZalteFenImp.getInstance().logCompletedRegistrationEvent();
        }
        public void logCompletedTutorialEvent()
        {
            ZalteFenImp.getInstance().logCompletedTutorialEvent();
        }
	}
}
