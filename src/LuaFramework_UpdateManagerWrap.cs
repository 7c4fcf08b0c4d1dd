/*
 * Exposes LuaFramework.UpdateManager to Lua through ToLua. Register builds one Lua class table for
 * it, with Manager as the base type, and binds each Lua-visible name to one of the static
 * functions below. Each function reads its arguments off the Lua stack, converts them to C#
 * values, calls the matching UpdateManager member and pushes any result back. It returns how many
 * values it pushed, and any C# exception is turned into a Lua error by toluaL_exception. Callbacks
 * written in Lua become typed C# delegates through DelegateFactory, either inside the method
 * wrappers or through the two delegate constructors registered at the end.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Stateless static wrapper: it holds no fields, and every Lua call is forwarded to the
/// UpdateManager instance passed as the first argument, or to UpdateManager's static members for
/// the three static variables.
/// </summary>
public class LuaFramework_UpdateManagerWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass, because each one
	/// attaches its name to the class table that BeginClass opened. Calling them outside that pair
	/// would not attach them to UpdateManager.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Manager is passed as the base type so the class table is set up as inheriting from
		// Manager's registration, rather than standing alone.
		L.BeginClass(typeof(LuaFramework.UpdateManager), typeof(Manager));
		L.RegFunction("CheckUpdate", new LuaCSFunction(LuaFramework_UpdateManagerWrap.CheckUpdate));
		L.RegFunction("CheckAll", new LuaCSFunction(LuaFramework_UpdateManagerWrap.CheckAll));
		L.RegFunction("Execute", new LuaCSFunction(LuaFramework_UpdateManagerWrap.Execute));
		L.RegFunction("StartUpdatePkg", new LuaCSFunction(LuaFramework_UpdateManagerWrap.StartUpdatePkg));
		// Lua scripts must use these registered names exactly as spelled here, including
		// ClearPkgSDownloadpeed and ClearOBBDownloadpeed, because Lua lookups match the string and
		// not the C# method.
		L.RegFunction("ClearPkgSDownloadpeed", new LuaCSFunction(LuaFramework_UpdateManagerWrap.ClearPkgSDownloadpeed));
		L.RegFunction("StartUpdateConfig", new LuaCSFunction(LuaFramework_UpdateManagerWrap.StartUpdateConfig));
		L.RegFunction("BeginCheckAssetStep", new LuaCSFunction(LuaFramework_UpdateManagerWrap.BeginCheckAssetStep));
		L.RegFunction("StartUpdateRes", new LuaCSFunction(LuaFramework_UpdateManagerWrap.StartUpdateRes));
		L.RegFunction("ClearResSpeed", new LuaCSFunction(LuaFramework_UpdateManagerWrap.ClearResSpeed));
		L.RegFunction("ClearOBBDownloadpeed", new LuaCSFunction(LuaFramework_UpdateManagerWrap.ClearOBBDownloadpeed));
		// Lua's __eq metamethod is routed to op_Equality, so a == b between two wrapped managers
		// compares them as UnityEngine.Object values instead of comparing the userdata.
		L.RegFunction("__eq", new LuaCSFunction(LuaFramework_UpdateManagerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Variables registered with both a getter and a setter can be read and assigned from Lua.
		// Of these, onUpdateEvent is per instance, while M_ConfigVersion, M_ResVersion and
		// contentLengthTable are static members of UpdateManager.
		L.RegVar("onUpdateEvent", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_onUpdateEvent), new LuaCSFunction(LuaFramework_UpdateManagerWrap.set_onUpdateEvent));
		L.RegVar("M_ConfigVersion", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_ConfigVersion), new LuaCSFunction(LuaFramework_UpdateManagerWrap.set_M_ConfigVersion));
		L.RegVar("M_ResVersion", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_ResVersion), new LuaCSFunction(LuaFramework_UpdateManagerWrap.set_M_ResVersion));
		L.RegVar("contentLengthTable", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_contentLengthTable), new LuaCSFunction(LuaFramework_UpdateManagerWrap.set_contentLengthTable));
		// From here on no setter is registered, so these values can only be read from Lua. Each
		// getter reads the instance at stack index 1.
		L.RegVar("M_CheckTime", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_CheckTime), null);
		L.RegVar("M_CurFlow", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_CurFlow), null);
		L.RegVar("M_ResourceVersion", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_ResourceVersion), null);
		L.RegVar("M_PkgSize", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_PkgSize), null);
		L.RegVar("M_ConfigSize", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_ConfigSize), null);
		L.RegVar("M_CurResIndex", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_CurResIndex), null);
		L.RegVar("M_ResTotalSize", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_ResTotalSize), null);
		L.RegVar("M_ResCurDownloadPrecent", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_ResCurDownloadPrecent), null);
		L.RegVar("M_UnzipCurDownloadPrecent", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_UnzipCurDownloadPrecent), null);
		L.RegVar("M_IsStartUnzip", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_IsStartUnzip), null);
		L.RegVar("M_iResDownloadSpeed", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_iResDownloadSpeed), null);
		L.RegVar("M_ResTotalDownloadPercent", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_ResTotalDownloadPercent), null);
		L.RegVar("M_ResPatchCount", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_ResPatchCount), null);
		L.RegVar("M_PkgCurDownloadPercent", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_PkgCurDownloadPercent), null);
		L.RegVar("M_iPkgSDownloadpeed", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_iPkgSDownloadpeed), null);
		L.RegVar("M_OBBCurDownloadPercent", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_OBBCurDownloadPercent), null);
		L.RegVar("M_OBBDownloadpeed", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_OBBDownloadpeed), null);
		L.RegVar("M_ConfigDataDownloadSpeed", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_ConfigDataDownloadSpeed), null);
		L.RegVar("M_ConfigDataDownloadPercent", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_ConfigDataDownloadPercent), null);
		L.RegVar("M_ConfigDataUnzipCurDownloadPrecent", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_ConfigDataUnzipCurDownloadPrecent), null);
		L.RegVar("M_useBDC", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_useBDC), null);
		L.RegVar("M_webSocket", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_webSocket), null);
		L.RegVar("M_loadType", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_loadType), null);
		L.RegVar("M_AppChannelId", new LuaCSFunction(LuaFramework_UpdateManagerWrap.get_M_AppChannelId), null);
		// These two names are constructors that turn a Lua function, and optionally a table, into
		// the two delegate types UpdateManager uses for callbacks.
		L.RegFunction("CheckFinishDelegate", new LuaCSFunction(LuaFramework_UpdateManagerWrap.LuaFramework_UpdateManager_CheckFinishDelegate));
		L.RegFunction("OnUpdateEventDelegate", new LuaCSFunction(LuaFramework_UpdateManagerWrap.LuaFramework_UpdateManager_OnUpdateEventDelegate));
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute lets the native Lua runtime call this static method on
	/// ahead-of-time compiled platforms, where a managed method cannot otherwise be turned into a
	/// native function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckUpdate(IntPtr L)
	{
		int result;
		try
		{
			// The count of 3 includes the manager itself, because colon-call syntax passes it as
			// the first argument. Calling with a dot and no self, or leaving out the callback,
			// fails here before any conversion is attempted.
			ToLua.CheckArgsCount(L, 3);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.UpdateManager));
			string pathName = ToLua.CheckString(L, 2);
			LuaFramework.UpdateManager.CheckFinishDelegate checkFinishDelegate = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			// The callback can arrive in two forms. A plain Lua function is wrapped in a new
			// delegate. Anything else must already be a CheckFinishDelegate object, for example
			// one built with the CheckFinishDelegate constructor registered below, or CheckObject
			// raises an error.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				checkFinishDelegate = (LuaFramework.UpdateManager.CheckFinishDelegate)ToLua.CheckObject(L, 3, typeof(LuaFramework.UpdateManager.CheckFinishDelegate));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				// DelegateFactory creates a C# delegate of the requested type whose invocation
				// calls back into the given Lua function. The 'as' cast yields null if the factory
				// returns a different delegate type.
				checkFinishDelegate = (DelegateFactory.CreateDelegate(typeof(LuaFramework.UpdateManager.CheckFinishDelegate), func) as LuaFramework.UpdateManager.CheckFinishDelegate);
			}
			updateManager.CheckUpdate(pathName, checkFinishDelegate);
			result = 0;
		}
		catch (Exception e)
		{
			// toluaL_exception raises a Lua error from the C# exception, so a failure inside
			// UpdateManager reaches the calling Lua script as an ordinary error instead of
			// crossing the native boundary.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckAll(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.UpdateManager));
			string pathName = ToLua.CheckString(L, 2);
			LuaFramework.UpdateManager.CheckFinishDelegate checkFinishDelegate = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				checkFinishDelegate = (LuaFramework.UpdateManager.CheckFinishDelegate)ToLua.CheckObject(L, 3, typeof(LuaFramework.UpdateManager.CheckFinishDelegate));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				checkFinishDelegate = (DelegateFactory.CreateDelegate(typeof(LuaFramework.UpdateManager.CheckFinishDelegate), func) as LuaFramework.UpdateManager.CheckFinishDelegate);
			}
			updateManager.CheckAll(pathName, checkFinishDelegate);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Execute(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.UpdateManager));
			string pathName = ToLua.CheckString(L, 2);
			// luaL_checknumber returns a double, and the cast to int truncates toward zero, so a
			// Lua value of 3.9 arrives as 3 and -2.5 arrives as -2. A non-number argument raises a
			// Lua error.
			int versionNum = (int)LuaDLL.luaL_checknumber(L, 3);
			updateManager.Execute(pathName, versionNum);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartUpdatePkg(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.UpdateManager));
			updateManager.StartUpdatePkg();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearPkgSDownloadpeed(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.UpdateManager));
			updateManager.ClearPkgSDownloadpeed();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartUpdateConfig(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.UpdateManager));
			updateManager.StartUpdateConfig();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BeginCheckAssetStep(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.UpdateManager));
			updateManager.BeginCheckAssetStep();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartUpdateRes(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.UpdateManager));
			updateManager.StartUpdateRes();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearResSpeed(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.UpdateManager));
			updateManager.ClearResSpeed();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearOBBDownloadpeed(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.UpdateManager));
			updateManager.ClearOBBDownloadpeed();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's == operator is used rather than reference equality, so an
			// object that Unity has destroyed compares equal to null, and two nils compare equal.
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			// One boolean was pushed, so 1 is returned.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onUpdateEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// If index 1 holds nil, obj is null. The cast still succeeds, and reading
			// onUpdateEvent then throws NullReferenceException. The catch replaces that message
			// with "attempt to index onUpdateEvent on a nil value".
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			LuaFramework.UpdateManager.OnUpdateEventDelegate value = updateManager.onUpdateEvent;
			// The current delegate, which may be null if none was ever set, is pushed as-is
			// through the generic Push.
			ToLua.Push(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onUpdateEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_ConfigVersion(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, LuaFramework.UpdateManager.M_ConfigVersion);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_ResVersion(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, LuaFramework.UpdateManager.M_ResVersion);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_contentLengthTable(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, LuaFramework.UpdateManager.contentLengthTable);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_CheckTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			// float values such as this are widened to a Lua number by lua_pushnumber.
			float mCheckTime = updateManager.M_CheckTime;
			LuaDLL.lua_pushnumber(L, mCheckTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_CheckTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_CurFlow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			// The Flow value is pushed through the generic Push overload, which picks how the
			// value is represented on the Lua side.
			LuaFramework.Flow mCurFlow = updateManager.M_CurFlow;
			ToLua.Push(L, mCurFlow);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_CurFlow on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_ResourceVersion(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			int mResourceVersion = updateManager.M_ResourceVersion;
			LuaDLL.lua_pushinteger(L, mResourceVersion);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_ResourceVersion on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_PkgSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			// tolua_pushint64 keeps the full 64-bit size. Passing it as a plain Lua number, which
			// is a double, would lose precision above 2^53 bytes.
			long mPkgSize = updateManager.M_PkgSize;
			LuaDLL.tolua_pushint64(L, mPkgSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_PkgSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_ConfigSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			long mConfigSize = updateManager.M_ConfigSize;
			LuaDLL.tolua_pushint64(L, mConfigSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_ConfigSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_CurResIndex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			int mCurResIndex = updateManager.M_CurResIndex;
			LuaDLL.lua_pushinteger(L, mCurResIndex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_CurResIndex on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_ResTotalSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			long mResTotalSize = updateManager.M_ResTotalSize;
			LuaDLL.tolua_pushint64(L, mResTotalSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_ResTotalSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_ResCurDownloadPrecent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			float mResCurDownloadPrecent = updateManager.M_ResCurDownloadPrecent;
			LuaDLL.lua_pushnumber(L, mResCurDownloadPrecent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_ResCurDownloadPrecent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_UnzipCurDownloadPrecent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			float mUnzipCurDownloadPrecent = updateManager.M_UnzipCurDownloadPrecent;
			LuaDLL.lua_pushnumber(L, mUnzipCurDownloadPrecent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_UnzipCurDownloadPrecent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_IsStartUnzip(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			// Pushed as a real Lua boolean, so Lua tests it directly rather than comparing it with
			// 0 or 1.
			bool mIsStartUnzip = updateManager.M_IsStartUnzip;
			LuaDLL.lua_pushboolean(L, mIsStartUnzip);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_IsStartUnzip on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_iResDownloadSpeed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			// int values such as this speed are pushed as Lua integers with lua_pushinteger.
			int mIResDownloadSpeed = updateManager.M_iResDownloadSpeed;
			LuaDLL.lua_pushinteger(L, mIResDownloadSpeed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_iResDownloadSpeed on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_ResTotalDownloadPercent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			float mResTotalDownloadPercent = updateManager.M_ResTotalDownloadPercent;
			LuaDLL.lua_pushnumber(L, mResTotalDownloadPercent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_ResTotalDownloadPercent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_ResPatchCount(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			int mResPatchCount = updateManager.M_ResPatchCount;
			LuaDLL.lua_pushinteger(L, mResPatchCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_ResPatchCount on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_PkgCurDownloadPercent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			float mPkgCurDownloadPercent = updateManager.M_PkgCurDownloadPercent;
			LuaDLL.lua_pushnumber(L, mPkgCurDownloadPercent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_PkgCurDownloadPercent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_iPkgSDownloadpeed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			int mIPkgSDownloadpeed = updateManager.M_iPkgSDownloadpeed;
			LuaDLL.lua_pushinteger(L, mIPkgSDownloadpeed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_iPkgSDownloadpeed on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_OBBCurDownloadPercent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			float mOBBCurDownloadPercent = updateManager.M_OBBCurDownloadPercent;
			LuaDLL.lua_pushnumber(L, mOBBCurDownloadPercent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_OBBCurDownloadPercent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_OBBDownloadpeed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			int mOBBDownloadpeed = updateManager.M_OBBDownloadpeed;
			LuaDLL.lua_pushinteger(L, mOBBDownloadpeed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_OBBDownloadpeed on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_ConfigDataDownloadSpeed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			int mConfigDataDownloadSpeed = updateManager.M_ConfigDataDownloadSpeed;
			LuaDLL.lua_pushinteger(L, mConfigDataDownloadSpeed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_ConfigDataDownloadSpeed on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_ConfigDataDownloadPercent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			float mConfigDataDownloadPercent = updateManager.M_ConfigDataDownloadPercent;
			LuaDLL.lua_pushnumber(L, mConfigDataDownloadPercent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_ConfigDataDownloadPercent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_ConfigDataUnzipCurDownloadPrecent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			float mConfigDataUnzipCurDownloadPrecent = updateManager.M_ConfigDataUnzipCurDownloadPrecent;
			LuaDLL.lua_pushnumber(L, mConfigDataUnzipCurDownloadPrecent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_ConfigDataUnzipCurDownloadPrecent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_useBDC(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			int mUseBDC = updateManager.M_useBDC;
			LuaDLL.lua_pushinteger(L, mUseBDC);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_useBDC on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_webSocket(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			int mWebSocket = updateManager.M_webSocket;
			LuaDLL.lua_pushinteger(L, mWebSocket);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_webSocket on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_loadType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			int mLoadType = updateManager.M_loadType;
			LuaDLL.lua_pushinteger(L, mLoadType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_loadType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_M_AppChannelId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			// The channel id string is pushed with lua_pushstring, which gives Lua its own string
			// value.
			string mAppChannelId = updateManager.M_AppChannelId;
			LuaDLL.lua_pushstring(L, mAppChannelId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index M_AppChannelId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onUpdateEvent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.UpdateManager updateManager = (LuaFramework.UpdateManager)obj;
			LuaFramework.UpdateManager.OnUpdateEventDelegate onUpdateEvent = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			// Same two-way conversion as the callback in CheckUpdate: a Lua function is wrapped in
			// a new OnUpdateEventDelegate, and anything else must already be an
			// OnUpdateEventDelegate object.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onUpdateEvent = (LuaFramework.UpdateManager.OnUpdateEventDelegate)ToLua.CheckObject(L, 2, typeof(LuaFramework.UpdateManager.OnUpdateEventDelegate));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onUpdateEvent = (DelegateFactory.CreateDelegate(typeof(LuaFramework.UpdateManager.OnUpdateEventDelegate), func) as LuaFramework.UpdateManager.OnUpdateEventDelegate);
			}
			// Assignment replaces the stored delegate rather than adding to it, so a Lua listener
			// set earlier is dropped.
			updateManager.onUpdateEvent = onUpdateEvent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onUpdateEvent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_M_ConfigVersion(IntPtr L)
	{
		int result;
		try
		{
			int mConfigVersion = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.UpdateManager.M_ConfigVersion = mConfigVersion;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_M_ResVersion(IntPtr L)
	{
		int result;
		try
		{
			int mResVersion = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.UpdateManager.M_ResVersion = mResVersion;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_contentLengthTable(IntPtr L)
	{
		int result;
		try
		{
			// CheckObject requires an actual Dictionary<string, long> C# object at index 2. A
			// plain Lua table of the same shape is not that type and is rejected with a Lua error.
			Dictionary<string, long> contentLengthTable = (Dictionary<string, long>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, long>));
			LuaFramework.UpdateManager.contentLengthTable = contentLengthTable;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LuaFramework_UpdateManager_CheckFinishDelegate(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the number of arguments, which decides between the function-only
			// and the function-plus-table forms.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate o = DelegateFactory.CreateDelegate(typeof(LuaFramework.UpdateManager.CheckFinishDelegate), func);
				ToLua.Push(L, o);
			}
			else
			{
				LuaTable luaTable = ToLua.CheckLuaTable(L, 2);
				Delegate o2 = DelegateFactory.CreateDelegate(typeof(LuaFramework.UpdateManager.CheckFinishDelegate), func, luaTable);
				ToLua.Push(L, o2);
			}
			// Both branches push exactly one delegate, so 1 is returned either way.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LuaFramework_UpdateManager_OnUpdateEventDelegate(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate o = DelegateFactory.CreateDelegate(typeof(LuaFramework.UpdateManager.OnUpdateEventDelegate), func);
				ToLua.Push(L, o);
			}
			else
			{
				// CheckLuaTable raises a Lua error if the second argument is not a table,
				// including nil, so passing f, nil fails instead of falling back to the
				// one-argument form.
				LuaTable luaTable = ToLua.CheckLuaTable(L, 2);
				Delegate o2 = DelegateFactory.CreateDelegate(typeof(LuaFramework.UpdateManager.OnUpdateEventDelegate), func, luaTable);
				ToLua.Push(L, o2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
