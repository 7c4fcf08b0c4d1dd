/*
 * Exposes MorphClip to Lua with a zero-argument New, setCurve, and read-only passes and time
 * properties, since RegVar gets a null setter. The getters take the object from stack slot 1 and
 * push one value. Errors become Lua errors, with a nil-index message when that slot held no
 * object.
 */
using System;
using System.Collections.Generic;
public class MorphClipWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MorphClip), typeof(System.Object));
		L.RegFunction("setCurve", new LuaInterface.LuaCSFunction(setCurve));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateMorphClip));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("passes", new LuaInterface.LuaCSFunction(get_passes), null);
		L.RegVar("time", new LuaInterface.LuaCSFunction(get_time), null);
		L.EndClass();
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMorphClip(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			// Any argument makes this call fail, so New(x) reaches the error branch.
			if (count == 0)
			{
				MorphClip obj = new MorphClip();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MorphClip.New");
			}
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setCurve(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			MorphClip obj = (MorphClip)LuaInterface.ToLua.CheckObject(L, 1, typeof(MorphClip));
			// luaL_checknumber yields a double, and the int cast truncates toward zero, so 2.7
			// selects pass 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			MorphCurve arg1 = (MorphCurve)LuaInterface.ToLua.CheckObject(L, 3, typeof(MorphCurve));
			obj.setCurve(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_passes(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a missing object from another
		// failure. Null gives the nil-index text; otherwise the exception's own message is used.
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MorphClip obj = (MorphClip)o;
			Dictionary<int, MorphCurve> ret = obj.passes;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index passes on a nil value" : e.Message);
		}
	}
	
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_time(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MorphClip obj = (MorphClip)o;
			float ret = obj.time;
			// The float time is pushed as a Lua number.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index time on a nil value" : e.Message);
		}
	}
}
