/// <summary>
/// JAVA SDK调用接口 实现类
/// </summary>
public class RecordSdkImp
{
    /// <summary>
    /// Public and writable, so outside code can replace the instance; the support field is set only
    /// inside getInstance.
    /// </summary>
    public static RecordSdkImp _instance;
    /// <summary>
    /// Set only on first creation and always to the Android support; the iOS support class is never
    /// chosen here.
    /// </summary>
    private static IRecordSdkUnitySupport _support;

    /// <summary>
    /// 获得单例
    /// </summary>
    /// <returns></returns>
    public static RecordSdkImp getInstance()
    {
        // The support is set together with the instance, so assigning _instance from outside skips
        // setting it.
        if (null == _instance)
        {
            _instance = new RecordSdkImp();
            //初始化调用Android主类
            _support = RecordSdkUnityAndroidSupport.getInstance();
        }

        return _instance;
    }

    /// <summary>
    /// 进入游戏调用
    /// </summary>
    /// <param name="serverid">服务器id</param>
    /// <param name="roleId">角色id</param>
    /// <param name="userId">用户id</param>
    /// <param name="appChannelId">唯一id 海外 渠道</param>
    /// <param name="roleKey">加密key</param>
    /// <param name="channelName">渠道名称</param>
    /// <param name="channelId">渠道id</param>
    public void openGame(string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        // With no support every reporting call is a silent no-op and nothing is queued.
        if (null == _support)
        {
            return;
        }

        // Android parameter names differ in case from these, but order alone decides which value
        // goes where.
        _support.openGame(server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
    }

    /// <summary>
    /// 初始化数据 调用接口
    /// </summary>
    /// <param name="channelName">渠道名称</param>
    /// <param name="channelId">渠道id</param>
    /// <param name="appChannelId">唯一id 海外 渠道</param>
    public void init(string channelName, string channelId, string appChannelId)
    {
        // Each later method guards in the same way before forwarding.
        if (null == _support)
        {
            return;
        }
        _support.init(channelName,channelId,appChannelId);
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
    public void updateGame(string update_id, string update_state, string duration_time, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        if (null == _support)
        {
            return;
        }
        // Exceptions from the native bridge are not caught here and reach the caller.
        _support.updateGame(update_id, update_state, duration_time, server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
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
    public void sdkLogin(string login_state, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        if (null == _support)
        {
            return;
        }

        // Each method in this class forwards to the matching member of IRecordSdkUnitySupport.
        _support.sdkLogin(login_state, server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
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
    public void serviceState(string sl_server_id, string service_state, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        if (null == _support)
        {
            return;
        }

        _support.serviceState(sl_server_id, service_state, server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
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
    public void waitState(string sl_server_id, string waiting_state, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        if (null == _support)
        {
            return;
        }

        _support.waitState(sl_server_id, waiting_state, server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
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
    public void creatRole(string creat_role_state, string creat_fail_reason, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        if (null == _support)
        {
            return;
        }

        _support.creatRole(creat_role_state, creat_fail_reason, server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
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
    public void roleLogin(string role_login_state, string role_login_reason, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        if (null == _support)
        {
            return;
        }

        _support.roleLogin(role_login_state, role_login_reason, server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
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
    public void updateUserInfo(string role_name, string role_level, string vip_level, string phy_balance, string currency_info, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        if (null == _support)
        {
            return;
        }

        // Twelve string arguments go through in the declared order.
        _support.updateUserInfo(role_name, role_level, vip_level, phy_balance, currency_info, server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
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
    public void intoGame(string total_time, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        if (null == _support)
        {
            return;
        }

        // Passed as total_time here; the Android side names the same slot duration_time.
        _support.intoGame(total_time, server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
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
    public void awardButtonClick(string taskid, string get_award_state, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        if (null == _support)
        {
            return;
        }

        _support.awardButtonClick(taskid, get_award_state, server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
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
    public void createOrder(string product_id, string product_type, string order_create_time, string game_order_id, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        if (null == _support)
        {
            return;
        }

        _support.createOrder(product_id, product_type, order_create_time, game_order_id, server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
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
    public void userGuide(string guide_id, string guide_num, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id)
    {
        if (null == _support)
        {
            return;
        }

        _support.userGuide(guide_id, guide_num, server_id, role_id, user_id, app_channel_id, role_key, channel_name, channel_id);
    }

    /// <summary>
    /// 获得deviceId
    /// </summary>
    /// <returns></returns>
    public string getDeviceId()
    {
        // Empty string means no platform support, as distinct from whatever the native side
        // returns.
        if (null == _support)
        {
            return string.Empty;
        }

        // Passes on the native result unchanged, which may be null or empty.
        return _support.getDeviceId();
    }
}
