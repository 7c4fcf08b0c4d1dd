/*
 * Checks the Android bridge through the static AndroidJavaObject.calls log, which records each
 * Java call's key and arguments. Each test clears that log, starts the game, and drives
 * PlatformListener with handlers, Lua calls and SendMessage callbacks as the Java side would send
 * them. It then compares the recorded calls and the listener's state changes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using zaltefen;

public class PlatformTests
{
    static List<string> Calls(string suffix)
    {
        // Calls renders each matching call's arguments comma-joined. An AndroidJavaObject shows as
        // "activity" and null shows as "null".
        return AndroidJavaObject.calls.Where(c => c.Key.EndsWith(suffix)).Select(c => string.Join(",", c.Value.Select(a => a is AndroidJavaObject ? "activity" : a?.ToString() ?? "null"))).ToList();
    }

    [Fact]
    public void ChannelSdkLogsInPaysAndSharesThroughTheListener()
    {
        // The log is static and keeps growing across tests, so each test clears it first.
        AndroidJavaObject.calls.Clear();
        LuaInterface.LuaState lua = LuaStart.Run(@"
            function Main() end
            function login(listener) listener:onLoginSuccess('{""uid"":""u1"",""userName"":""Ann"",""token"":""t""}') return listener:onCreateUserInfo('{""uid"":""u2""}') end");
        PlatformListener listener = PlatformListener.instance;
        // Startup names the receiving game object and requests init exactly once.
        Assert.Equal(new[] { "PlatformListener" }, Calls(".setUnityGameObjectName"));
        Assert.Single(Calls(".requestInit"));

        List<string> seen = new List<string>();
        listener.addLoginSuccessHandler(u => seen.Add("login " + u.uid + " " + u.userName));
        listener.addLogoutSuccessHandler(() => seen.Add("logout"));
        listener.addPayFailedHandler(p => seen.Add("pay failed " + p.orderId + " " + p.errMsg));
        listener.addCreateOrUpdateRoleSuccessHandler(r => seen.Add("role " + r.roleName));
        listener.addShareFiledHandler((t, e) => seen.Add("share " + t + " " + e));
        listener.onInitSuccess("");
        Assert.Equal(PlatformState.Inited, listener.getCurrentState());
        // Lua triggers login success, which fires the u1 handler. onCreateUserInfo returns the
        // parsed u2 user and leaves the state at Logined.
        Assert.Equal("u2", ((UserInfo)lua.GetFunction("login").Call(listener)[0]).uid);
        Assert.Equal(PlatformState.Logined, listener.getCurrentState());
        listener.gameObject.SendMessage("onCreateOrUpdateRoleSuccess", "{\"roleName\":\"Bo\"}");
        listener.gameObject.SendMessage("onPayFailed", "{\"orderId\":\"o1\",\"errMsg\":\"no money\"}");
        listener.gameObject.SendMessage("heroOnShareFailed", "{\"shareType\":\"wx\",\"err\":\"denied\"}");
        // Logging out returns the state to Inited, not to before init.
        listener.gameObject.SendMessage("onLogoutSuccess", "");
        Assert.Equal(new[] { "login u1 Ann", "role Bo", "pay failed o1 no money", "share wx denied", "logout" }, seen);
        Assert.Equal(PlatformState.Inited, listener.getCurrentState());

        ZalteFenOrderInfo order = new ZalteFenOrderInfo { goodsId = "g", cpOrderId = "c", extraParams = "e" };
        PlatformListener.zalteFen.pay(order, new ZalteFenGameRoleInfo { roleId = "r", roleName = "Bo" });
        // StartsWith allows more arguments after goods, order, extra params, role id and role
        // name.
        Assert.StartsWith("g,c,e,r,Bo", Calls(".requestPay").Single());
        // Requesting a payment alone fires no success handler.
        Assert.DoesNotContain(seen, s => s.StartsWith("pay success"));
        Assert.False(listener.isOfficial());
        listener.official = true;
        Assert.True(listener.isOfficial());
    }

    [Fact]
    public void AnalyticsEventsReachTheJavaSideInOrder()
    {
        AndroidJavaObject.calls.Clear();
        LuaInterface.LuaState lua = LuaStart.Run(@"
            function Main()
              local sdk = RecordSdk.getInstance()
              sdk:init('name', 'cid', 'app')
              sdk:openGame('s', 'r', 'u', 'a', 'k', 'n', 'c')
              sdk:createOrder('p', 't', 'time', 'order', 's', 'r', 'u', 'a', 'k', 'n', 'c')
              id = sdk:getDeviceId()
            end");
        // init receives the activity ahead of the three Lua strings.
        Assert.Equal(new[] { "activity,name,cid,app" }, Calls("RecordsdkUtil.init"));
        Assert.Equal(new[] { "s,r,u,a,k,n,c" }, Calls("RecordsdkUtil.openGame"));
        Assert.Equal(new[] { "p,t,time,order,s,r,u,a,k,n,c" }, Calls("RecordsdkUtil.createOrder"));
        Assert.Single(Calls("RecordsdkUtil.getDeviceId"));
    }

    [Fact]
    public void PhotoPickAsksTheJavaSideAndHandsBackThePath()
    {
        AndroidJavaObject.calls.Clear();
        LuaInterface.LuaState lua = LuaStart.Run("function Main() PickPhotoUtil.PickPhoto(PickPhotoType.OPEN_ALBUM, 300, 200) end");
        string path = Application.persistentDataPath + "/targetPhoto.jpg";
        // The album pick is sent with the fixed persistent path and the requested 300 by 200 size.
        Assert.Equal(new[] { "activity,takeSave," + path + ",300,200" }, Calls(".TakePhoto"));
        string got = null;
        PlatformListener.instance.addTakePhotoSuccessHandler(p => got = p);
        // The message text is ignored. The handler receives the fixed path.
        PlatformListener.instance.gameObject.SendMessage("OnTakePhotoSuccess", "ignored");
        Assert.Equal(path, got);
    }

    [Fact]
    public void EnumsAndLocationFromLua()
    {
        LuaInterface.LuaState lua = LuaStart.Run("function Main() end");
        object[] r = lua.DoString(@"
            local info = UnityEngine.LocationInfo.New()
            return PlatformState.IntToEnum(3) == PlatformState.Logined, tostring(PickPhotoType.TAKE_PHOTO),
                UnityEngine.LocationServiceStatus.IntToEnum(2) == UnityEngine.LocationServiceStatus.Running,
                UnityEngine.LogType.IntToEnum(0) == UnityEngine.LogType.Error, info.latitude, info.timestamp");
        // Lua numbers come back as double, and a new LocationInfo reads zero.
        Assert.Equal(new object[] { true, "TAKE_PHOTO", true, true, 0.0, 0.0 }, r);
    }
}
