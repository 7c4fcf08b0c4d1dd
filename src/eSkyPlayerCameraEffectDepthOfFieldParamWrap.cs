/*
 * Exposes eSkyPlayerCameraEffectDepthOfFieldParam to Lua through ToLua. Register declares the
 * class with eSkyPlayerCameraEffectParamBase as its base, then binds a no-argument constructor,
 * string conversion, and five fields, each backed by a getter and setter callback. Every callback
 * reads the target object from stack slot 1, and setters read the new value from slot 2. Getters
 * push one value and return 1, setters return 0, and exceptions go to toluaL_exception so they
 * surface as Lua errors. Register must run before Lua code can call New or touch these fields.
 */
using System;
using LuaInterface;

public class eSkyPlayerCameraEffectDepthOfFieldParamWrap
{
	public static void Register(LuaState L)
	{
		// Naming the base type lets Lua reach members registered for
		// eSkyPlayerCameraEffectParamBase; everything registered before EndClass attaches to this
		// class, so EndClass must stay last.
		L.BeginClass(typeof(eSkyPlayerCameraEffectDepthOfFieldParam), typeof(eSkyPlayerCameraEffectParamBase), null);
		L.RegFunction("New", _CreateeSkyPlayerCameraEffectDepthOfFieldParam);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a Lua field name with its getter and setter, so reading
		// obj.focusDistance in Lua calls get_focusDistance and assigning it calls
		// set_focusDistance.
		L.RegVar("focusDistance", get_focusDistance, set_focusDistance);
		L.RegVar("aperture", get_aperture, set_aperture);
		L.RegVar("focalLength", get_focalLength, set_focalLength);
		L.RegVar("useCameraFov", get_useCameraFov, set_useCameraFov);
		L.RegVar("kernelSize", get_kernelSize, set_kernelSize);
		L.EndClass();
	}

	/// <summary>
	/// Marks the static method as a callback that native Lua code invokes through a function
	/// pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateeSkyPlayerCameraEffectDepthOfFieldParam(IntPtr L)
	{
		try
		{
			// lua_gettop returns how many arguments Lua passed; only a count of 0 builds an
			// object, so a call like New(5) falls through to luaL_throw.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				eSkyPlayerCameraEffectDepthOfFieldParam obj = new eSkyPlayerCameraEffectDepthOfFieldParam();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: eSkyPlayerCameraEffectDepthOfFieldParam.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_focusDistance(IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver, reported as indexing
		// a nil value, from other failures, which keep the exception's own message.
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			// If slot 1 holds an object of another type, this cast throws InvalidCastException and
			// the catch reports its message.
			eSkyPlayerCameraEffectDepthOfFieldParam obj = (eSkyPlayerCameraEffectDepthOfFieldParam)o;
			float ret = obj.focusDistance;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index focusDistance on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_aperture(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectDepthOfFieldParam obj = (eSkyPlayerCameraEffectDepthOfFieldParam)o;
			float ret = obj.aperture;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index aperture on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_focalLength(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectDepthOfFieldParam obj = (eSkyPlayerCameraEffectDepthOfFieldParam)o;
			float ret = obj.focalLength;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index focalLength on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useCameraFov(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectDepthOfFieldParam obj = (eSkyPlayerCameraEffectDepthOfFieldParam)o;
			bool ret = obj.useCameraFov;
			// The C# bool maps directly to a Lua boolean.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index useCameraFov on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_kernelSize(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectDepthOfFieldParam obj = (eSkyPlayerCameraEffectDepthOfFieldParam)o;
			int ret = obj.kernelSize;
			// kernelSize is pushed as a Lua integer rather than a float number.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kernelSize on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_focusDistance(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectDepthOfFieldParam obj = (eSkyPlayerCameraEffectDepthOfFieldParam)o;
			// luaL_checknumber raises a Lua error when slot 2 is not a number; the double it
			// returns is narrowed to float, so precision beyond float range is lost.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.focusDistance = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index focusDistance on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_aperture(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectDepthOfFieldParam obj = (eSkyPlayerCameraEffectDepthOfFieldParam)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.aperture = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index aperture on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_focalLength(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectDepthOfFieldParam obj = (eSkyPlayerCameraEffectDepthOfFieldParam)o;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.focalLength = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index focalLength on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useCameraFov(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectDepthOfFieldParam obj = (eSkyPlayerCameraEffectDepthOfFieldParam)o;
			// Slot 2 must be a Lua boolean for this check to pass.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.useCameraFov = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index useCameraFov on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_kernelSize(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			eSkyPlayerCameraEffectDepthOfFieldParam obj = (eSkyPlayerCameraEffectDepthOfFieldParam)o;
			// The Lua number is read as a double and cast to int, which truncates toward zero: 3.7
			// becomes 3 and -2.5 becomes -2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.kernelSize = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// As in the other setters, the nil message applies only when slot 1 could not yield an
			// object.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index kernelSize on a nil value" : e.Message);
		}
	}
}
