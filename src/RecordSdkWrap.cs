/*
 * Makes RecordSdk callable from Lua scripts through the tolua binding layer. Register builds a Lua
 * class for RecordSdk and binds each Lua name to one static callback below, which Lua invokes with
 * a raw state pointer. Each callback checks the argument count, reads the arguments off the Lua
 * stack by position, forwards them to the matching RecordSdk method, and returns how many values
 * it pushed back. Instance methods expect the RecordSdk object in slot 1, so scripts must use
 * colon syntax or pass the object first. Exceptions from argument checks or from RecordSdk are
 * caught and handed to tolua, so they never leave the callback.
 */
using System;
using LuaInterface;

public class RecordSdkWrap
{
	/// <summary>
	/// Every RegFunction must sit between BeginClass and EndClass so that it lands on the RecordSdk
	/// table; the order of the registrations among themselves does not matter.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(RecordSdk), typeof(object), null);
		L.RegFunction("getInstance", getInstance);
		L.RegFunction("openGame", openGame);
		L.RegFunction("init", init);
		L.RegFunction("updateGame", updateGame);
		L.RegFunction("sdkLogin", sdkLogin);
		L.RegFunction("serviceState", serviceState);
		L.RegFunction("waitState", waitState);
		L.RegFunction("creatRole", creatRole);
		L.RegFunction("roleLogin", roleLogin);
		L.RegFunction("updateUserInfo", updateUserInfo);
		L.RegFunction("intoGame", intoGame);
		L.RegFunction("awardButtonClick", awardButtonClick);
		L.RegFunction("createOrder", createOrder);
		L.RegFunction("userGuide", userGuide);
		L.RegFunction("getDeviceId", getDeviceId);
		// Binds the Lua constructor name to _CreateRecordSdk, so scripts can build a new object as
		// well as fetch one through getInstance.
		L.RegFunction("New", _CreateRecordSdk);
		// Gives the wrapped object a __tostring metamethod, so Lua's tostring() can print it using
		// tolua's shared helper.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets ahead-of-time compiled platforms create a native entry point, so Lua can
	/// call this static method through a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateRecordSdk(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop returns how many arguments Lua passed; only RecordSdk.New() with none
			// creates an object, while RecordSdk.New(x) raises an error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				RecordSdk o = new RecordSdk();
				ToLua.PushObject(L, o);
				// Returning 1 tells Lua that one result, the pushed object, is on the stack.
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: RecordSdk.New");
			}
		}
		catch (Exception ex)
		{
			// Turns the C# exception into a Lua error; its return value is still what the callback
			// must return to Lua.
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getInstance(IntPtr L)
	{
		int result;
		try
		{
			// A count of zero means this is called with dot syntax, RecordSdk.getInstance(); a
			// colon call would pass the class table as an extra argument and fail this check.
			ToLua.CheckArgsCount(L, 0);
			// The returned object is pushed as is; whether repeated calls yield the same object is
			// up to RecordSdk.getInstance.
			RecordSdk recordSdk = RecordSdk.getInstance();
			ToLua.PushObject(L, recordSdk);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int openGame(IntPtr L)
	{
		int result;
		try
		{
			// The count includes the object itself: slot 1 holds the RecordSdk and slots 2–8 hold
			// the seven strings, in the same order as openGame's parameters.
			ToLua.CheckArgsCount(L, 8);
			// CheckObject raises an error when slot 1 isn't a RecordSdk, for example after a dot
			// call that leaves out the object.
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			// Every argument is checked before openGame runs, so a wrong type in any slot stops
			// the call with none of the values sent.
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appkey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			recordSdk.openGame(channelId, gameId, appkey, encodeType, batteryLevel, networkType, udid);
			// Returning 0 pushes nothing, so Lua gets no result from this call.
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int init(IntPtr L)
	{
		int result;
		try
		{
			// init needs only the object plus channel id, game id and app key, which are the first
			// three strings shared by every other call.
			ToLua.CheckArgsCount(L, 4);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appkey = ToLua.CheckString(L, 4);
			recordSdk.init(channelId, gameId, appkey);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int updateGame(IntPtr L)
	{
		int result;
		try
		{
			// Eleven slots: the seven shared strings from openGame, then server id, server name
			// and user name in slots 9–11.
			ToLua.CheckArgsCount(L, 11);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appkey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			string serverId = ToLua.CheckString(L, 9);
			string serverName = ToLua.CheckString(L, 10);
			string userName = ToLua.CheckString(L, 11);
			recordSdk.updateGame(channelId, gameId, appkey, encodeType, batteryLevel, networkType, udid, serverId, serverName, userName);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int sdkLogin(IntPtr L)
	{
		int result;
		try
		{
			// Nine slots: the seven shared strings plus a memo in slot 9; intoGame reads the same
			// layout.
			ToLua.CheckArgsCount(L, 9);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appkey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			string memo = ToLua.CheckString(L, 9);
			recordSdk.sdkLogin(channelId, gameId, appkey, encodeType, batteryLevel, networkType, udid, memo);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int serviceState(IntPtr L)
	{
		int result;
		try
		{
			// serviceState, waitState, awardButtonClick and userGuide all read the seven shared
			// strings plus serverId and userId, so the count check cannot catch a script that
			// calls the wrong one.
			ToLua.CheckArgsCount(L, 10);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appkey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			string serverId = ToLua.CheckString(L, 9);
			string userId = ToLua.CheckString(L, 10);
			recordSdk.serviceState(channelId, gameId, appkey, encodeType, batteryLevel, networkType, udid, serverId, userId);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int waitState(IntPtr L)
	{
		int result;
		try
		{
			// Reads the same ten slots as serviceState; only the RecordSdk method it forwards to
			// differs.
			ToLua.CheckArgsCount(L, 10);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appkey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			string serverId = ToLua.CheckString(L, 9);
			string userId = ToLua.CheckString(L, 10);
			recordSdk.waitState(channelId, gameId, appkey, encodeType, batteryLevel, networkType, udid, serverId, userId);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int creatRole(IntPtr L)
	{
		int result;
		try
		{
			// Also ten slots, but slot 10 is read as a role name rather than a user id; only its
			// position tells these values apart.
			ToLua.CheckArgsCount(L, 10);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appkey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			string serverId = ToLua.CheckString(L, 9);
			string roleName = ToLua.CheckString(L, 10);
			recordSdk.creatRole(channelId, gameId, appkey, encodeType, batteryLevel, networkType, udid, serverId, roleName);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int roleLogin(IntPtr L)
	{
		int result;
		try
		{
			// Slot 10 here is a role id, with server id in slot 9 as in the other ten-slot calls.
			ToLua.CheckArgsCount(L, 10);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appkey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			string serverId = ToLua.CheckString(L, 9);
			string roleId = ToLua.CheckString(L, 10);
			recordSdk.roleLogin(channelId, gameId, appkey, encodeType, batteryLevel, networkType, udid, serverId, roleId);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int updateUserInfo(IntPtr L)
	{
		int result;
		try
		{
			// The longest list, thirteen slots: after the shared seven come server id, server
			// name, user name, role id and role name in slots 9–13.
			ToLua.CheckArgsCount(L, 13);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appKey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			string serverId = ToLua.CheckString(L, 9);
			string serverName = ToLua.CheckString(L, 10);
			string userName = ToLua.CheckString(L, 11);
			string roleId = ToLua.CheckString(L, 12);
			string roleName = ToLua.CheckString(L, 13);
			recordSdk.updateUserInfo(channelId, gameId, appKey, encodeType, batteryLevel, networkType, udid, serverId, serverName, userName, roleId, roleName);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int intoGame(IntPtr L)
	{
		int result;
		try
		{
			// Same layout as sdkLogin: the shared seven strings plus a memo in slot 9.
			ToLua.CheckArgsCount(L, 9);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appkey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			string memo = ToLua.CheckString(L, 9);
			recordSdk.intoGame(channelId, gameId, appkey, encodeType, batteryLevel, networkType, udid, memo);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int awardButtonClick(IntPtr L)
	{
		int result;
		try
		{
			// Same ten-slot layout as serviceState, with server id and user id last.
			ToLua.CheckArgsCount(L, 10);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appKey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			string serverId = ToLua.CheckString(L, 9);
			string userId = ToLua.CheckString(L, 10);
			recordSdk.awardButtonClick(channelId, gameId, appKey, encodeType, batteryLevel, networkType, udid, serverId, userId);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int createOrder(IntPtr L)
	{
		int result;
		try
		{
			// Twelve slots: server id and user id, then payMoney in slot 11 and platId in slot 12.
			ToLua.CheckArgsCount(L, 12);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appkey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			string serverId = ToLua.CheckString(L, 9);
			string userId = ToLua.CheckString(L, 10);
			// The amount is read and forwarded as a string like every other argument; this wrapper
			// does no numeric parsing.
			string payMoney = ToLua.CheckString(L, 11);
			string platId = ToLua.CheckString(L, 12);
			recordSdk.createOrder(channelId, gameId, appkey, encodeType, batteryLevel, networkType, udid, serverId, userId, payMoney, platId);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int userGuide(IntPtr L)
	{
		int result;
		try
		{
			// Same ten-slot layout as serviceState: the shared seven, then server id and user id.
			ToLua.CheckArgsCount(L, 10);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string channelId = ToLua.CheckString(L, 2);
			string gameId = ToLua.CheckString(L, 3);
			string appkey = ToLua.CheckString(L, 4);
			string encodeType = ToLua.CheckString(L, 5);
			string batteryLevel = ToLua.CheckString(L, 6);
			string networkType = ToLua.CheckString(L, 7);
			string udid = ToLua.CheckString(L, 8);
			string serverId = ToLua.CheckString(L, 9);
			string userId = ToLua.CheckString(L, 10);
			recordSdk.userGuide(channelId, gameId, appkey, encodeType, batteryLevel, networkType, udid, serverId, userId);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getDeviceId(IntPtr L)
	{
		int result;
		try
		{
			// The only argument is the object, so scripts call this as sdk:getDeviceId().
			ToLua.CheckArgsCount(L, 1);
			RecordSdk recordSdk = (RecordSdk)ToLua.CheckObject(L, 1, typeof(RecordSdk));
			string deviceId = recordSdk.getDeviceId();
			// The device id goes back as a Lua string, and returning 1 makes it the call's single
			// result.
			LuaDLL.lua_pushstring(L, deviceId);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}
}
