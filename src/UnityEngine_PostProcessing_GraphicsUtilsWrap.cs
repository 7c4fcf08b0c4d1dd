/*
 * Exposes the static GraphicsUtils members to Lua as a library table named "GraphicsUtils",
 * installed when Register runs against a LuaState. Each callback reads its arguments from the Lua
 * stack by position, checks their count and type, and forwards them to the matching static member.
 * It then returns how many values it pushed back. Any managed exception is caught and turned into
 * a Lua error by toluaL_exception rather than left to unwind into the native Lua runtime.
 * Variables registered with a null setter get no assignment callback.
 */
using System;
using LuaInterface;

public class UnityEngine_PostProcessing_GraphicsUtilsWrap
{
	public static void Register(LuaState L)
	{
		// BeginStaticLibs and EndStaticLibs bracket the registrations, so every RegFunction and
		// RegVar between them lands in the same "GraphicsUtils" table.
		L.BeginStaticLibs("GraphicsUtils");
		L.RegFunction("Blit", Blit);
		L.RegFunction("ClearAndBlit", ClearAndBlit);
		L.RegFunction("Destroy", Destroy);
		L.RegFunction("Dispose", Dispose);
		// compressRate is the only variable here given both a getter and a setter.
		L.RegVar("compressRate", get_compressRate, set_compressRate);
		L.RegVar("isLinearColorSpace", get_isLinearColorSpace, null);
		L.RegVar("supportsDX11", get_supportsDX11, null);
		L.RegVar("whiteTexture", get_whiteTexture, null);
		L.RegVar("quad", get_quad, null);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Blit(IntPtr L)
	{
		try
		{
			// Exactly two arguments are required, a Material at index 1 and a number at index 2;
			// any other count raises a Lua error.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Material arg0 = (UnityEngine.Material)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Material));
			// Lua numbers arrive as doubles and the int cast truncates toward zero, so 1.9 becomes
			// 1.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.PostProcessing.GraphicsUtils.Blit(arg0, arg1);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			// Converts the managed exception into a Lua error so it does not propagate through the
			// native call boundary.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAndBlit(IntPtr L)
	{
		try
		{
			// Six arguments in fixed order: source Texture, destination RenderTexture, Material,
			// an integer, then two booleans.
			ToLua.CheckArgsCount(L, 6);
			UnityEngine.Texture arg0 = (UnityEngine.Texture)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Texture));
			UnityEngine.RenderTexture arg1 = (UnityEngine.RenderTexture)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.RenderTexture));
			UnityEngine.Material arg2 = (UnityEngine.Material)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.Material));
			// Truncated like the integer in Blit, so 2.7 arrives as 2.
			int arg3 = (int)LuaDLL.luaL_checknumber(L, 4);
			// The two booleans are read strictly by position, 5 then 6, so swapping them in Lua
			// swaps their meaning here.
			bool arg4 = LuaDLL.luaL_checkboolean(L, 5);
			bool arg5 = LuaDLL.luaL_checkboolean(L, 6);
			UnityEngine.PostProcessing.GraphicsUtils.ClearAndBlit(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Object));
			UnityEngine.PostProcessing.GraphicsUtils.Destroy(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			// Takes no arguments; passing any value makes the count check fail.
			ToLua.CheckArgsCount(L, 0);
			UnityEngine.PostProcessing.GraphicsUtils.Dispose();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_compressRate(IntPtr L)
	{
		try
		{
			// Getters ignore the stack contents, push the current static value and return 1 for a
			// single result.
			LuaDLL.lua_pushinteger(L, UnityEngine.PostProcessing.GraphicsUtils.compressRate);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isLinearColorSpace(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, UnityEngine.PostProcessing.GraphicsUtils.isLinearColorSpace);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_supportsDX11(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, UnityEngine.PostProcessing.GraphicsUtils.supportsDX11);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_whiteTexture(IntPtr L)
	{
		try
		{
			// ToLua.Push wraps the Unity object so Lua receives it as a userdata of the bound
			// type.
			ToLua.Push(L, UnityEngine.PostProcessing.GraphicsUtils.whiteTexture);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_quad(IntPtr L)
	{
		try
		{
			ToLua.Push(L, UnityEngine.PostProcessing.GraphicsUtils.quad);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_compressRate(IntPtr L)
	{
		try
		{
			// The new value is read from stack index 2; index 1 is not used by this setter, and a
			// fractional number is truncated before assignment.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.PostProcessing.GraphicsUtils.compressRate = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
