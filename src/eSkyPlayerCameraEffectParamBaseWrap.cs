/*
 * Exposes eSkyPlayerCameraEffectParamBase to Lua. This wrapper registers only a zero-argument New
 * constructor and a __tostring metamethod, and nothing else. Register must run before Lua can
 * create the type or use it as a base class.
 */
using System;
using LuaInterface;

public class eSkyPlayerCameraEffectParamBaseWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(eSkyPlayerCameraEffectParamBase), typeof(object), null);
		L.RegFunction("New", new LuaCSFunction(eSkyPlayerCameraEffectParamBaseWrap._CreateeSkyPlayerCameraEffectParamBase));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateeSkyPlayerCameraEffectParamBase(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				eSkyPlayerCameraEffectParamBase obj = new eSkyPlayerCameraEffectParamBase();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: eSkyPlayerCameraEffectParamBase.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
