/// <summary>
/// The analytics SDK of one platform: each event with its fields, and the device id.
/// </summary>
public interface IRecordSdkUnitySupport
{
    /// <summary>
    /// Every event method except init ends with the same seven context fields in this order:
    /// serverId, roleId, userId, appChannelId, roleKey, channelName, channelId; the event's own
    /// fields always come before them.
    /// </summary>
    void openGame(string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    /// <summary>
    /// init takes the channel fields in a different order from the events' tail (channelName,
    /// channelId, then appChannelId), so a caller must not reuse the events' argument order here.
    /// </summary>
    void init(string channelName, string channelId, string appChannelId);
    /// <summary>
    /// Every value is passed as a string, durations and states included, so the caller formats
    /// numbers before the call.
    /// </summary>
    void updateGame(string update_id, string update_state, string duration_time, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    void sdkLogin(string login_state, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    void serviceState(string sl_server_id, string service_state, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    void waitState(string sl_server_id, string waiting_state, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    void creatRole(string creat_role_state, string creat_fail_reason, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    void roleLogin(string role_login_state, string role_login_reason, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    /// <summary>
    /// updateUserInfo has the most event fields, five before the shared tail: role_name,
    /// role_level, vip_level, phy_balance and currency_info.
    /// </summary>
    void updateUserInfo(string role_name, string role_level, string vip_level, string phy_balance, string currency_info, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    void intoGame(string duration_time, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    void awardButtonClick(string taskid, string get_award_state, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    void createOrder(string product_id, string product_type, string order_create_time, string game_order_id, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    void userGuide(string guide_id, string guide_num, string serverId, string roleId, string userId, string appChannelId, string roleKey, string channelName, string channelId);
    /// <summary>
    /// getDeviceId is the only member that returns a value; all the others are void.
    /// </summary>
    string getDeviceId();
}
