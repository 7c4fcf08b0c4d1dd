/*
 * Binds ScreenOverlay to Lua in the same shape as the ColorCorrectionLookup wrapper. Register
 * attaches CheckResources, the __eq and __tostring metamethods and four read-write properties to
 * static callbacks. The method callbacks type-check the receiver with CheckObject. The property
 * callbacks fetch it with ToObject and rely on the catch to turn a nil receiver into an "attempt
 * to index ... on a nil value" message. Each callback returns the count of values it left on the
 * Lua stack: 1 for CheckResources, op_Equality and the getters, 0 for the setters.
 */
using System;
using LuaInterface;
using UnityEngine;

public class UnityStandardAssets_ImageEffects_ScreenOverlayWrap
{
	public UnityStandardAssets_ImageEffects_ScreenOverlayWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// BeginClass ties the Lua class to ScreenOverlay with PostEffectsBase as its base, and the
		// registrations up to EndClass belong to it.
		L.BeginClass(typeof(UnityStandardAssets.ImageEffects.ScreenOverlay), typeof(UnityStandardAssets.ImageEffects.PostEffectsBase), null);
		L.RegFunction("CheckResources", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlayWrap.CheckResources));
		L.RegFunction("__eq", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlayWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// blendMode holds an OverlayBlendMode. The enum's named constants and IntToEnum are
		// registered by the separate enum wrapper.
		L.RegVar("blendMode", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlayWrap.get_blendMode), new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlayWrap.set_blendMode));
		L.RegVar("intensity", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlayWrap.get_intensity), new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlayWrap.set_intensity));
		L.RegVar("texture", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlayWrap.get_texture), new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlayWrap.set_texture));
		L.RegVar("overlayShader", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlayWrap.get_overlayShader), new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlayWrap.set_overlayShader));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckResources(IntPtr L)
	{
		int result;
		try
		{
			// Only the instance is expected, as in obj:CheckResources().
			ToLua.CheckArgsCount(L, 1);
			UnityStandardAssets.ImageEffects.ScreenOverlay screenOverlay = (UnityStandardAssets.ImageEffects.ScreenOverlay)ToLua.CheckObject(L, 1, typeof(UnityStandardAssets.ImageEffects.ScreenOverlay));
			bool b = screenOverlay.CheckResources();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both sides are typed UnityEngine.Object, so Unity's overloaded == applies. A
			// destroyed overlay therefore equals nil, and two references to the same object
			// compare true.
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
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
		object obj = null;
		int result;
		try
		{
			// If index 1 holds nil, obj stays null and the cast passes, so reading blendMode
			// throws NullReferenceException. The catch reports that as "attempt to index blendMode
			// on a nil value".
			obj = ToLua.ToObject(L, 1);
			UnityStandardAssets.ImageEffects.ScreenOverlay screenOverlay = (UnityStandardAssets.ImageEffects.ScreenOverlay)obj;
			// The enum value takes the name e, so the exception variable below is e2.
			UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode e = screenOverlay.blendMode;
			ToLua.Push(L, e);
			result = 1;
		}
		catch (Exception e2)
		{
			result = LuaDLL.toluaL_exception(L, e2, (obj == null) ? "attempt to index blendMode on a nil value" : e2.Message);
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
			UnityStandardAssets.ImageEffects.ScreenOverlay screenOverlay = (UnityStandardAssets.ImageEffects.ScreenOverlay)obj;
			float n = screenOverlay.intensity;
			// lua_pushnumber widens the float to a double. For example, 0.5f reads back in Lua as
			// exactly 0.5, but 0.1f reads back as about 0.10000000149.
			LuaDLL.lua_pushnumber(L, n);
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
			UnityStandardAssets.ImageEffects.ScreenOverlay screenOverlay = (UnityStandardAssets.ImageEffects.ScreenOverlay)obj;
			Texture2D texture = screenOverlay.texture;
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
	private static int get_overlayShader(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityStandardAssets.ImageEffects.ScreenOverlay screenOverlay = (UnityStandardAssets.ImageEffects.ScreenOverlay)obj;
			Shader overlayShader = screenOverlay.overlayShader;
			ToLua.Push(L, overlayShader);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index overlayShader on a nil value" : e.Message);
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
			UnityStandardAssets.ImageEffects.ScreenOverlay screenOverlay = (UnityStandardAssets.ImageEffects.ScreenOverlay)obj;
			// The new value is read with CheckObject as an OverlayBlendMode object, the same form
			// that get_blendMode and the enum wrapper push. A plain Lua number can first be
			// converted with the enum wrapper's IntToEnum.
			UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode blendMode = (UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode)ToLua.CheckObject(L, 2, typeof(UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode));
			screenOverlay.blendMode = blendMode;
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
			UnityStandardAssets.ImageEffects.ScreenOverlay screenOverlay = (UnityStandardAssets.ImageEffects.ScreenOverlay)obj;
			// luaL_checknumber returns a double, and the cast narrows it to float. For example,
			// 0.1 from Lua is stored as 0.1f, roughly 0.100000001.
			float intensity = (float)LuaDLL.luaL_checknumber(L, 2);
			screenOverlay.intensity = intensity;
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
			UnityStandardAssets.ImageEffects.ScreenOverlay screenOverlay = (UnityStandardAssets.ImageEffects.ScreenOverlay)obj;
			// Index 2 must pass CheckUnityObject as a Texture2D before it replaces the overlay
			// texture, and a nil receiver only fails on the assignment below.
			Texture2D texture = (Texture2D)ToLua.CheckUnityObject(L, 2, typeof(Texture2D));
			screenOverlay.texture = texture;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index texture on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_overlayShader(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityStandardAssets.ImageEffects.ScreenOverlay screenOverlay = (UnityStandardAssets.ImageEffects.ScreenOverlay)obj;
			Shader overlayShader = (Shader)ToLua.CheckUnityObject(L, 2, typeof(Shader));
			screenOverlay.overlayShader = overlayShader;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index overlayShader on a nil value" : e.Message);
		}
		return result;
	}
}
