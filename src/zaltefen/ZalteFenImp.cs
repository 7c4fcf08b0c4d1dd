/*
 * ZalteFenImp is the one place that reaches the platform support object; the ZalteFen facade
 * forwards every call here. On the first getInstance call it creates the shared instance and
 * fetches an IZalteFenUnitySupport from ZalteFenUnityAndroidSupport. Each method first checks
 * whether that support object is null. If it is, a void method does nothing and a getter returns a
 * fixed default: empty string, false, 0, "999", 999 or null, depending on the method. Otherwise
 * the call and its arguments go straight to the support object, and its result comes back
 * unchanged.
 */
using UnityEngine;

namespace zaltefen
{
public class ZalteFenImp
{
	/// <summary>
	/// The field is public and static, but getInstance only builds a new instance, and fetches the
	/// support, while this field is null.
	/// </summary>
	public static ZalteFenImp _instance;
	
	/// <summary>
	/// This field is static, so every ZalteFenImp instance reads the same support object. It is
	/// assigned only inside getInstance.
	/// </summary>
	private static IZalteFenUnitySupport _support;
	
	/// <summary>
	/// The constructor does not touch _support. An instance made with new before any getInstance
	/// call therefore sees a null support and returns defaults from every method.
	/// </summary>
	public ZalteFenImp() {
		
	}
	
	/// <summary>
	/// Later calls return the cached instance and do not ask ZalteFenUnityAndroidSupport again. If
	/// that first lookup gave null, every method keeps returning its default unless _instance is
	/// set back to null.
	/// </summary>
	public static ZalteFenImp getInstance() {
		if(_instance == null) {
			_instance = new ZalteFenImp();
			_support = ZalteFenUnityAndroidSupport.getInstance();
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
		if(_support == null) {
			return;
		}
        _support.setListener(listener);
    }
    
    /**
     * 初始化游戏，包括初始化插件和SDK
     * 此方法不用于接入方直接调用，接入方须在Application中调用ZalteFen.getInstance().init
     */
    public void init(string productId, string productKey)
    {
		if(_support == null) {
			return;
		}
        _support.init(productId, productKey);
    }
    
    /**
     * 退出游戏
     * 如果渠道有提供退出接口，将触发渠道的退出逻辑
     * 游戏需要在退出接口调用此方法，进行退出通知，退出时会触发OnExitListener的回调方法
     */
    public void exit()
    {
		if(_support == null) {
			return;
		}
        _support.exit();
    }
    
    /**
     * 登录
     */
    public void login()
    {
		if(_support == null) {
			return;
		}
        _support.login();
    }
    
    /**
     * 注销
     * 仅用于渠道打点计数，所有角色操作将调用此接口
     */
    public void logout()
    {
		if(_support == null) {
			return;
		}
        _support.logout();
    }
    
    /**
     * 支付
     *
     * @param orderInfo       订单信息
     * @param gameRoleInfo    角色信息
     */
    public void pay(ZalteFenOrderInfo orderInfo, ZalteFenGameRoleInfo gameRoleInfo)
    {
		if(_support == null) {
			return;
		}
        _support.pay(orderInfo, gameRoleInfo);
    }
    
    /**
     * 获取用户ID，接入方可以拿来做为上报统计时的身份ID，与原有统计机制一致
     */
    public string userId()
    {
		// This is not forwarded by ZalteFen, so only code that uses ZalteFenImp directly can reach
		// it.
		if(_support == null) {
			return string.Empty;
		}
        return _support.getUserId();
    }
    
    /**
     * 创建角色
     */
    public void createRole(ZalteFenGameRoleInfo gameRoleInfo)
    {
        // createRole and updateRole both reach the support through updateRoleInfoWith. True here
        // marks a role creation; updateRole passes false.
        updateRoleInfoWith(gameRoleInfo, true);
    }
    
    public void enterGame(ZalteFenGameRoleInfo gameRoleInfo)
    {
		if(_support == null) {
			return;
		}
        // Unlike createRole and updateRole, entering the game goes to onEnterGame directly and
        // does not pass through updateRoleInfoWith.
        _support.onEnterGame(gameRoleInfo);
    }
    
    public void updateRole(ZalteFenGameRoleInfo gameRoleInfo)
    {
		if(_support == null) {
			return;
		}
        updateRoleInfoWith(gameRoleInfo, false);
    }
    
    /**
     * 获取渠道ID
     * 渠道构建时在desktop渠道维护界面进行获取
     */
    public string channelId()
    {
		if(_support == null) {
			// Without support the channel id falls back to the string "999"; getAppId uses the
			// same string.
			return "999";
		}
        return _support.channelId();
    }
    
    /**
     * 获取渠道类型
     * 渠道构建时在desktop渠道维护界面进行获取
     */
    public int channelType()
    {
		if(_support == null) {
			// channelType falls back to 0, while getSDKType falls back to 999.
			return 0;
		}
        return _support.channelType();
    }
    
    /**
     * 获取渠道名
     * 渠道构建时在desktop渠道维护界面进行获取
     */
    public string channelName()
    {
		if(_support == null) {
			return string.Empty;
		}
        return _support.channelName();
    }
    
    /**
     * 获取渠道版本 code
     * 渠道构建时在desktop渠道维护界面进行获取
     */
    public string versionCode()
    {
		if(_support == null) {
			return string.Empty;
		}
        return _support.versionCode();
    }
    
    /**
     * 获取渠道版本 name
     * 渠道构建时在desktop渠道维护界面进行获取
     */
    public string versionName()
    {
		if(_support == null) {
			return string.Empty;
		}
        return _support.versionName();
    }
    
    /**
     * 获取渠道SDK版本
     * 渠道构建时在desktop渠道维护界面进行获取
     */
    public string channelSdkVersionName()
    {
		if(_support == null) {
			return string.Empty;
		}
        return _support.channelSdkVersionName();
    }
    
    /**
     * 获取登录模块传入的用户信息
     * 在登录成功之后调用
     */
    public UserInfo getUserInfo()
    {
		if(_support == null) {
			// getUserInfo returns null without support, where the string getters return
			// string.Empty, so callers must check the result for null.
			return null;
		}
        return _support.getUserInfo();
    }
    
    /**
     * 获取SDK内置的自定义参数
     * 在setListener之后调用
     */
    public string getCustomParams(string key)
    {
		if(_support == null) {
			return string.Empty;
		}
        return _support.getCustomParams(key);
    }
    
    /**
     * 获取项目ID
     * 控制台在游戏网关中获取
     */
    public string projectId()
    {
		if(_support == null) {
			return string.Empty;
		}
        return _support.projectId();
    }
    
    /**
     * 获取设备ID，随机生成
     */
    public string deviceId()
    {
		if(_support == null) {
			return string.Empty;
		}
        return _support.deviceId();
    }
    
    public bool isChannelHasExitDialog()
    {
		if(_support == null) {
			return false;
		}
        return _support.isChannelHasExitDialog();
    }
    
    public bool isLandScape()
    {
		if(_support == null) {
			return false;
		}
        return _support.isLandScape();
    }
    
    /// <summary>
    /// updateRoleInfoWith has its own null check. That way createRole, which has no check of its
    /// own, still does nothing when the support is absent.
    /// </summary>
    public void updateRoleInfoWith(ZalteFenGameRoleInfo gameRoleInfo, bool isCreateRole)
    {
		if(_support == null) {
			return;
		}
        _support.updateRoleInfo(gameRoleInfo, isCreateRole);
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
		if(_support == null) {
			return;
		}
        _support.showEntrance(key, action);
    }
    
    public bool isShowEntrance(string key)
    {
		if(_support == null) {
			return false;
		}
        return _support.isShowEntrance(key);
    }

    public bool isShowRedPot(string key)
    {
		if(_support == null) {
			return false;
		}
        return _support.isShowRedPot(key);
    }
    
    /**
     * 打开链接
     * @param url 链接
     */
    public void openUrl(string url)
    {
		if(_support == null) {
			return;
		}
        _support.openUrl(url);
    }
    
    /**
     * 显示快速绑定手机悬浮框
     */
    public void showBindPhoneFloat()
    {
		if(_support == null) {
			return;
		}
        _support.showBindPhoneFloat();
    }
    
    public void hideBindPhoneFloat()
    {
		if(_support == null) {
			return;
		}
        _support.hideBindPhoneFloat();
    }
    
    /**
     * 显示录屏悬浮框
     */
    public void showRecord()
    {
		if(_support == null) {
			return;
		}
        _support.showRecord();
    }
    
    public void hideRecord()
    {
		if(_support == null) {
			return;
		}
        _support.hideRecord();
    }
    
    /**
     * 判断录屏是否可用（仅android5.0及以上适用）
     */
    public bool isRecordAvailable()
    {
		if(_support == null) {
			return false;
		}
        return _support.isRecordAvailable();
    }
    
    /**
     * 分享接口
     */
    public void heroShare(ShareInfo shareInfo, bool hasUi, int shareType)
    {
		if(_support == null) {
			return;
		}
        _support.heroShare(shareInfo, hasUi, shareType);
    }
    
    public string getAppId()
    {
		if(_support == null) {
			return "999";
		}
        return _support.getAppId();
    }
    
    public int getSDKType()
    {
		if(_support == null) {
			// This fallback is the int 999, which differs from the "999" string defaults in
			// channelId and getAppId.
			return 999;
		}
	    return _support.getSDKType();
    }
    
    public void setFloatBtnFrame(float widthRate, float heighRate)
    {
		if(_support == null) {
			return;
		}
        _support.setFloatBtnFrame(widthRate, heighRate);
    }
    
    public void checkAudioPermission()
    {
		if(_support == null) {
			return;
		}
        _support.checkAudioPermission();
    }
    public void logCompletedLogEvent()
    {
		if(_support == null) {
			return;
		}
        _support.logCompletedLogEvent();
    }
    public void logCompletedRegistrationEvent()
    {
		if(_support == null) {
			return;
		}
        _support.logCompletedRegistrationEvent();
    }
    public void logCompletedTutorialEvent()
    {
		if(_support == null) {
			return;
		}
        _support.logCompletedTutorialEvent();
    }
}

}
