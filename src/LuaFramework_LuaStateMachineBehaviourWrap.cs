/*
 * Exposes LuaFramework.LuaStateMachineBehaviour to Lua through ToLua. Register binds each Lua name
 * to one of the static callbacks below. Each callback reads its arguments from the Lua stack,
 * forwards them to the C# object and returns how many results it pushed. The state callbacks treat
 * the first stack slot as the behaviour itself, so Lua calls them with colon syntax, and pick an
 * overload by argument count. A managed exception is caught and raised as a Lua error instead of
 * leaving the callback.
 */
using System;
using UnityEngine;
using UnityEngine.Experimental.Director;
using LuaInterface;

public class LuaFramework_LuaStateMachineBehaviourWrap
{
	public LuaFramework_LuaStateMachineBehaviourWrap()
	{
	}
	
	/// <summary>
	/// Every RegFunction call must sit between BeginClass and EndClass. Passing
	/// StateMachineBehaviour as the base type links this class to the base type's registration, so
	/// Lua can still reach members that are not registered here.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.StateMachineBehaviour), null);
		L.RegFunction("GetBehaviour", new LuaCSFunction(LuaFramework_LuaStateMachineBehaviourWrap.GetBehaviour));
		L.RegFunction("OnStateEnter", new LuaCSFunction(LuaFramework_LuaStateMachineBehaviourWrap.OnStateEnter));
		L.RegFunction("OnStateUpdate", new LuaCSFunction(LuaFramework_LuaStateMachineBehaviourWrap.OnStateUpdate));
		L.RegFunction("OnStateExit", new LuaCSFunction(LuaFramework_LuaStateMachineBehaviourWrap.OnStateExit));
		L.RegFunction("OnStateIK", new LuaCSFunction(LuaFramework_LuaStateMachineBehaviourWrap.OnStateIK));
		L.RegFunction("OnStateMachineEnter", new LuaCSFunction(LuaFramework_LuaStateMachineBehaviourWrap.OnStateMachineEnter));
		L.RegFunction("OnStateMachineExit", new LuaCSFunction(LuaFramework_LuaStateMachineBehaviourWrap.OnStateMachineExit));
		// Lua's LuaStateMachineBehaviour.New() maps to the zero-argument factory below.
		L.RegFunction("New", new LuaCSFunction(LuaFramework_LuaStateMachineBehaviourWrap._CreateLuaFramework_LuaStateMachineBehaviour));
		// Lua's == on two wrapped objects runs this __eq, so equality follows Unity's object
		// comparison rather than plain userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(LuaFramework_LuaStateMachineBehaviourWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// Accepts only an empty argument list, so New(x) raises a Lua error. The new object is pushed
	/// as a UnityEngine.Object, and the return value 1 tells Lua that one result is on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLuaFramework_LuaStateMachineBehaviour(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				LuaFramework.LuaStateMachineBehaviour obj = new LuaFramework.LuaStateMachineBehaviour();
				ToLua.Push(L, (UnityEngine.Object)obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.LuaStateMachineBehaviour.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	/// <summary>
	/// CheckArgsCount raises a Lua error unless exactly one argument is passed. CheckUnityObject
	/// raises one if that argument is not an Animator. The lookup is delegated to
	/// LuaStateMachineBehaviour.GetBehaviour, and whatever it returns becomes the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBehaviour(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Animator animator = (UnityEngine.Animator)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Animator));
			LuaFramework.LuaStateMachineBehaviour behaviour = LuaFramework.LuaStateMachineBehaviour.GetBehaviour(animator);
			ToLua.Push(L, (UnityEngine.Object)behaviour);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	/// <summary>
	/// Dispatches on argument count. Four values (behaviour, Animator, AnimatorStateInfo, int) call
	/// the three-parameter overload. Five values add an AnimatorControllerPlayable for the
	/// four-parameter one. Any other count, or a type mismatch, raises a Lua error. Success returns
	/// 0 because nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnStateEnter(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// CheckTypes tests the stack slots from index 1 onward against the listed types before
			// any cast runs. A call whose types don't match falls through to the next branch
			// instead of throwing.
			if ((num == 4) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(UnityEngine.AnimatorStateInfo), typeof(int)))
			{
				LuaFramework.LuaStateMachineBehaviour luaStateMachineBehaviour = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				// AnimatorStateInfo is a struct, so ToObject yields a boxed value that this cast
				// unboxes into a copy.
				UnityEngine.AnimatorStateInfo animatorStateInfo = (UnityEngine.AnimatorStateInfo)ToLua.ToObject(L, 3);
				// lua_tonumber returns a double and the cast truncates toward zero. For example,
				// 2.7 becomes 2 and -1.5 becomes -1.
				int num2 = (int)LuaDLL.lua_tonumber(L, 4);
				luaStateMachineBehaviour.OnStateEnter(animator, animatorStateInfo, num2);
				return 0;
			}
			else if ((num == 5) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(UnityEngine.AnimatorStateInfo), typeof(int), typeof(UnityEngine.Experimental.Director.AnimatorControllerPlayable)))
			{
				LuaFramework.LuaStateMachineBehaviour luaStateMachineBehaviour2 = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator2 = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				UnityEngine.AnimatorStateInfo animatorStateInfo2 = (UnityEngine.AnimatorStateInfo)ToLua.ToObject(L, 3);
				int num3 = (int)LuaDLL.lua_tonumber(L, 4);
				// Only the five-argument branch reads slot 5. Its AnimatorControllerPlayable type
				// comes from the experimental Director namespace imported above.
				UnityEngine.Experimental.Director.AnimatorControllerPlayable animatorControllerPlayable = (UnityEngine.Experimental.Director.AnimatorControllerPlayable)ToLua.ToObject(L, 5);
				luaStateMachineBehaviour2.OnStateEnter(animator2, animatorStateInfo2, num3, animatorControllerPlayable);
				return 0;
			}
			else
			{
				// The message names the C# method, so the Lua error points at this binding.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.LuaStateMachineBehaviour.OnStateEnter");
			}
		}
		catch (Exception e)
		{
			// toluaL_exception converts the managed exception into a Lua error, so the exception
			// does not unwind through the native Lua caller.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	/// <summary>
	/// Same dispatch as OnStateEnter. Four arguments select the three-parameter OnStateUpdate, and
	/// five add an AnimatorControllerPlayable. Other counts or types raise a Lua error, and success
	/// returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnStateUpdate(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if ((num == 4) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(UnityEngine.AnimatorStateInfo), typeof(int)))
			{
				LuaFramework.LuaStateMachineBehaviour luaStateMachineBehaviour = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				UnityEngine.AnimatorStateInfo animatorStateInfo = (UnityEngine.AnimatorStateInfo)ToLua.ToObject(L, 3);
				// Truncated as in OnStateEnter, so 3.9 passes 3.
				int num2 = (int)LuaDLL.lua_tonumber(L, 4);
				luaStateMachineBehaviour.OnStateUpdate(animator, animatorStateInfo, num2);
				return 0;
			}
			else if ((num == 5) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(UnityEngine.AnimatorStateInfo), typeof(int), typeof(UnityEngine.Experimental.Director.AnimatorControllerPlayable)))
			{
				LuaFramework.LuaStateMachineBehaviour luaStateMachineBehaviour2 = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator2 = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				UnityEngine.AnimatorStateInfo animatorStateInfo2 = (UnityEngine.AnimatorStateInfo)ToLua.ToObject(L, 3);
				int num3 = (int)LuaDLL.lua_tonumber(L, 4);
				UnityEngine.Experimental.Director.AnimatorControllerPlayable animatorControllerPlayable = (UnityEngine.Experimental.Director.AnimatorControllerPlayable)ToLua.ToObject(L, 5);
				luaStateMachineBehaviour2.OnStateUpdate(animator2, animatorStateInfo2, num3, animatorControllerPlayable);
				return 0;
			}
			else
			{
				// Reached when the count is neither 4 nor 5, or when the types fail both checks.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.LuaStateMachineBehaviour.OnStateUpdate");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	/// <summary>
	/// Same dispatch as OnStateEnter, forwarding to OnStateExit. Four arguments select the
	/// three-parameter overload and five add an AnimatorControllerPlayable. Success returns 0
	/// results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnStateExit(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if ((num == 4) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(UnityEngine.AnimatorStateInfo), typeof(int)))
			{
				LuaFramework.LuaStateMachineBehaviour luaStateMachineBehaviour = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				UnityEngine.AnimatorStateInfo animatorStateInfo = (UnityEngine.AnimatorStateInfo)ToLua.ToObject(L, 3);
				// Slot 4 holds the int in both branches, truncated toward zero.
				int num2 = (int)LuaDLL.lua_tonumber(L, 4);
				luaStateMachineBehaviour.OnStateExit(animator, animatorStateInfo, num2);
				return 0;
			}
			else if ((num == 5) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(UnityEngine.AnimatorStateInfo), typeof(int), typeof(UnityEngine.Experimental.Director.AnimatorControllerPlayable)))
			{
				LuaFramework.LuaStateMachineBehaviour luaStateMachineBehaviour2 = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator2 = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				UnityEngine.AnimatorStateInfo animatorStateInfo2 = (UnityEngine.AnimatorStateInfo)ToLua.ToObject(L, 3);
				int num3 = (int)LuaDLL.lua_tonumber(L, 4);
				UnityEngine.Experimental.Director.AnimatorControllerPlayable animatorControllerPlayable = (UnityEngine.Experimental.Director.AnimatorControllerPlayable)ToLua.ToObject(L, 5);
				luaStateMachineBehaviour2.OnStateExit(animator2, animatorStateInfo2, num3, animatorControllerPlayable);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.LuaStateMachineBehaviour.OnStateExit");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	/// <summary>
	/// Same dispatch as OnStateEnter, forwarding to OnStateIK. Four arguments select the
	/// three-parameter overload and five add an AnimatorControllerPlayable. Success returns 0
	/// results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnStateIK(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if ((num == 4) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(UnityEngine.AnimatorStateInfo), typeof(int)))
			{
				LuaFramework.LuaStateMachineBehaviour luaStateMachineBehaviour = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				UnityEngine.AnimatorStateInfo animatorStateInfo = (UnityEngine.AnimatorStateInfo)ToLua.ToObject(L, 3);
				int num2 = (int)LuaDLL.lua_tonumber(L, 4);
				luaStateMachineBehaviour.OnStateIK(animator, animatorStateInfo, num2);
				return 0;
			}
			else if ((num == 5) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(UnityEngine.AnimatorStateInfo), typeof(int), typeof(UnityEngine.Experimental.Director.AnimatorControllerPlayable)))
			{
				LuaFramework.LuaStateMachineBehaviour luaStateMachineBehaviour2 = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator2 = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				UnityEngine.AnimatorStateInfo animatorStateInfo2 = (UnityEngine.AnimatorStateInfo)ToLua.ToObject(L, 3);
				int num3 = (int)LuaDLL.lua_tonumber(L, 4);
				UnityEngine.Experimental.Director.AnimatorControllerPlayable animatorControllerPlayable = (UnityEngine.Experimental.Director.AnimatorControllerPlayable)ToLua.ToObject(L, 5);
				// The playable read from slot 5 is passed through as the last argument.
				luaStateMachineBehaviour2.OnStateIK(animator2, animatorStateInfo2, num3, animatorControllerPlayable);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.LuaStateMachineBehaviour.OnStateIK");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Unlike the per-state callbacks, this takes no AnimatorStateInfo. Three values (behaviour,
	/// Animator, int) pick the two-parameter overload, and four add an AnimatorControllerPlayable.
	/// Anything else raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnStateMachineEnter(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if ((num == 3) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(int)))
			{
				LuaFramework.LuaStateMachineBehaviour obj = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				// The int sits in slot 3 here, not slot 4, because no state info comes before it.
				int num2 = (int)LuaDLL.lua_tonumber(L, 3);
				obj.OnStateMachineEnter(animator, num2);
				return 0;
			}
			else if ((num == 4) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(int), typeof(UnityEngine.Experimental.Director.AnimatorControllerPlayable)))
			{
				LuaFramework.LuaStateMachineBehaviour obj2 = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator2 = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				int num3 = (int)LuaDLL.lua_tonumber(L, 3);
				// In this branch the playable is in slot 4, one slot earlier than in the per-state
				// callbacks.
				UnityEngine.Experimental.Director.AnimatorControllerPlayable animatorControllerPlayable = (UnityEngine.Experimental.Director.AnimatorControllerPlayable)ToLua.ToObject(L, 4);
				obj2.OnStateMachineEnter(animator2, num3, animatorControllerPlayable);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.LuaStateMachineBehaviour.OnStateMachineEnter");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	/// <summary>
	/// Mirrors OnStateMachineEnter. Three arguments select the two-parameter OnStateMachineExit and
	/// four add an AnimatorControllerPlayable. Success returns 0 results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnStateMachineExit(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if ((num == 3) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(int)))
			{
				LuaFramework.LuaStateMachineBehaviour obj = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				int num2 = (int)LuaDLL.lua_tonumber(L, 3);
				obj.OnStateMachineExit(animator, num2);
				return 0;
			}
			else if ((num == 4) && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.LuaStateMachineBehaviour), typeof(UnityEngine.Animator), typeof(int), typeof(UnityEngine.Experimental.Director.AnimatorControllerPlayable)))
			{
				LuaFramework.LuaStateMachineBehaviour obj2 = (LuaFramework.LuaStateMachineBehaviour)ToLua.ToObject(L, 1);
				UnityEngine.Animator animator2 = (UnityEngine.Animator)ToLua.ToObject(L, 2);
				// Truncated toward zero, as in the other callbacks.
				int num3 = (int)LuaDLL.lua_tonumber(L, 3);
				UnityEngine.Experimental.Director.AnimatorControllerPlayable animatorControllerPlayable = (UnityEngine.Experimental.Director.AnimatorControllerPlayable)ToLua.ToObject(L, 4);
				obj2.OnStateMachineExit(animator2, num3, animatorControllerPlayable);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.LuaStateMachineBehaviour.OnStateMachineExit");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	/// <summary>
	/// Same equality as the MonoBehaviour wrapper. Both operands are cast to UnityEngine.Object, so
	/// an operand of another type fails the cast and the catch reports it as a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == treats destroyed objects as null, so two references to
			// destroyed objects compare equal here.
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
