/*
 * Binds PickPhotoUtil to Lua as a class with a parameterless constructor, a three-argument
 * PickPhoto call and a string-returning GetPhotoURL. Each callback checks its arguments on the Lua
 * stack, calls the C# member, pushes any result and returns how many values it pushed. A C#
 * exception is turned into a Lua error instead of escaping.
 */
using LuaInterface;
using System;

public class PickPhotoUtilWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PickPhotoUtil), typeof(object), null);
		L.RegFunction("PickPhoto", new LuaCSFunction(PickPhotoUtilWrap.PickPhoto));
		L.RegFunction("GetPhotoURL", new LuaCSFunction(PickPhotoUtilWrap.GetPhotoURL));
		L.RegFunction("New", new LuaCSFunction(PickPhotoUtilWrap._CreatePickPhotoUtil));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreatePickPhotoUtil(IntPtr L)
	{
		int result;
		try
		{
			// The constructor accepts only an empty argument list, and any arguments at all raise
			// a Lua error naming PickPhotoUtil.New.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				PickPhotoUtil o = new PickPhotoUtil();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: PickPhotoUtil.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PickPhoto(IntPtr L)
	{
		int result;
		try
		{
			// Exactly three arguments are required: the enum value first, then two numbers
			// truncated to int, so 2.9 becomes 2.
			ToLua.CheckArgsCount(L, 3);
			PickPhotoType pickPhotoType = (PickPhotoType)ToLua.CheckObject(L, 1, typeof(PickPhotoType));
			int maxSize = (int)LuaDLL.luaL_checknumber(L, 2);
			int cutAspectRatio = (int)LuaDLL.luaL_checknumber(L, 3);
			PickPhotoUtil.PickPhoto(pickPhotoType, maxSize, cutAspectRatio);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPhotoURL(IntPtr L)
	{
		int result;
		try
		{
			// Takes no arguments, and the URL string is pushed as the single return value.
			ToLua.CheckArgsCount(L, 0);
			string photoURL = PickPhotoUtil.GetPhotoURL();
			LuaDLL.lua_pushstring(L, photoURL);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
