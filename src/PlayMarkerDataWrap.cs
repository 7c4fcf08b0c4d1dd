/*
 * Exposes PlayMarkerData to Lua. Register declares the class with a constructor, a string
 * conversion and two read-write fields, and binds each field to a getter and a setter callback.
 * Lua calls those callbacks with the object in stack slot 1. Getters push one value and return 1,
 * while setters read the new value from slot 2 and return 0. Each callback catches a C# exception
 * and reports it as a Lua error.
 */
using System;
using LuaInterface;

public class PlayMarkerDataWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PlayMarkerData), typeof(System.Object), null);
		L.RegFunction("New", _CreatePlayMarkerData);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("currentCell", _get_currentCell, _set_currentCell);
		L.RegVar("mouseState", _get_mouseState, _set_mouseState);
		L.EndClass();
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _CreatePlayMarkerData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an object. For example, New(3) leaves one value
			// on the stack, so count is 1 and the call raises the ctor error.
			if (count == 0)
			{
				PlayMarkerData obj = new PlayMarkerData();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: PlayMarkerData.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_currentCell(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayMarkerData obj = (PlayMarkerData)o;
			float ret = obj.currentCell;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// If ToObject found no object in slot 1 (a nil receiver), the nil-index message
			// replaces the exception text. A receiver of the wrong type still sets o, so the
			// failed cast's own message is reported instead.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index currentCell on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_mouseState(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayMarkerData obj = (PlayMarkerData)o;
			MouseState ret = obj.mouseState;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mouseState on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _set_currentCell(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayMarkerData obj = (PlayMarkerData)o;
			// luaL_checknumber raises a Lua error when slot 2 is not a number. The double it
			// returns is narrowed to float, so any precision beyond float is lost.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.currentCell = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index currentCell on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _set_mouseState(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayMarkerData obj = (PlayMarkerData)o;
			MouseState arg0 = (MouseState)ToLua.CheckObject(L, 2, typeof(MouseState));
			obj.mouseState = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mouseState on a nil value" : e.Message);
		}
	}
}
