/*
 * Exposes Lyric.KWordData to Lua as a class with five properties. Only kLyricData is writable, and
 * the other four are registered with no setter. Each getter pushes a Lua value that fits the C#
 * type: integers go through lua_pushinteger, the word through lua_pushstring and the KLyricData
 * through PushObject. No New entry is registered, so Lua gets instances only from C#, for example
 * as the argument of the Action<KWordData> stored in KRCPlayer.KWordChanged.
 */
using System;
using LuaInterface;

public class Lyric_KWordDataWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(global::Lyric.KWordData), typeof(System.Object), null);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		L.RegVar("kLyricData", (LuaInterface.LuaCSFunction)get_kLyricData, (LuaInterface.LuaCSFunction)set_kLyricData);
		// A null setter means Lua is given no way to assign kwordIndex, and the same holds for the
		// three properties after it.
		L.RegVar("kwordIndex", (LuaInterface.LuaCSFunction)get_kwordIndex, null);
		L.RegVar("offsetTime", (LuaInterface.LuaCSFunction)get_offsetTime, null);
		L.RegVar("duration", (LuaInterface.LuaCSFunction)get_duration, null);
		L.RegVar("word", (LuaInterface.LuaCSFunction)get_word, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_kLyricData(System.IntPtr L)
	{
		// Declaring o before the try lets the catch report a nil receiver as an index error rather
		// than passing on the exception text.
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Lyric.KWordData obj = (Lyric.KWordData)o;
			Lyric.KLyricData ret = obj.kLyricData;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kLyricData on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_kwordIndex(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Lyric.KWordData obj = (Lyric.KWordData)o;
			int ret = obj.kwordIndex;
			// kwordIndex is pushed as a Lua integer, and offsetTime and duration below are pushed
			// the same way.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kwordIndex on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_offsetTime(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Lyric.KWordData obj = (Lyric.KWordData)o;
			int ret = obj.offsetTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index offsetTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_duration(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Lyric.KWordData obj = (Lyric.KWordData)o;
			int ret = obj.duration;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index duration on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_word(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Lyric.KWordData obj = (Lyric.KWordData)o;
			string ret = obj.word;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index word on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_kLyricData(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Lyric.KWordData obj = (Lyric.KWordData)o;
			// CheckObject raises a Lua error unless slot 2 holds a KLyricData, so a wrong type
			// never reaches the field.
			Lyric.KLyricData arg0 = (Lyric.KLyricData)LuaInterface.ToLua.CheckObject(L, 2, typeof(Lyric.KLyricData));
			obj.kLyricData = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kLyricData on a nil value" : e.Message);
		}
	}
}
