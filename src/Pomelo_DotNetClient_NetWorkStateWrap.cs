/*
 * Exposes the NetWorkState enum from Pomelo.DotNetClient to Lua as a table of named values, plus
 * IntToEnum for turning a number into the enum. Each member gets a getter and a null setter, so
 * Lua can read the names but not assign them.
 */
using System;
using LuaInterface;

public class Pomelo_DotNetClient_NetWorkStateWrap
{
	public static void Register(LuaState L)
	{
		// BeginEnum opens the registration and EndEnum closes it, so every RegVar and RegFunction
		// for this enum must sit between them.
		L.BeginEnum(typeof(Pomelo.DotNetClient.NetWorkState));
		L.RegVar("CLOSED", _get_CLOSED, null);
		L.RegVar("CONNECTING", _get_CONNECTING, null);
		L.RegVar("CONNECTED", _get_CONNECTED, null);
		L.RegVar("DISCONNECTED", _get_DISCONNECTED, null);
		L.RegVar("TIMEOUT", _get_TIMEOUT, null);
		L.RegVar("ERROR", _get_ERROR, null);
		L.RegFunction("IntToEnum", _IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_CLOSED(IntPtr L)
	{
		ToLua.Push(L, Pomelo.DotNetClient.NetWorkState.CLOSED);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_CONNECTING(IntPtr L)
	{
		ToLua.Push(L, Pomelo.DotNetClient.NetWorkState.CONNECTING);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_CONNECTED(IntPtr L)
	{
		ToLua.Push(L, Pomelo.DotNetClient.NetWorkState.CONNECTED);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_DISCONNECTED(IntPtr L)
	{
		ToLua.Push(L, Pomelo.DotNetClient.NetWorkState.DISCONNECTED);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_TIMEOUT(IntPtr L)
	{
		ToLua.Push(L, Pomelo.DotNetClient.NetWorkState.TIMEOUT);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_ERROR(IntPtr L)
	{
		ToLua.Push(L, Pomelo.DotNetClient.NetWorkState.ERROR);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _IntToEnum(IntPtr L)
	{
		// The int cast truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1. The enum cast
		// that follows has no range check, so a number outside the declared members still yields
		// an enum value, just one without a name.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		Pomelo.DotNetClient.NetWorkState o = (Pomelo.DotNetClient.NetWorkState)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
