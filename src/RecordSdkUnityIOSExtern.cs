/*
 * Declares the native functions that RecordSdkUnityIOSSupport forwards to on iOS. The "__Internal"
 * name binds each static extern, by its method name, to a C symbol linked into the app binary
 * itself. Arguments go across as strings in the order declared. No state is kept here, and
 * getDeviceId is the only call that returns data.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class RecordSdkUnityIOSExtern
{
    /// <summary>
    /// Takes no arguments. RecordSdkUnityIOSSupport.init drops its channel name, channel id and app
    /// channel id and calls only this, so on iOS that data never crosses this binding.
    /// </summary>
    [DllImport("__Internal")]
    public static extern void initConfig();


    [DllImport("__Internal")]
    public static extern void openGame(string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    [DllImport("__Internal")]
    public static extern void updateGame(string update_id, string update_state, string duration_time, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    [DllImport("__Internal")]
    public static extern void sdkLogin(string login_state, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    [DllImport("__Internal")]
    public static extern void serviceState(string sl_server_id, string service_state, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    [DllImport("__Internal")]
    public static extern void waitState(string sl_server_id, string waiting_state, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    [DllImport("__Internal")]
    public static extern void creatRole(string creat_role_state, string creat_fail_reason, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    [DllImport("__Internal")]
    public static extern void roleLogin(string role_login_state, string role_login_reason, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    [DllImport("__Internal")]
    public static extern void updateUserInfo(string role_name, string role_level, string vip_level, string phy_balance, string currency_info, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    /// <summary>
    /// Ends with the same seven context strings as openGame. The native function must take them in
    /// exactly this order and count, because a mismatch is not caught at compile time.
    /// </summary>
    [DllImport("__Internal")]
    public static extern void intoGame(string total_time, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    [DllImport("__Internal")]
    public static extern void awardButtonClick(string taskid, string get_award_state, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    [DllImport("__Internal")]
    public static extern void createOrder(string product_id, string product_type, string order_create_time, string game_order_id, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    [DllImport("__Internal")]
    public static extern void userGuide(string guide_id, string guide_num, string server_id, string role_id, string user_id, string app_channel_id, string role_key, string channel_name, string channel_id);

    /// <summary>
    /// The marshaller copies the returned C string into a managed string and then frees the native
    /// buffer. The native side must therefore return heap memory that it does not free itself.
    /// </summary>
    [DllImport("__Internal")]
    public static extern string getDeviceId();
}
