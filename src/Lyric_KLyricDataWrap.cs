/*
 * Exposes Lyric.KLyricData to Lua through ToLua. Register declares the class with one method, a
 * tostring hook and four read-only fields, and binds each one to a static callback in this class.
 * Each callback reads its arguments from the Lua stack at L and treats index 1 as the KLyricData
 * instance. It then pushes one value and returns 1, the number of results. Exceptions are caught
 * and turned into Lua errors by toluaL_exception, so they surface in the calling Lua script.
 */
using System;
using LuaInterface;

public class Lyric_KLyricDataWrap
{
	public Lyric_KLyricDataWrap()
	{
	}

	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Lyric.KLyricData), typeof(object), null);
		L.RegFunction("GetCurrentWords", new LuaCSFunction(Lyric_KLyricDataWrap.GetCurrentWords));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Passing null as the setter makes each field read-only from Lua.
		L.RegVar("kLyricIndex", new LuaCSFunction(Lyric_KLyricDataWrap.get_kLyricIndex), null);
		L.RegVar("offsetTime", new LuaCSFunction(Lyric_KLyricDataWrap.get_offsetTime), null);
		L.RegVar("duration", new LuaCSFunction(Lyric_KLyricDataWrap.get_duration), null);
		L.RegVar("words", new LuaCSFunction(Lyric_KLyricDataWrap.get_words), null);
		L.EndClass();
	}

	/// <summary>
	/// Needed so this static method can be called back from native Lua code under ahead-of-time
	/// compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentWords(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The overload is picked by argument count and types. For example,
			// obj:GetCurrentWords(true) has two arguments and pushes a List<string>, while
			// obj:GetCurrentWords(0, true) has three and pushes a single string.
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(Lyric.KLyricData), typeof(bool)))
			{
				Lyric.KLyricData kLyricData = (Lyric.KLyricData)ToLua.ToObject(L, 1);
				bool flag = LuaDLL.lua_toboolean(L, 2);
				System.Collections.Generic.List<string> currentWords = kLyricData.GetCurrentWords(flag);
				ToLua.PushObject(L, currentWords);
				result = 1;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(Lyric.KLyricData), typeof(int), typeof(bool)))
			{
				Lyric.KLyricData kLyricData = (Lyric.KLyricData)ToLua.ToObject(L, 1);
				// lua_tonumber yields a double, and the cast truncates toward zero, so 2.7 becomes
				// index 2.
				int index = (int)LuaDLL.lua_tonumber(L, 2);
				bool flag = LuaDLL.lua_toboolean(L, 3);
				string str = kLyricData.GetCurrentWords(index, flag);
				LuaDLL.lua_pushstring(L, str);
				result = 1;
			}
			else
			{
				// Any other argument count or type mix, such as one argument or a string index,
				// ends here as a Lua error naming the method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: Lyric.KLyricData.GetCurrentWords");
			}
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kLyricIndex(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver from a later failure. A
		// wrong object type at index 1 fails the cast with obj non-null, so the exception's own
		// message is reported.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Lyric.KLyricData kLyricData = (Lyric.KLyricData)obj;
			int kLyricIndex = kLyricData.kLyricIndex;
			LuaDLL.lua_pushinteger(L, kLyricIndex);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index kLyricIndex on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offsetTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Lyric.KLyricData kLyricData = (Lyric.KLyricData)obj;
			int offsetTime = kLyricData.offsetTime;
			LuaDLL.lua_pushinteger(L, offsetTime);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index offsetTime on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_duration(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Lyric.KLyricData kLyricData = (Lyric.KLyricData)obj;
			int duration = kLyricData.duration;
			LuaDLL.lua_pushinteger(L, duration);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index duration on a nil value" : exception.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_words(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Lyric.KLyricData kLyricData = (Lyric.KLyricData)obj;
			System.Collections.Generic.List<string> words = kLyricData.words;
			ToLua.PushObject(L, words);
			result = 1;
		}
		catch (Exception exception)
		{
			result = LuaDLL.toluaL_exception(L, exception, (obj == null) ? "attempt to index words on a nil value" : exception.Message);
		}
		return result;
	}
}
