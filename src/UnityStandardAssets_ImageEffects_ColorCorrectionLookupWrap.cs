/*
 * Exposes ColorCorrectionLookup to Lua scripts through the tolua LuaState API. Register must run
 * on a LuaState to bind four instance methods, the __eq and __tostring metamethods, and three
 * read-write properties to the static callbacks below. Each callback receives the raw Lua state
 * pointer and reads its arguments from the stack, with the instance at index 1. It then calls the
 * matching C# member, pushes any result, and returns how many values it pushed. Every exception is
 * caught and passed to toluaL_exception, so none leaves a callback.
 */
using System;
using LuaInterface;
using UnityEngine;

public class UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap
{
	public UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// PostEffectsBase is passed as the base type. The RegFunction and RegVar calls must sit
		// between this BeginClass and the EndClass below so that they attach to this class.
		L.BeginClass(typeof(UnityStandardAssets.ImageEffects.ColorCorrectionLookup), typeof(UnityStandardAssets.ImageEffects.PostEffectsBase), null);
		L.RegFunction("CheckResources", new LuaCSFunction(UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap.CheckResources));
		L.RegFunction("SetIdentityLut", new LuaCSFunction(UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap.SetIdentityLut));
		L.RegFunction("ValidDimensions", new LuaCSFunction(UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap.ValidDimensions));
		L.RegFunction("Convert", new LuaCSFunction(UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap.Convert));
		// __eq is Lua's equality metamethod, so a == b in Lua between two of these objects reaches
		// op_Equality.
		L.RegFunction("__eq", new LuaCSFunction(UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so Lua reads and writes of obj.shader,
		// obj.converted3DLut and obj.basedOnTempTex run the matching get_ and set_ callbacks.
		L.RegVar("shader", new LuaCSFunction(UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap.get_shader), new LuaCSFunction(UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap.set_shader));
		L.RegVar("converted3DLut", new LuaCSFunction(UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap.get_converted3DLut), new LuaCSFunction(UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap.set_converted3DLut));
		L.RegVar("basedOnTempTex", new LuaCSFunction(UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap.get_basedOnTempTex), new LuaCSFunction(UnityStandardAssets_ImageEffects_ColorCorrectionLookupWrap.set_basedOnTempTex));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as one that native Lua code calls back into, which
	/// ahead-of-time compiled builds need for static delegates handed to native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckResources(IntPtr L)
	{
		int result;
		try
		{
			// The count of 1 covers only the instance, so Lua is expected to call this with colon
			// syntax, as in obj:CheckResources(); an extra or missing argument fails this check.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that index 1 holds a ColorCorrectionLookup before the cast. The
			// property callbacks below use ToObject with no type check.
			UnityStandardAssets.ImageEffects.ColorCorrectionLookup colorCorrectionLookup = (UnityStandardAssets.ImageEffects.ColorCorrectionLookup)ToLua.CheckObject(L, 1, typeof(UnityStandardAssets.ImageEffects.ColorCorrectionLookup));
			bool b = colorCorrectionLookup.CheckResources();
			LuaDLL.lua_pushboolean(L, b);
			// Returning 1 tells Lua that exactly one value, the pushed boolean, is the call's
			// result.
			result = 1;
		}
		catch (Exception e)
		{
			// Passing null gives toluaL_exception no custom message, unlike the property
			// callbacks, which supply a nil-index message.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetIdentityLut(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityStandardAssets.ImageEffects.ColorCorrectionLookup colorCorrectionLookup = (UnityStandardAssets.ImageEffects.ColorCorrectionLookup)ToLua.CheckObject(L, 1, typeof(UnityStandardAssets.ImageEffects.ColorCorrectionLookup));
			colorCorrectionLookup.SetIdentityLut();
			// Returning 0 means the call yields no value in Lua, which matches the void
			// SetIdentityLut.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ValidDimensions(IntPtr L)
	{
		int result;
		try
		{
			// The two arguments are the instance and the texture to test, as in
			// obj:ValidDimensions(tex).
			ToLua.CheckArgsCount(L, 2);
			UnityStandardAssets.ImageEffects.ColorCorrectionLookup colorCorrectionLookup = (UnityStandardAssets.ImageEffects.ColorCorrectionLookup)ToLua.CheckObject(L, 1, typeof(UnityStandardAssets.ImageEffects.ColorCorrectionLookup));
			Texture2D tex = (Texture2D)ToLua.CheckUnityObject(L, 2, typeof(Texture2D));
			bool b = colorCorrectionLookup.ValidDimensions(tex);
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
	private static int Convert(IntPtr L)
	{
		int result;
		try
		{
			// The three arguments are the instance, the 2D source texture and a path string.
			// Convert returns nothing, so the result count below is 0.
			ToLua.CheckArgsCount(L, 3);
			UnityStandardAssets.ImageEffects.ColorCorrectionLookup colorCorrectionLookup = (UnityStandardAssets.ImageEffects.ColorCorrectionLookup)ToLua.CheckObject(L, 1, typeof(UnityStandardAssets.ImageEffects.ColorCorrectionLookup));
			Texture2D temp2DTex = (Texture2D)ToLua.CheckUnityObject(L, 2, typeof(Texture2D));
			string path = ToLua.CheckString(L, 3);
			colorCorrectionLookup.Convert(temp2DTex, path);
			result = 0;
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
			// Both operands are cast to UnityEngine.Object, so the comparison uses Unity's
			// overloaded ==, under which a destroyed object compares equal to null. An operand
			// that is not a UnityEngine.Object makes the cast throw InvalidCastException, which
			// the catch reports.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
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
	private static int get_shader(IntPtr L)
	{
		// obj is declared before the try so that the catch can tell a nil receiver apart from
		// other failures.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityStandardAssets.ImageEffects.ColorCorrectionLookup colorCorrectionLookup = (UnityStandardAssets.ImageEffects.ColorCorrectionLookup)obj;
			// If index 1 holds nil, ToObject gives null and the cast of null succeeds, so reading
			// shader throws NullReferenceException. The catch then sees obj == null and reports
			// "attempt to index shader on a nil value" instead of the raw message.
			Shader shader = colorCorrectionLookup.shader;
			ToLua.Push(L, shader);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index shader on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_converted3DLut(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityStandardAssets.ImageEffects.ColorCorrectionLookup colorCorrectionLookup = (UnityStandardAssets.ImageEffects.ColorCorrectionLookup)obj;
			Texture3D converted3DLut = colorCorrectionLookup.converted3DLut;
			ToLua.Push(L, converted3DLut);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index converted3DLut on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_basedOnTempTex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityStandardAssets.ImageEffects.ColorCorrectionLookup colorCorrectionLookup = (UnityStandardAssets.ImageEffects.ColorCorrectionLookup)obj;
			// basedOnTempTex is a string, so it goes back through lua_pushstring, while the Unity
			// objects in the other getters go through ToLua.Push.
			string s = colorCorrectionLookup.basedOnTempTex;
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index basedOnTempTex on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_shader(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityStandardAssets.ImageEffects.ColorCorrectionLookup colorCorrectionLookup = (UnityStandardAssets.ImageEffects.ColorCorrectionLookup)obj;
			// The receiver at index 1 is not type-checked, but the new value at index 2 must pass
			// CheckUnityObject as a Shader.
			Shader shader = (Shader)ToLua.CheckUnityObject(L, 2, typeof(Shader));
			colorCorrectionLookup.shader = shader;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index shader on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_converted3DLut(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityStandardAssets.ImageEffects.ColorCorrectionLookup colorCorrectionLookup = (UnityStandardAssets.ImageEffects.ColorCorrectionLookup)obj;
			Texture3D converted3DLut = (Texture3D)ToLua.CheckUnityObject(L, 2, typeof(Texture3D));
			// This assignment is the first point that dereferences obj, so a nil receiver throws
			// here and gets the converted3DLut nil-index message.
			colorCorrectionLookup.converted3DLut = converted3DLut;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index converted3DLut on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_basedOnTempTex(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityStandardAssets.ImageEffects.ColorCorrectionLookup colorCorrectionLookup = (UnityStandardAssets.ImageEffects.ColorCorrectionLookup)obj;
			string basedOnTempTex = ToLua.CheckString(L, 2);
			// As in the other setters, a nil receiver throws on this assignment, and the catch
			// reports "attempt to index basedOnTempTex on a nil value".
			colorCorrectionLookup.basedOnTempTex = basedOnTempTex;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index basedOnTempTex on a nil value" : e.Message);
		}
		return result;
	}
}
