/*
 * Registers PostProcessingBehaviour as a Lua class whose parent binding is MonoBehaviour, exposing
 * one method, the __eq and __tostring metamethods, and two properties. Instance callbacks take the
 * receiver at stack index 1 and, for setters, the new value at index 2. Property accessors keep
 * the receiver in o outside the try block, so the catch can report a nil-index message when it was
 * missing. The jitteredMatrixFunc setter accepts either a Lua function, wrapped into a
 * Func<Vector2, Matrix4x4>, or a value that already holds such a delegate.
 */
using System;
using LuaInterface;

public class UnityEngine_PostProcessing_PostProcessingBehaviourWrap
{
	public static void Register(LuaState L)
	{
		// Naming MonoBehaviour as the base lets members not registered here resolve through the
		// parent class binding.
		L.BeginClass(typeof(UnityEngine.PostProcessing.PostProcessingBehaviour), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("ResetTemporalEffects", ResetTemporalEffects);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("profile", get_profile, set_profile);
		L.RegVar("jitteredMatrixFunc", get_jitteredMatrixFunc, set_jitteredMatrixFunc);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetTemporalEffects(IntPtr L)
	{
		try
		{
			// Called with method syntax, so index 1 is the instance itself; CheckObject rejects a
			// value of another type.
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.PostProcessing.PostProcessingBehaviour obj = (UnityEngine.PostProcessing.PostProcessingBehaviour)ToLua.CheckObject(L, 1, typeof(UnityEngine.PostProcessing.PostProcessingBehaviour));
			obj.ResetTemporalEffects();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check; a value that is not a UnityEngine.Object makes the cast
			// throw, which the catch reports as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses the == overload declared by UnityEngine.Object rather than plain reference
			// equality.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_profile(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver apart from other failures.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnityEngine.PostProcessing.PostProcessingBehaviour obj = (UnityEngine.PostProcessing.PostProcessingBehaviour)o;
			UnityEngine.PostProcessing.PostProcessingProfile ret = obj.profile;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// If index 1 was nil, o stays null and the message reads like Lua's own nil-index
			// error; otherwise the exception message is passed on.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index profile on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_jitteredMatrixFunc(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnityEngine.PostProcessing.PostProcessingBehaviour obj = (UnityEngine.PostProcessing.PostProcessingBehaviour)o;
			System.Func<UnityEngine.Vector2,UnityEngine.Matrix4x4> ret = obj.jitteredMatrixFunc;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index jitteredMatrixFunc on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_profile(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnityEngine.PostProcessing.PostProcessingBehaviour obj = (UnityEngine.PostProcessing.PostProcessingBehaviour)o;
			// The value at index 2 must be a PostProcessingProfile, or CheckUnityObject raises an
			// error before anything is assigned.
			UnityEngine.PostProcessing.PostProcessingProfile arg0 = (UnityEngine.PostProcessing.PostProcessingProfile)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.PostProcessing.PostProcessingProfile));
			obj.profile = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index profile on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_jitteredMatrixFunc(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			UnityEngine.PostProcessing.PostProcessingBehaviour obj = (UnityEngine.PostProcessing.PostProcessingBehaviour)o;
			System.Func<UnityEngine.Vector2,UnityEngine.Matrix4x4> arg0;
			// The Lua type of the argument decides which conversion path builds the delegate.
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 // Non-function values must already be a Func<Vector2, Matrix4x4> object,
				 // otherwise CheckObject raises an error.
				 arg0 = (System.Func<UnityEngine.Vector2,UnityEngine.Matrix4x4>)ToLua.CheckObject(L, 2, typeof(System.Func<UnityEngine.Vector2,UnityEngine.Matrix4x4>));
			}
			else
			{
				// A raw Lua function is wrapped by DelegateFactory so the behaviour can invoke it
				// as a managed delegate.
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// The as-cast yields null instead of throwing if the factory returns a different
				// delegate type.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Func<UnityEngine.Vector2,UnityEngine.Matrix4x4>), func) as System.Func<UnityEngine.Vector2,UnityEngine.Matrix4x4>;
			}

			// The assignment replaces whatever delegate the behaviour held before.
			obj.jitteredMatrixFunc = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index jitteredMatrixFunc on a nil value" : e.Message);
		}
	}
}
