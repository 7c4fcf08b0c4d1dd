/*
 * Binds the WebClient variant of NetWorkState to Lua. It uses the same member names as the
 * DotNetClient wrapper, but every getter pushes a value of the Pomelo.WebClient type, so the two
 * sets of values belong to distinct C# types.
 */
using System;
using LuaInterface;

public class Pomelo_WebClient_NetWorkStateWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(Pomelo.WebClient.NetWorkState));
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
		// A getter reads no arguments and only pushes a constant, so it needs no try block and
		// returns 1 for its single result.
		ToLua.Push(L, Pomelo.WebClient.NetWorkState.CLOSED);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_CONNECTING(IntPtr L)
	{
		ToLua.Push(L, Pomelo.WebClient.NetWorkState.CONNECTING);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_CONNECTED(IntPtr L)
	{
		ToLua.Push(L, Pomelo.WebClient.NetWorkState.CONNECTED);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_DISCONNECTED(IntPtr L)
	{
		ToLua.Push(L, Pomelo.WebClient.NetWorkState.DISCONNECTED);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_TIMEOUT(IntPtr L)
	{
		ToLua.Push(L, Pomelo.WebClient.NetWorkState.TIMEOUT);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_ERROR(IntPtr L)
	{
		ToLua.Push(L, Pomelo.WebClient.NetWorkState.ERROR);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _IntToEnum(IntPtr L)
	{
		// Any number converts without error. For example, 5.7 truncates to 5, and the unchecked
		// enum cast passes values beyond the listed members through unnamed.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		Pomelo.WebClient.NetWorkState o = (Pomelo.WebClient.NetWorkState)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
