/*
 * Registers five functions in a static Lua library named LuaHelperEx. Each one checks that Lua
 * passed no arguments, calls the matching LuaHelperEx getter and pushes the single result. Any
 * exception, including a wrong argument count, is turned into a Lua error by toluaL_exception
 * instead of crossing into native code.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes the static LuaHelperEx getters to Lua as LuaFramework.LuaHelperEx, so that scripts get the
/// managers that AppMain registered. A manager whose own class has no wrap reaches Lua as its nearest
/// wrapped base.
/// </summary>
public class LuaFramework_LuaHelperExWrap
{
	/// <summary>
	/// BeginStaticLibs and EndStaticLibs must bracket the RegFunction calls, so a new getter
	/// belongs between them.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("LuaHelperEx");
		L.RegFunction("GetGameManager", GetGameManager);
		L.RegFunction("GetPomeloManager", GetPomeloManager);
		L.RegFunction("GetUpdateManager", GetUpdateManager);
		L.RegFunction("GetCameraManager", GetCameraManager);
		L.RegFunction("GetAudioVisualizationManager", GetAudioVisualizationManager);
		L.EndStaticLibs();
	}

	/// <summary>
	/// MonoPInvokeCallback lets Lua's native side call this static method on ahead-of-time compiled
	/// platforms such as iOS.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ToLua.Push(L, LuaFramework.LuaHelperEx.GetGameManager());
			// Returning 1 tells Lua that one value is on the stack as the result.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPomeloManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ToLua.Push(L, LuaFramework.LuaHelperEx.GetPomeloManager());
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUpdateManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ToLua.Push(L, LuaFramework.LuaHelperEx.GetUpdateManager());
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCameraManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ToLua.Push(L, LuaFramework.LuaHelperEx.GetCameraManager());
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAudioVisualizationManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ToLua.Push(L, LuaFramework.LuaHelperEx.GetAudioVisualizationManager());
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
