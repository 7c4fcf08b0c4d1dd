/*
 * Exposes the bloom parameter class to Lua as a subclass of the camera-effect parameter base, with
 * a constructor that takes no arguments and seven read/write properties. Each property is a
 * getter/setter pair registered through RegVar: a getter treats slot 1 as the instance and pushes
 * the field, and a setter also reads the new value from slot 2. Floats cross as Lua numbers, the
 * flag crosses as a Lua boolean and the texture crosses as a Unity object. When slot 1 is nil,
 * errors report indexing that property on a nil value; other failures pass on the exception's own
 * message.
 */
using System;
using LuaInterface;
using UnityEngine;

public class eSkyPlayerCameraEffectBloomParamWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(eSkyPlayerCameraEffectBloomParam), typeof(eSkyPlayerCameraEffectParamBase), (string)null);
		L.RegFunction("New", _CreateeSkyPlayerCameraEffectBloomParam);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Lua reading p.intensity calls get_intensity, and p.intensity = x calls set_intensity
		// with p in slot 1 and x in slot 2. The same holds for every RegVar here.
		L.RegVar("intensity", get_intensity, set_intensity);
		L.RegVar("threshold", get_threshold, set_threshold);
		L.RegVar("softKnee", get_softKnee, set_softKnee);
		L.RegVar("radius", get_radius, set_radius);
		L.RegVar("antiFlicker", get_antiFlicker, set_antiFlicker);
		L.RegVar("lenDirtIntensity", get_lenDirtIntensity, set_lenDirtIntensity);
		L.RegVar("lenDirtTexture", get_lenDirtTexture, set_lenDirtTexture);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateeSkyPlayerCameraEffectBloomParam(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Only a call with no arguments builds an instance; any argument makes New raise the
			// constructor error.
			if (num == 0)
			{
				eSkyPlayerCameraEffectBloomParam o2 = new eSkyPlayerCameraEffectBloomParam();
				ToLua.PushObject(L, (object)o2);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: eSkyPlayerCameraEffectBloomParam.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (string)null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_intensity(IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver apart from other
		// failures.
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			// If slot 1 is nil, o is null, the cast succeeds and the field read throws
			// NullReferenceException, which is reported as indexing intensity on a nil value. If
			// slot 1 holds another type, the cast throws InvalidCastException and its message is
			// used.
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			float intensity = eSkyPlayerCameraEffectBloomParam.intensity;
			// The float widens exactly to the double that lua_pushnumber takes, so Lua sees the
			// stored value unchanged.
			LuaDLL.lua_pushnumber(L, intensity);
			// Returning 1 tells Lua that the getter left one value on the stack.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index intensity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_threshold(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			float threshold = eSkyPlayerCameraEffectBloomParam.threshold;
			LuaDLL.lua_pushnumber(L, threshold);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index threshold on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_softKnee(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			float softKnee = eSkyPlayerCameraEffectBloomParam.softKnee;
			LuaDLL.lua_pushnumber(L, softKnee);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index softKnee on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_radius(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			float radius = eSkyPlayerCameraEffectBloomParam.radius;
			LuaDLL.lua_pushnumber(L, radius);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index radius on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_antiFlicker(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			bool antiFlicker = eSkyPlayerCameraEffectBloomParam.antiFlicker;
			// Pushed as a Lua boolean, so Lua sees true or false rather than a number.
			LuaDLL.lua_pushboolean(L, antiFlicker);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index antiFlicker on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lenDirtIntensity(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			float lenDirtIntensity = eSkyPlayerCameraEffectBloomParam.lenDirtIntensity;
			LuaDLL.lua_pushnumber(L, lenDirtIntensity);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index lenDirtIntensity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lenDirtTexture(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			Texture lenDirtTexture = eSkyPlayerCameraEffectBloomParam.lenDirtTexture;
			// The texture is upcast so it goes through tolua's UnityEngine.Object push path.
			ToLua.Push(L, (UnityEngine.Object)lenDirtTexture);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index lenDirtTexture on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_intensity(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			// luaL_checknumber raises a Lua error if slot 2 is not a number. The double is then
			// narrowed to float, so 0.1 is stored as the nearest float, about 0.100000001.
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			eSkyPlayerCameraEffectBloomParam.intensity = num;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index intensity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_threshold(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			eSkyPlayerCameraEffectBloomParam.threshold = num;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index threshold on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_softKnee(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			eSkyPlayerCameraEffectBloomParam.softKnee = num;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index softKnee on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_radius(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			eSkyPlayerCameraEffectBloomParam.radius = num;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index radius on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_antiFlicker(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			// Slot 2 is read through luaL_checkboolean before the field is touched, so a failed
			// check leaves antiFlicker unchanged.
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			eSkyPlayerCameraEffectBloomParam.antiFlicker = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index antiFlicker on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lenDirtIntensity(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			eSkyPlayerCameraEffectBloomParam.lenDirtIntensity = num;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index lenDirtIntensity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lenDirtTexture(IntPtr L)
	{
		object o = null;
		try
		{
			// The same nil-receiver reporting applies here: a nil slot 1 fails only at the
			// assignment below.
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectBloomParam eSkyPlayerCameraEffectBloomParam = (eSkyPlayerCameraEffectBloomParam)o;
			// Slot 2 is validated against Texture before the field is replaced, so a rejected
			// value leaves the previous texture in place.
			Texture lenDirtTexture = (Texture)ToLua.CheckUnityObject(L, 2, typeof(Texture));
			eSkyPlayerCameraEffectBloomParam.lenDirtTexture = lenDirtTexture;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index lenDirtTexture on a nil value" : e.Message);
		}
	}
}
