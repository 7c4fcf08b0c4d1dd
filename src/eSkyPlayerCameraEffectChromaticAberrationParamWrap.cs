/*
 * Exposes the chromatic aberration parameter class to Lua under the camera-effect parameter base,
 * with a constructor that takes no arguments and two read/write properties. spectralTexture
 * crosses as a Unity Texture2D object and intensity crosses as a Lua number. Getters take the
 * instance from slot 1 and push one value. Setters take the instance from slot 1 and the new value
 * from slot 2, and push nothing. A nil instance is reported as indexing the property on a nil
 * value; other failures pass on the exception's message.
 */
using System;
using LuaInterface;
using UnityEngine;

public class eSkyPlayerCameraEffectChromaticAberrationParamWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(eSkyPlayerCameraEffectChromaticAberrationParam), typeof(eSkyPlayerCameraEffectParamBase), (string)null);
		L.RegFunction("New", _CreateeSkyPlayerCameraEffectChromaticAberrationParam);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// spectralTexture is typed Texture2D, which is narrower than the Texture used for the
		// bloom lens-dirt texture.
		L.RegVar("spectralTexture", get_spectralTexture, set_spectralTexture);
		L.RegVar("intensity", get_intensity, set_intensity);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateeSkyPlayerCameraEffectChromaticAberrationParam(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Any argument count other than zero raises the constructor error instead of building
			// an instance.
			if (num == 0)
			{
				eSkyPlayerCameraEffectChromaticAberrationParam o2 = new eSkyPlayerCameraEffectChromaticAberrationParam();
				ToLua.PushObject(L, (object)o2);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: eSkyPlayerCameraEffectChromaticAberrationParam.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (string)null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_spectralTexture(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			// A nil slot 1 gives a null o; the cast passes and the field read throws, which the
			// catch reports as the nil-index message.
			eSkyPlayerCameraEffectChromaticAberrationParam eSkyPlayerCameraEffectChromaticAberrationParam = (eSkyPlayerCameraEffectChromaticAberrationParam)o;
			Texture2D spectralTexture = eSkyPlayerCameraEffectChromaticAberrationParam.spectralTexture;
			// The upcast routes the texture through tolua's UnityEngine.Object push.
			ToLua.Push(L, (UnityEngine.Object)spectralTexture);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index spectralTexture on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_intensity(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectChromaticAberrationParam eSkyPlayerCameraEffectChromaticAberrationParam = (eSkyPlayerCameraEffectChromaticAberrationParam)o;
			float intensity = eSkyPlayerCameraEffectChromaticAberrationParam.intensity;
			LuaDLL.lua_pushnumber(L, intensity);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index intensity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_spectralTexture(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectChromaticAberrationParam eSkyPlayerCameraEffectChromaticAberrationParam = (eSkyPlayerCameraEffectChromaticAberrationParam)o;
			// Slot 2 must pass the Texture2D check, and the explicit cast follows it. Either
			// failure throws before the assignment, so the old texture stays.
			Texture2D spectralTexture = (Texture2D)ToLua.CheckUnityObject(L, 2, typeof(Texture2D));
			eSkyPlayerCameraEffectChromaticAberrationParam.spectralTexture = spectralTexture;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index spectralTexture on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_intensity(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectChromaticAberrationParam eSkyPlayerCameraEffectChromaticAberrationParam = (eSkyPlayerCameraEffectChromaticAberrationParam)o;
			// The Lua number is narrowed from double to float, so 0.3 is stored as about
			// 0.300000012.
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			eSkyPlayerCameraEffectChromaticAberrationParam.intensity = num;
			// Returning 0 means the setter leaves no results for Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index intensity on a nil value" : e.Message);
		}
	}
}
