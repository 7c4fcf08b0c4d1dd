/*
 * Exposes the PrefabLightmapData MonoBehaviour to Lua: two no-argument methods for saving and
 * loading lightmap data, equality, string conversion, one static delegate field and four instance
 * fields. Instance accessors find the component in stack slot 1. Getters then push the field and
 * return one result, and setters store the value from slot 2 and return none. The static
 * onShaderFind has no receiver, so its accessors report plain exceptions. Its setter accepts
 * either a Lua function, which it wraps into a Func<string, Shader>, or an existing delegate
 * object.
 */
using System;
using LuaInterface;

public class PrefabLightmapDataWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PrefabLightmapData), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SaveLightmap", _SaveLightmap);
		L.RegFunction("LoadLightmap", _LoadLightmap);
		// Mapping __eq sends Lua's == on two of these userdata values through _op_Equality rather
		// than plain identity.
		L.RegFunction("__eq", _op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("onShaderFind", _get_onShaderFind, _set_onShaderFind);
		L.RegVar("m_RendererInfo", _get_m_RendererInfo, _set_m_RendererInfo);
		L.RegVar("lightmapsMode", _get_lightmapsMode, _set_lightmapsMode);
		L.RegVar("lightmapFar", _get_lightmapFar, _set_lightmapFar);
		L.RegVar("lightmapNear", _get_lightmapNear, _set_lightmapNear);
		L.EndClass();
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _SaveLightmap(IntPtr L)
	{
		try
		{
			// CheckArgsCount requires exactly one argument, the component itself, as in
			// obj:SaveLightmap(). Any other count raises an error before the method runs.
			ToLua.CheckArgsCount(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)ToLua.CheckObject(L, 1, typeof(PrefabLightmapData));
			obj.SaveLightmap();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _LoadLightmap(IntPtr L)
	{
		try
		{
			// This uses the same one-argument rule as SaveLightmap, and it returns 0 because
			// nothing is pushed back to Lua.
			ToLua.CheckArgsCount(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)ToLua.CheckObject(L, 1, typeof(PrefabLightmapData));
			obj.LoadLightmap();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject turns a nil argument into null instead of rejecting it, so a component
			// compared with nil still reaches the comparison.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == treats a destroyed object as equal to null, so a
			// destroyed component compares equal to nil here.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_onShaderFind(IntPtr L)
	{
		try
		{
			// The field is static, so no receiver is read from the stack and a failure reports the
			// exception's own message.
			ToLua.Push(L, PrefabLightmapData.onShaderFind);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_m_RendererInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			System.Collections.Generic.List<PrefabLightmapData.RendererInfo> ret = obj.m_RendererInfo;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_RendererInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_lightmapsMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			UnityEngine.LightmapsMode ret = obj.lightmapsMode;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapsMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_lightmapFar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			System.Collections.Generic.List<UnityEngine.Texture2D> ret = obj.lightmapFar;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapFar on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _get_lightmapNear(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			System.Collections.Generic.List<UnityEngine.Texture2D> ret = obj.lightmapNear;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapNear on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _set_onShaderFind(IntPtr L)
	{
		try
		{
			System.Func<string, UnityEngine.Shader> arg0 = null;
			// The Lua type of slot 2 chooses the path: a Lua function gets wrapped, and anything
			// else must already be a Func<string, Shader> that CheckObject accepts, or it raises
			// an error.
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Func<string, UnityEngine.Shader>)ToLua.CheckObject(L, 2, typeof(System.Func<string, UnityEngine.Shader>));
			}
			else 
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// DelegateFactory builds a delegate of the requested type around the Lua function,
				// so C# code that invokes onShaderFind runs that Lua function.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Func<string, UnityEngine.Shader>), func) as System.Func<string, UnityEngine.Shader>;
			}

			// The field is static, so this assignment replaces the handler for every
			// PrefabLightmapData at once.
			PrefabLightmapData.onShaderFind = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _set_m_RendererInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			// CheckObject requires a List of RendererInfo in slot 2. On a mismatch it throws
			// before the assignment, so the field keeps its old value.
			System.Collections.Generic.List<PrefabLightmapData.RendererInfo> arg0 = (System.Collections.Generic.List<PrefabLightmapData.RendererInfo>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<PrefabLightmapData.RendererInfo>));
			obj.m_RendererInfo = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_RendererInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _set_lightmapsMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			// CheckObject returns the enum boxed, and the cast unboxes it. A value of the wrong
			// type raises an error before the field is written.
			UnityEngine.LightmapsMode arg0 = (UnityEngine.LightmapsMode)ToLua.CheckObject(L, 2, typeof(UnityEngine.LightmapsMode));
			obj.lightmapsMode = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapsMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _set_lightmapFar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			System.Collections.Generic.List<UnityEngine.Texture2D> arg0 = (System.Collections.Generic.List<UnityEngine.Texture2D>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.Texture2D>));
			obj.lightmapFar = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapFar on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int _set_lightmapNear(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			System.Collections.Generic.List<UnityEngine.Texture2D> arg0 = (System.Collections.Generic.List<UnityEngine.Texture2D>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.Texture2D>));
			obj.lightmapNear = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapNear on a nil value" : e.Message);
		}
	}
}
