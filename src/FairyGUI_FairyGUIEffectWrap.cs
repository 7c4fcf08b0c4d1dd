/*
 * Binds FairyGUI.FairyGUIEffect to Lua through ToLua. Register opens a class table with
 * System.Object as base, maps each Lua name to a static callback, then closes it with EndClass.
 * Each callback reads its arguments from the Lua stack by position, with the effect object at
 * index 1, calls the matching member, and returns how many values it pushed. Exceptions are caught
 * and turned into Lua errors through toluaL_exception.
 */
using System;
using LuaInterface;

public class FairyGUI_FairyGUIEffectWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FairyGUI.FairyGUIEffect), typeof(System.Object), null);
		L.RegFunction("Play", new LuaCSFunction(Play));
		L.RegFunction("Pause", new LuaCSFunction(Pause));
		L.RegFunction("Stop", new LuaCSFunction(Stop));
		L.RegFunction("Seek", new LuaCSFunction(Seek));
		L.RegFunction("SeekRatio", new LuaCSFunction(SeekRatio));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("New", new LuaCSFunction(_CreateFairyGUI_FairyGUIEffect));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback, which ahead-of-time compiled Unity
	/// builds need for delegates handed to native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFairyGUI_FairyGUIEffect(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only the five-argument constructor is exposed; any other count, such as calling New
			// with four values, raises a Lua error.
			if (count == 5)
			{
				System.String arg0 = ToLua.CheckString(L, 1);
				System.String arg1 = ToLua.CheckString(L, 2);
				System.String arg2 = ToLua.CheckString(L, 3);
				// Index 4 must hold a UnityEngine GameObject, and index 5 a Lua number, which is
				// narrowed from double to float.
				UnityEngine.GameObject arg3 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 4, typeof(UnityEngine.GameObject));
				System.Single arg4 = (System.Single)LuaDLL.luaL_checknumber(L, 5);
				FairyGUI.FairyGUIEffect obj = new FairyGUI.FairyGUIEffect(arg0, arg1, arg2, arg3, arg4);
				// The new effect goes back to Lua as userdata, and the return value of 1 tells Lua
				// there is one result.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FairyGUI.FairyGUIEffect.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play(IntPtr L)
	{
		try
		{
			// Exactly one argument, the effect itself, is allowed, so Lua calls it with colon
			// syntax, as in effect:Play().
			ToLua.CheckArgsCount(L, 1);
			FairyGUI.FairyGUIEffect obj = (FairyGUI.FairyGUIEffect)ToLua.CheckObject(L, 1, typeof(FairyGUI.FairyGUIEffect));
			obj.Play();
			// Nothing is pushed, so the call returns no values.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FairyGUI.FairyGUIEffect obj = (FairyGUI.FairyGUIEffect)ToLua.CheckObject(L, 1, typeof(FairyGUI.FairyGUIEffect));
			obj.Pause();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FairyGUI.FairyGUIEffect obj = (FairyGUI.FairyGUIEffect)ToLua.CheckObject(L, 1, typeof(FairyGUI.FairyGUIEffect));
			obj.Stop();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Seek(IntPtr L)
	{
		try
		{
			// Two arguments: the effect and the seek position.
			ToLua.CheckArgsCount(L, 2);
			FairyGUI.FairyGUIEffect obj = (FairyGUI.FairyGUIEffect)ToLua.CheckObject(L, 1, typeof(FairyGUI.FairyGUIEffect));
			// luaL_checknumber raises a Lua error if the value is not a number.
			System.Single arg0 = (System.Single)LuaDLL.luaL_checknumber(L, 2);
			obj.Seek(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SeekRatio(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FairyGUI.FairyGUIEffect obj = (FairyGUI.FairyGUIEffect)ToLua.CheckObject(L, 1, typeof(FairyGUI.FairyGUIEffect));
			System.Single arg0 = (System.Single)LuaDLL.luaL_checknumber(L, 2);
			obj.SeekRatio(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FairyGUI.FairyGUIEffect obj = (FairyGUI.FairyGUIEffect)ToLua.CheckObject(L, 1, typeof(FairyGUI.FairyGUIEffect));
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
