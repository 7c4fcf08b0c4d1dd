/*
 * Exposes eSkyPlayerCameraEffectScreenOverlayParam to Lua as a class whose base is the parameter
 * base type, with a zero-argument New and three read/write properties: blendMode, intensity and
 * texture. Register pairs each property name with a getter and a setter callback, and ToLua
 * invokes these when Lua reads or assigns the field. Each accessor takes the object from stack
 * slot 1. Setters take the new value from slot 2 and return no results, while getters push one
 * value. Failures become Lua errors, with a nil-specific message when the object itself is
 * missing.
 */
using System;
using LuaInterface;

public class eSkyPlayerCameraEffectScreenOverlayParamWrap
{
	public static void Register(LuaState L)
	{
		// Naming the base type links this Lua class to the class registered in
		// eSkyPlayerCameraEffectParamBaseWrap.
		L.BeginClass(typeof(eSkyPlayerCameraEffectScreenOverlayParam), typeof(eSkyPlayerCameraEffectParamBase), null);
		L.RegFunction("New", new LuaCSFunction(eSkyPlayerCameraEffectScreenOverlayParamWrap._CreateeSkyPlayerCameraEffectScreenOverlayParam));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar binds a property name to a getter first and a setter second. A Lua read such as
		// p.blendMode runs get_blendMode, and an assignment such as p.blendMode = 2 runs
		// set_blendMode.
		L.RegVar("blendMode", new LuaCSFunction(eSkyPlayerCameraEffectScreenOverlayParamWrap.get_blendMode), new LuaCSFunction(eSkyPlayerCameraEffectScreenOverlayParamWrap.set_blendMode));
		L.RegVar("intensity", new LuaCSFunction(eSkyPlayerCameraEffectScreenOverlayParamWrap.get_intensity), new LuaCSFunction(eSkyPlayerCameraEffectScreenOverlayParamWrap.set_intensity));
		L.RegVar("texture", new LuaCSFunction(eSkyPlayerCameraEffectScreenOverlayParamWrap.get_texture), new LuaCSFunction(eSkyPlayerCameraEffectScreenOverlayParamWrap.set_texture));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateeSkyPlayerCameraEffectScreenOverlayParam(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				eSkyPlayerCameraEffectScreenOverlayParam obj = new eSkyPlayerCameraEffectScreenOverlayParam();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: eSkyPlayerCameraEffectScreenOverlayParam.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_blendMode(IntPtr L)
	{
		// Declared outside the try so the catch can check whether the object was found.
		object obj = null;
		int result;
		try
		{
			// ToObject fetches slot 1 without a type check, unlike CheckObject in the manager
			// wrappers. A value of the wrong type fails at the cast below with an
			// InvalidCastException.
			obj = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectScreenOverlayParam eSkyPlayerCameraEffectScreenOverlayParam = (eSkyPlayerCameraEffectScreenOverlayParam)obj;
			// If slot 1 is nil, obj is null and the cast still succeeds, so this field read throws
			// a NullReferenceException. The catch then reports that as a nil-index error.
			int blendMode = eSkyPlayerCameraEffectScreenOverlayParam.blendMode;
			LuaDLL.lua_pushinteger(L, blendMode);
			result = 1;
		}
		catch (Exception e)
		{
			// A null obj produces the fixed message about indexing blendMode on a nil value. Any
			// other failure passes on the exception's own message.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index blendMode on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_intensity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectScreenOverlayParam eSkyPlayerCameraEffectScreenOverlayParam = (eSkyPlayerCameraEffectScreenOverlayParam)obj;
			float intensity = eSkyPlayerCameraEffectScreenOverlayParam.intensity;
			// The float is widened to double for lua_pushnumber, so Lua sees a float number,
			// whereas blendMode above is pushed as an integer.
			LuaDLL.lua_pushnumber(L, (double)intensity);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index intensity on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_texture(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectScreenOverlayParam eSkyPlayerCameraEffectScreenOverlayParam = (eSkyPlayerCameraEffectScreenOverlayParam)obj;
            UnityEngine.Texture2D texture = eSkyPlayerCameraEffectScreenOverlayParam.texture;
			// The texture goes through Push, the Unity-object path, unlike the numeric fields,
			// which use the raw LuaDLL push calls.
			ToLua.Push(L, texture);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index texture on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_blendMode(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectScreenOverlayParam eSkyPlayerCameraEffectScreenOverlayParam = (eSkyPlayerCameraEffectScreenOverlayParam)obj;
			// The new value is read as a Lua number and truncated to int, so 1.8 stores 1. A
			// non-numeric value raises a Lua error before the assignment runs, so the field keeps
			// its old value.
			int blendMode = (int)LuaDLL.luaL_checknumber(L, 2);
			eSkyPlayerCameraEffectScreenOverlayParam.blendMode = blendMode;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index blendMode on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_intensity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectScreenOverlayParam eSkyPlayerCameraEffectScreenOverlayParam = (eSkyPlayerCameraEffectScreenOverlayParam)obj;
			// Stored as a float after narrowing from the double that Lua provides.
			float intensity = (float)LuaDLL.luaL_checknumber(L, 2);
			eSkyPlayerCameraEffectScreenOverlayParam.intensity = intensity;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index intensity on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_texture(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectScreenOverlayParam eSkyPlayerCameraEffectScreenOverlayParam = (eSkyPlayerCameraEffectScreenOverlayParam)obj;
            // CheckUnityObject validates slot 2 against Texture2D before the assignment, so
            // another Unity object type raises an error instead of being stored.
            UnityEngine.Texture2D texture = (UnityEngine.Texture2D)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Texture2D));
			eSkyPlayerCameraEffectScreenOverlayParam.texture = texture;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index texture on a nil value" : e.Message);
		}
		return result;
	}
}
