/*
 * Exposes the PlatformState enum to Lua as four read-only named values, None, Uninit, Inited and
 * Logined, plus IntToEnum for turning a number back into the enum.
 */
using System;
using LuaInterface;

public class PlatformStateWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(PlatformState));
		L.RegVar("None", _get_None, null);
		L.RegVar("Uninit", _get_Uninit, null);
		L.RegVar("Inited", _get_Inited, null);
		L.RegVar("Logined", _get_Logined, null);
		L.RegFunction("IntToEnum", _IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_None(IntPtr L)
	{
		ToLua.Push(L, PlatformState.None);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_Uninit(IntPtr L)
	{
		ToLua.Push(L, PlatformState.Uninit);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_Inited(IntPtr L)
	{
		ToLua.Push(L, PlatformState.Inited);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_Logined(IntPtr L)
	{
		ToLua.Push(L, PlatformState.Logined);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _IntToEnum(IntPtr L)
	{
		// The number is cast to int by truncation and then to the enum without a check. For
		// example, 3.8 gives enum value 3, and a number outside the declared members still
		// converts without an error.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		PlatformState o = (PlatformState)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
