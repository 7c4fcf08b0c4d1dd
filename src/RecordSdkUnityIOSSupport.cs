using UnityEngine;

/// <summary>
/// IOS端 具体执行类
/// </summary>
public class RecordSdkUnityIOSSupport : IRecordSdkUnitySupport
{
    public static RecordSdkUnityIOSSupport instance;

    #region 构造函数初始化

    /// <summary>
    /// Holds no state; every method calls a static extern directly.
    /// </summary>
    public RecordSdkUnityIOSSupport()
    {
    }

    #endregion 构造函数初始化

    #region 公共方法

    /// <summary>
    /// 获得单例
    /// </summary>
    /// <returns></returns>
    public static RecordSdkUnityIOSSupport getInstance()
    {
        // Lazy singleton without locking, like the Android support.
        if (instance == null)
        {
            instance = new RecordSdkUnityIOSSupport();
        }
        return instance;
    }

    /// <summary>
    /// 进入游戏调用
    /// </summary>
    /// <param name="serverId">服务器id</param>
    /// <param name="roleId">角色id</param>
    /// <param name="userId">用户id</param>
    /// <param name="appChannelId">唯一id 海外 渠道</param>
    /// <param name="roleKey">加密key</param>
    /// <param name="channelName">渠道名称</param>
    /// <param name="channelId">渠道id</param>
    public void openGame(string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        // Each method forwards its arguments, in the same order, to the matching extern; calling
        // these off iOS fails because the symbols exist only in the iOS build.
        RecordSdkUnityIOSExtern.openGame(serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    /// 初始化数据 调用接口
    /// </summary>
    /// <param name="channelName">渠道名称</param>
    /// <param name="channelId">渠道id</param>
    /// <param name="appChannelId">唯一id 海外 渠道</param>
    public void init(string channelName, string channelId, string appChannelId)
    {
        // channelName, channelId and appChannelId are accepted to satisfy the interface but are
        // not sent.
        RecordSdkUnityIOSExtern.initConfig();
    }

    /// <summary>
    /// 下载相关
    /// </summary>
    /// <param name="update_id">唯一标识码id</param>
    /// <param name="update_state">下载进度  1 正在下载  0 下载成功 -1 下载失败</param>
    /// <param name="duration_time">下载耗时 单位 毫秒</param>
    /// <param name="server_id">服务器id</param>
    /// <param name="role_id">角色id</param>
    /// <param name="user_id">用户id</param>
    /// <param name="app_channel_id">唯一id 海外 渠道</param>
    /// <param name="role_key">加密key</param>
    /// <param name="channel_name">渠道名称</param>
    /// <param name="channel_id">渠道id</param>
    public void updateGame(string update_id, string update_state, string duration_time, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        // update_state uses 1 for downloading, 0 for success and -1 for failure, sent as strings.
        RecordSdkUnityIOSExtern.updateGame(update_id, update_state, duration_time, serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    /// 登录SDK相关 （获取用户信息）
    /// </summary>
    /// <param name="login_state">1 获取成功 0 获取失败</param>
    /// <param name="server_id">服务器id</param>
    /// <param name="role_id">角色id</param>
    /// <param name="user_id">用户id</param>
    /// <param name="app_channel_id">唯一id 海外 渠道</param>
    /// <param name="role_key">加密key</param>
    /// <param name="channel_name">渠道名称</param>
    /// <param name="channel_id">渠道id</param>
    public void sdkLogin(string login_state, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        RecordSdkUnityIOSExtern.sdkLogin(login_state, serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    /// 上传服务器相关
    /// </summary>
    /// <param name="sl_server_id">进服务器的分配id</param>
    /// <param name="service_state">1 连接成功 0 连接失败</param>
    /// <param name="server_id">服务器id</param>
    /// <param name="role_id">角色id</param>
    /// <param name="user_id">用户id</param>
    /// <param name="app_channel_id">唯一id 海外 渠道</param>
    /// <param name="role_key">加密key</param>
    /// <param name="channel_name">渠道名称</param>
    /// <param name="channel_id">渠道id</param>
    public void serviceState(string sl_server_id, string service_state, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        RecordSdkUnityIOSExtern.serviceState(sl_server_id, service_state, serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    /// 排队
    /// </summary>
    /// <param name="sl_server_id">进服务器的分配id</param>
    /// <param name="waiting_state">-1 排队取消 1连接中 0已经连接成功</param>
    /// <param name="server_id">服务器id</param>
    /// <param name="role_id">角色id</param>
    /// <param name="user_id">用户id</param>
    /// <param name="app_channel_id">唯一id 海外 渠道</param>
    /// <param name="role_key">加密key</param>
    /// <param name="channel_name">渠道名称</param>
    /// <param name="channel_id">渠道id</param>
    public void waitState(string sl_server_id, string waiting_state, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        // waiting_state uses -1 for cancelled, 1 for connecting and 0 for connected.
        RecordSdkUnityIOSExtern.waitState(sl_server_id, waiting_state, serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    /// 创建角色 上传
    /// </summary>
    /// <param name="creat_role_state">1 创建成功 0 失败</param>
    /// <param name="creat_fail_reason">角色创建失败原因</param>
    /// <param name="server_id">服务器id</param>
    /// <param name="role_id">角色id</param>
    /// <param name="user_id">用户id</param>
    /// <param name="app_channel_id">唯一id 海外 渠道</param>
    /// <param name="role_key">加密key</param>
    /// <param name="channel_name">渠道名称</param>
    /// <param name="channel_id">渠道id</param>
    public void creatRole(string creat_role_state, string creat_fail_reason, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        RecordSdkUnityIOSExtern.creatRole(creat_role_state, creat_fail_reason, serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    /// 角色登录接口
    /// </summary>
    /// <param name="role_login_state">1 登录成功 0 登录失败</param>
    /// <param name="role_login_reason">角色登录失败原因</param>
    /// <param name="server_id">服务器id</param>
    /// <param name="role_id">角色id</param>
    /// <param name="user_id">用户id</param>
    /// <param name="app_channel_id">唯一id 海外 渠道</param>
    /// <param name="role_key">加密key</param>
    /// <param name="channel_name">渠道名称</param>
    /// <param name="channel_id">渠道id</param>
    public void roleLogin(string role_login_state, string role_login_reason, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        RecordSdkUnityIOSExtern.roleLogin(role_login_state, role_login_reason, serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    /// 角色更新数据接口
    /// </summary>
    /// <param name="role_name">角色名称</param>
    /// <param name="role_level">角色等级</param>
    /// <param name="vip_level">vip等级</param>
    /// <param name="phy_balance">体力值</param>
    /// <param name="currency_info">货币信息</param>
    /// <param name="server_id">服务器id</param>
    /// <param name="role_id">角色id</param>
    /// <param name="user_id">用户id</param>
    /// <param name="app_channel_id">唯一id 海外 渠道</param>
    /// <param name="role_key">加密key</param>
    /// <param name="channel_name">渠道名称</param>
    /// <param name="channel_id">渠道id</param>
    public void updateUserInfo(string role_name, string role_level, string vip_level, string phy_balance, string currency_info, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        // Twelve arguments; the extern declaration has to keep the same order.
        RecordSdkUnityIOSExtern.updateUserInfo(role_name, role_level, vip_level, phy_balance, currency_info, serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    /// 进入游戏上传数据拉开始页面到进入游戏总耗时
    /// </summary>
    /// <param name="total_time">单位 秒</param>
    /// <param name="server_id">服务器id</param>
    /// <param name="role_id">角色id</param>
    /// <param name="user_id">用户id</param>
    /// <param name="app_channel_id">唯一id 海外 渠道</param>
    /// <param name="role_key">加密key</param>
    /// <param name="channel_name">渠道名称</param>
    /// <param name="channel_id">渠道id</param>
    public void intoGame(string total_time, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        // total_time is in seconds, as on the other platforms.
        RecordSdkUnityIOSExtern.intoGame(total_time, serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    /// 签到、活动等点击领取积分的按钮统计
    /// </summary>
    /// <param name="taskid">此任务系在后台预先定义好的</param>
    /// <param name="get_award_state">1 领取 0 不领取</param>
    /// <param name="server_id">服务器id</param>
    /// <param name="role_id">角色id</param>
    /// <param name="user_id">用户id</param>
    /// <param name="app_channel_id">唯一id 海外 渠道</param>
    /// <param name="role_key">加密key</param>
    /// <param name="channel_name">渠道名称</param>
    /// <param name="channel_id">渠道id</param>
    public void awardButtonClick(string taskid, string get_award_state, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        RecordSdkUnityIOSExtern.awardButtonClick(taskid, get_award_state, serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    /// 创建订单
    /// </summary>
    /// <param name="product_id">产品id</param>
    /// <param name="product_type">产品类型</param>
    /// <param name="order_create_time">订单生成时间</param>
    /// <param name="game_order_id">游戏服务器产生订单Id</param>
    /// <param name="server_id">服务器id</param>
    /// <param name="role_id">角色id</param>
    /// <param name="user_id">用户id</param>
    /// <param name="app_channel_id">唯一id 海外 渠道</param>
    /// <param name="role_key">加密key</param>
    /// <param name="channel_name">渠道名称</param>
    /// <param name="channel_id">渠道id</param>
    public void createOrder(string product_id, string product_type, string order_create_time, string game_order_id, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        RecordSdkUnityIOSExtern.createOrder(product_id, product_type, order_create_time, game_order_id, serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    ///  新手引导  打点ID上传接口调用
    /// </summary>
    /// <param name="guide_id">节点ID，用于代表一个引导节点</param>
    /// <param name="guide_num">节点在新手引导中的顺序，从1开始逐一递增</param>
    /// <param name="server_id">服务器id</param>
    /// <param name="role_id">角色id</param>
    /// <param name="user_id">用户id</param>
    /// <param name="app_channel_id">唯一id 海外 渠道</param>
    /// <param name="role_key">加密key</param>
    /// <param name="channel_name">渠道名称</param>
    /// <param name="channel_id">渠道id</param>
    public void userGuide(string guide_id, string guide_num, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId)
    {
        RecordSdkUnityIOSExtern.userGuide(guide_id, guide_num, serverId, roleId, userId, appChannelId, roleKey, channelName, channelId);
    }

    /// <summary>
    /// 获得deviceId
    /// </summary>
    /// <returns></returns>
    public string getDeviceId()
    {
        // The native value is returned without a null check.
        return RecordSdkUnityIOSExtern.getDeviceId();
    }

    #endregion 公共方法
}
