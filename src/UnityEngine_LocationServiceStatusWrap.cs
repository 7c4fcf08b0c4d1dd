/*
 * Exposes Unity's LocationServiceStatus enum to Lua, with one read-only getter per named value and
 * an IntToEnum function that turns a Lua number into the enum.
 */
using System;
using LuaInterface;


public class UnityEngine_LocationServiceStatusWrap
{
	public UnityEngine_LocationServiceStatusWrap()
	{
	}

	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.LocationServiceStatus));
		L.RegVar("Stopped", get_Stopped, null);
		L.RegVar("Initializing", get_Initializing, null);
		L.RegVar("Running", get_Running, null);
		L.RegVar("Failed", get_Failed, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Stopped(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.LocationServiceStatus.Stopped);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Initializing(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.LocationServiceStatus.Initializing);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Running(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.LocationServiceStatus.Running);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Failed(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.LocationServiceStatus.Failed);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// The double from Lua is truncated toward zero, so 2.7 becomes 2; the enum cast does no
		// range check, so a number like 9 yields a status with no named member.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.LocationServiceStatus enumObject = (UnityEngine.LocationServiceStatus)num;
		ToLua.Push(L, enumObject);
		return 1;
	}
}
