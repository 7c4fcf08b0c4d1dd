/*
 * Exposes DanceStage to Lua through ToLua. Register declares it as a MonoBehaviour subclass and
 * binds a GetEffect method, an equality metamethod, a tostring metamethod and a read-only effects
 * field to static callbacks. Each callback reads its arguments from the Lua stack, calls the
 * component, pushes one result and returns 1, or turns an exception into a Lua error.
 */
using System;
using LuaInterface;

public class DanceStageWrap
{
	private static LuaCSFunction _m0;
	private static LuaCSFunction _m1;
	private static LuaCSFunction _m2;
	private static LuaCSFunction _m3;

	public DanceStageWrap()
	{
	}

	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(DanceStage), typeof(global::UnityEngine.MonoBehaviour), null);
		L.RegFunction("GetEffect", new LuaCSFunction(DanceStageWrap.GetEffect));
		L.RegFunction("__eq", new LuaCSFunction(DanceStageWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(global::LuaInterface.ToLua.op_ToString));
		// Passing null as the setter leaves effects readable but not assignable from Lua.
		L.RegVar("effects", new LuaCSFunction(DanceStageWrap.get_effects), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEffect(global::System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DanceStage danceStage = (DanceStage)ToLua.CheckObject(L, 1, typeof(DanceStage));
			// The Lua number is truncated to int, so 2.7 becomes id 2.
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			AnimationAndParticle value = danceStage.GetEffect(id);
			ToLua.Push(L, (global::UnityEngine.Object)value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(global::System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			global::UnityEngine.Object left = (global::UnityEngine.Object)ToLua.ToObject(L, 1);
			global::UnityEngine.Object right = (global::UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded equality operator rather than plain
			// reference comparison.
			bool b = left == right;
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
	private static int get_effects(global::System.IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			// ToObject does not check the type, so a wrong-type argument fails at the cast and is
			// reported by the catch.
			o = ToLua.ToObject(L, 1);
			DanceStage danceStage = (DanceStage)o;
			AnimationAndParticle[] effects = danceStage.effects;
			ToLua.Push(L, (Array)effects);
			result = 1;
		}
		catch (Exception e)
		{
			// o stays null when the Lua value was nil, so the error names indexing effects on nil
			// instead of the exception text.
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index effects on a nil value");
		}
		return result;
	}
}
