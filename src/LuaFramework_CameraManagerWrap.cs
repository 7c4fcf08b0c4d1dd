/*
 * Exposes LuaFramework.CameraManager to Lua scripts through the tolua binding layer. Register
 * declares the class with Manager as its base and maps each Lua-visible name to one static
 * callback here. Every callback reads its arguments from the Lua stack passed as IntPtr L, with
 * the CameraManager instance at index 1. It converts them to C# values, calls the matching
 * instance member and returns how many values it pushed back, either 0 or 1. Overloads are chosen
 * by argument count and type checks, and Lua functions given as handlers are wrapped into the
 * needed delegate type by DelegateFactory. Each callback catches C# exceptions and turns them into
 * Lua errors.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no fields; all binding state lives in the LuaState that Register fills.
/// </summary>
public class LuaFramework_CameraManagerWrap
{
	/// <summary>
	/// BeginClass and EndClass bracket the registrations, so every RegFunction and RegVar between
	/// them attaches to the CameraManager class table rather than to the global scope.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.CameraManager), typeof(Manager));
		L.RegFunction("initCameraConfig", new LuaCSFunction(LuaFramework_CameraManagerWrap.initCameraConfig));
		L.RegFunction("enter", new LuaCSFunction(LuaFramework_CameraManagerWrap.enter));
		L.RegFunction("leave", new LuaCSFunction(LuaFramework_CameraManagerWrap.leave));
		L.RegFunction("stop", new LuaCSFunction(LuaFramework_CameraManagerWrap.stop));
		L.RegFunction("playClip", new LuaCSFunction(LuaFramework_CameraManagerWrap.playClip));
		L.RegFunction("addEnterEndEvent", new LuaCSFunction(LuaFramework_CameraManagerWrap.addEnterEndEvent));
		L.RegFunction("removeEnterEndEvent", new LuaCSFunction(LuaFramework_CameraManagerWrap.removeEnterEndEvent));
		L.RegFunction("addLeaveEndEvent", new LuaCSFunction(LuaFramework_CameraManagerWrap.addLeaveEndEvent));
		L.RegFunction("removeLeaveEndEvent", new LuaCSFunction(LuaFramework_CameraManagerWrap.removeLeaveEndEvent));
		L.RegFunction("addPlayEndEvent", new LuaCSFunction(LuaFramework_CameraManagerWrap.addPlayEndEvent));
		L.RegFunction("removePlayEndEvent", new LuaCSFunction(LuaFramework_CameraManagerWrap.removePlayEndEvent));
		L.RegFunction("moveTo", new LuaCSFunction(LuaFramework_CameraManagerWrap.moveTo));
		L.RegFunction("reset", new LuaCSFunction(LuaFramework_CameraManagerWrap.reset));
		L.RegFunction("backToNormal", new LuaCSFunction(LuaFramework_CameraManagerWrap.backToNormal));
		L.RegFunction("setJoystick", new LuaCSFunction(LuaFramework_CameraManagerWrap.setJoystick));
		L.RegFunction("activeMovable", new LuaCSFunction(LuaFramework_CameraManagerWrap.activeMovable));
		L.RegFunction("activeJoystick", new LuaCSFunction(LuaFramework_CameraManagerWrap.activeJoystick));
		L.RegFunction("closeMovable", new LuaCSFunction(LuaFramework_CameraManagerWrap.closeMovable));
		L.RegFunction("cameraMove", new LuaCSFunction(LuaFramework_CameraManagerWrap.cameraMove));
		L.RegFunction("getCurrentCameraConfig", new LuaCSFunction(LuaFramework_CameraManagerWrap.getCurrentCameraConfig));
		// Mapping __eq lets Lua's == on two wrapped objects run op_Equality below instead of
		// comparing the userdata directly.
		L.RegFunction("__eq", new LuaCSFunction(LuaFramework_CameraManagerWrap.op_Equality));
		// __tostring reuses the shared ToLua formatter rather than a class-specific one.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so Lua reads and assignments of the field
		// route through the get_ and set_ callbacks further down.
		L.RegVar("onTouchObject", new LuaCSFunction(LuaFramework_CameraManagerWrap.get_onTouchObject), new LuaCSFunction(LuaFramework_CameraManagerWrap.set_onTouchObject));
		L.RegVar("onTouchObjectStart", new LuaCSFunction(LuaFramework_CameraManagerWrap.get_onTouchObjectStart), new LuaCSFunction(LuaFramework_CameraManagerWrap.set_onTouchObjectStart));
		L.RegVar("onBackMove", new LuaCSFunction(LuaFramework_CameraManagerWrap.get_onBackMove), new LuaCSFunction(LuaFramework_CameraManagerWrap.set_onBackMove));
		L.RegVar("onCameraMove", new LuaCSFunction(LuaFramework_CameraManagerWrap.get_onCameraMove), new LuaCSFunction(LuaFramework_CameraManagerWrap.set_onCameraMove));
		// moveable is registered with a null setter, so Lua gets only the get_moveable getter for
		// it.
		L.RegVar("moveable", new LuaCSFunction(LuaFramework_CameraManagerWrap.get_moveable), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a callback that native Lua code may invoke, which
	/// ahead-of-time compiled platforms require; every callback in this class carries it for the
	/// same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int initCameraConfig(IntPtr L)
	{
		int result;
		try
		{
			// Rejects any call that does not have exactly two stack values, the instance and the
			// scene object.
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			// CheckUnityObject verifies that argument 2 is a GameObject before the cast, unlike
			// the plain ToObject used in the overloaded methods after CheckTypes.
			UnityEngine.GameObject sceneMain = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			cameraManager.initCameraConfig(sceneMain);
			// Returning 0 tells Lua the call pushed no results.
			result = 0;
		}
		catch (Exception e)
		{
			// toluaL_exception turns the caught exception into a Lua error; null means no custom
			// message is supplied.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int enter(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop counts every value on the stack including the instance, so a call written
			// mgr:enter("x") sees 2.
			int num = LuaDLL.lua_gettop(L);
			// Branches are tried in order and the first whose count and types match wins; because
			// CheckTypes has already verified every argument, the plain ToObject casts inside each
			// branch need no further checks.
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager), typeof(string)))
			{
				LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				string name = ToLua.ToString(L, 2);
				cameraManager.enter(name);
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager), typeof(int)))
			{
				LuaFramework.CameraManager cameraManager2 = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				// lua_tonumber yields a double and the int cast truncates toward zero, so a Lua
				// value of 3.9 reaches enter as 3 and -3.9 as -3.
				int name2 = (int)LuaDLL.lua_tonumber(L, 2);
				cameraManager2.enter(name2);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager), typeof(string), typeof(bool)))
			{
				LuaFramework.CameraManager cameraManager3 = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				string name3 = ToLua.ToString(L, 2);
				// CheckTypes has already required a boolean at index 3, so lua_toboolean returns
				// exactly the value Lua passed.
				bool needStop = LuaDLL.lua_toboolean(L, 3);
				cameraManager3.enter(name3, needStop);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager), typeof(int), typeof(bool)))
			{
				LuaFramework.CameraManager cameraManager4 = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				int name4 = (int)LuaDLL.lua_tonumber(L, 2);
				bool needStop2 = LuaDLL.lua_toboolean(L, 3);
				cameraManager4.enter(name4, needStop2);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager), typeof(int), typeof(bool), typeof(UnityEngine.Transform)))
			{
				LuaFramework.CameraManager cameraManager5 = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				int name5 = (int)LuaDLL.lua_tonumber(L, 2);
				bool needStop3 = LuaDLL.lua_toboolean(L, 3);
				UnityEngine.Transform target = (UnityEngine.Transform)ToLua.ToObject(L, 4);
				cameraManager5.enter(name5, needStop3, target);
				result = 0;
			}
			else
			{
				// Any unmatched combination, such as enter with only the instance, ends here as a
				// Lua error naming the method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.CameraManager.enter");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int leave(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// A bare mgr:leave() runs the parameterless overload; adding a boolean selects
			// leave(needStop).
			if (num == 1 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager)))
			{
				LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				cameraManager.leave();
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager), typeof(bool)))
			{
				LuaFramework.CameraManager cameraManager2 = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				bool needStop = LuaDLL.lua_toboolean(L, 2);
				cameraManager2.leave(needStop);
				result = 0;
			}
			else
			{
				// Wrong counts, or a non-boolean second argument, raise this Lua error.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.CameraManager.leave");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int stop(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the instance; any extra argument fails the count check.
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			cameraManager.stop();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int playClip(IntPtr L)
	{
		int result;
		try
		{
			// Requires exactly the instance plus the clip name.
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			string name = ToLua.CheckString(L, 2);
			cameraManager.playClip(name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addEnterEndEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			// The handler type is Action<int>, so the manager can call it only with a single int.
			Action<int> e = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			// A value that is not a Lua function, such as a delegate object previously returned to
			// Lua, is accepted only if CheckObject confirms it is an Action<int>; a raw Lua
			// function goes to DelegateFactory instead, which builds an Action<int> around it.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				e = (Action<int>)ToLua.CheckObject(L, 2, typeof(Action<int>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// The as cast yields null if DelegateFactory returns some other delegate type, and
				// that null is then passed on unchanged.
				e = (DelegateFactory.CreateDelegate(typeof(Action<int>), func) as Action<int>);
			}
			cameraManager.addEnterEndEvent(e);
			result = 0;
		}
		catch (Exception e2)
		{
			result = LuaDLL.toluaL_exception(L, e2, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int removeEnterEndEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			Action<int> e = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			// Uses the same conversion as addEnterEndEvent, so a Lua function passed here is
			// wrapped by DelegateFactory in the same way before removeEnterEndEvent receives it.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				e = (Action<int>)ToLua.CheckObject(L, 2, typeof(Action<int>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				e = (DelegateFactory.CreateDelegate(typeof(Action<int>), func) as Action<int>);
			}
			cameraManager.removeEnterEndEvent(e);
			result = 0;
		}
		catch (Exception e2)
		{
			result = LuaDLL.toluaL_exception(L, e2, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addLeaveEndEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			Action<int> e = null;
			// Same conversion path as the enter-end handler, again targeting Action<int>.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				e = (Action<int>)ToLua.CheckObject(L, 2, typeof(Action<int>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				e = (DelegateFactory.CreateDelegate(typeof(Action<int>), func) as Action<int>);
			}
			cameraManager.addLeaveEndEvent(e);
			result = 0;
		}
		catch (Exception e2)
		{
			result = LuaDLL.toluaL_exception(L, e2, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int removeLeaveEndEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			Action<int> e = null;
			// Mirrors addLeaveEndEvent's conversion before handing the delegate to
			// removeLeaveEndEvent.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				e = (Action<int>)ToLua.CheckObject(L, 2, typeof(Action<int>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				e = (DelegateFactory.CreateDelegate(typeof(Action<int>), func) as Action<int>);
			}
			cameraManager.removeLeaveEndEvent(e);
			result = 0;
		}
		catch (Exception e2)
		{
			result = LuaDLL.toluaL_exception(L, e2, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addPlayEndEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			// Play-end handlers are parameterless Action delegates, unlike the Action<int> used
			// for enter and leave, so CheckObject and DelegateFactory are given a different target
			// type here.
			Action e = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				e = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				e = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			cameraManager.addPlayEndEvent(e);
			result = 0;
		}
		catch (Exception e2)
		{
			result = LuaDLL.toluaL_exception(L, e2, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int removePlayEndEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			Action e = null;
			// Converted exactly as in addPlayEndEvent so both calls see an Action.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				e = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				e = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			cameraManager.removePlayEndEvent(e);
			result = 0;
		}
		catch (Exception e2)
		{
			result = LuaDLL.toluaL_exception(L, e2, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int moveTo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			// ToVector3 converts argument 2 directly; apart from the count of two, nothing before
			// it inspects that argument's type.
			UnityEngine.Vector3 pos = ToLua.ToVector3(L, 2);
			cameraManager.moveTo(pos);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int reset(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the instance.
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			cameraManager.reset();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int backToNormal(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// With no extra argument the parameterless overload runs; a boolean second argument is
			// passed on as needTween.
			if (num == 1 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager)))
			{
				LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				cameraManager.backToNormal();
				result = 0;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager), typeof(bool)))
			{
				LuaFramework.CameraManager cameraManager2 = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				bool needTween = LuaDLL.lua_toboolean(L, 2);
				cameraManager2.backToNormal(needTween);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.CameraManager.backToNormal");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setJoystick(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The two-argument form passes just the joystick; a third numeric argument selects the
			// overload that also takes power.
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager), typeof(JoystickModule)))
			{
				LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				JoystickModule joystick = (JoystickModule)ToLua.ToObject(L, 2);
				cameraManager.setJoystick(joystick);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager), typeof(JoystickModule), typeof(float)))
			{
				LuaFramework.CameraManager cameraManager2 = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				JoystickModule joystick2 = (JoystickModule)ToLua.ToObject(L, 2);
				// lua_tonumber returns a double that is narrowed to float for power, so values
				// keep only float precision.
				float power = (float)LuaDLL.lua_tonumber(L, 3);
				cameraManager2.setJoystick(joystick2, power);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.CameraManager.setJoystick");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int activeMovable(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the instance.
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			cameraManager.activeMovable();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int activeJoystick(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the instance, like activeMovable.
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			cameraManager.activeJoystick();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int closeMovable(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the instance.
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			cameraManager.closeMovable();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int cameraMove(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The two-argument form moves toward a GameObject; the four-argument form takes a
			// position, a duration and a handler, and any other count, such as three, matches
			// neither and raises the error below.
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager), typeof(UnityEngine.GameObject)))
			{
				LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				UnityEngine.GameObject target = (UnityEngine.GameObject)ToLua.ToObject(L, 2);
				cameraManager.cameraMove(target);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.CameraManager), typeof(UnityEngine.Vector3), typeof(float), typeof(LuaFramework.CameraActionHodler<UnityEngine.Vector3>)))
			{
				LuaFramework.CameraManager cameraManager2 = (LuaFramework.CameraManager)ToLua.ToObject(L, 1);
				UnityEngine.Vector3 pos = ToLua.ToVector3(L, 2);
				// The duration arrives as a Lua double and is narrowed to float.
				float duration = (float)LuaDLL.lua_tonumber(L, 3);
				LuaFramework.CameraActionHodler<UnityEngine.Vector3> callback = null;
				LuaTypes luaTypes = LuaDLL.lua_type(L, 4);
				// CheckTypes has already accepted argument 4 as a CameraActionHodler<Vector3>, so
				// a value that is not a Lua function is cast directly with ToObject rather than
				// re-checked with CheckObject as the event methods do.
				if (luaTypes != LuaTypes.LUA_TFUNCTION)
				{
					callback = (LuaFramework.CameraActionHodler<UnityEngine.Vector3>)ToLua.ToObject(L, 4);
				}
				else
				{
					// A Lua function in position 4 is wrapped by DelegateFactory into the
					// CameraActionHodler<Vector3> delegate type that cameraMove expects.
					LuaFunction func = ToLua.ToLuaFunction(L, 4);
					callback = (DelegateFactory.CreateDelegate(typeof(LuaFramework.CameraActionHodler<UnityEngine.Vector3>), func) as LuaFramework.CameraActionHodler<UnityEngine.Vector3>);
				}
				cameraManager2.cameraMove(pos, duration, callback);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.CameraManager.cameraMove");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getCurrentCameraConfig(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.CameraManager));
			CameraConfigTable.CameraConfig currentCameraConfig = cameraManager.getCurrentCameraConfig();
			// PushObject places the returned config on the Lua stack, and returning 1 tells Lua to
			// take that single value as the call's result.
			ToLua.PushObject(L, currentCameraConfig);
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
			// Both sides are cast to UnityEngine.Object so that Unity's overloaded == is used,
			// under which a destroyed Unity object compares equal to null; a value that is not a
			// UnityEngine.Object makes the cast throw, and the catch reports it as a Lua error.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = lhs == rhs;
			// The comparison result is pushed as a Lua boolean and reported as one return value.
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
	private static int get_onTouchObject(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil instance from other
		// failures: if obj is still null the error says a nil value was indexed, otherwise the
		// exception's own message is kept.
		object obj = null;
		int result;
		try
		{
			// The instance is read without a type check; a value of the wrong type fails at the
			// cast on the next line, after obj is already set, so that failure reports e.Message
			// rather than the nil message.
			obj = ToLua.ToObject(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)obj;
			LuaFramework.CameraActionHodler<string> onTouchObject = cameraManager.onTouchObject;
			// ToLua.Push hands the delegate back to Lua, and the getter returns 1 for that single
			// value.
			ToLua.Push(L, onTouchObject);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onTouchObject on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onTouchObjectStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)obj;
			// onTouchObjectStart is a Func<string, bool>, so unlike the other handler fields it
			// returns a value to whoever invokes it.
			Func<string, bool> onTouchObjectStart = cameraManager.onTouchObjectStart;
			ToLua.Push(L, onTouchObjectStart);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onTouchObjectStart on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onBackMove(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)obj;
			// Same pattern as the other getters, pushing a parameterless Action.
			Action onBackMove = cameraManager.onBackMove;
			ToLua.Push(L, onBackMove);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onBackMove on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onCameraMove(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)obj;
			// onCameraMove has DOTween's TweenCallback type rather than Action, so the matching
			// setter must build that exact delegate type.
			DG.Tweening.TweenCallback onCameraMove = cameraManager.onCameraMove;
			ToLua.Push(L, onCameraMove);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onCameraMove on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_moveable(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)obj;
			// moveable is pushed as a Lua boolean; this getter is its only binding.
			bool moveable = cameraManager.moveable;
			LuaDLL.lua_pushboolean(L, moveable);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index moveable on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onTouchObject(IntPtr L)
	{
		// As in the getters, obj is set before the cast so the catch can distinguish a nil
		// instance from a bad value.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)obj;
			LuaFramework.CameraActionHodler<string> onTouchObject = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			// A Lua function is wrapped by DelegateFactory; any other value must already be a
			// CameraActionHodler<string>, which CheckObject verifies before the cast.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onTouchObject = (LuaFramework.CameraActionHodler<string>)ToLua.CheckObject(L, 2, typeof(LuaFramework.CameraActionHodler<string>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onTouchObject = (DelegateFactory.CreateDelegate(typeof(LuaFramework.CameraActionHodler<string>), func) as LuaFramework.CameraActionHodler<string>);
			}
			cameraManager.onTouchObject = onTouchObject;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onTouchObject on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onTouchObjectStart(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)obj;
			Func<string, bool> onTouchObjectStart = null;
			// A Lua function assigned here must be wrapped as a Func<string, bool> to match the
			// member's type; other values must pass CheckObject for that type.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onTouchObjectStart = (Func<string, bool>)ToLua.CheckObject(L, 2, typeof(Func<string, bool>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onTouchObjectStart = (DelegateFactory.CreateDelegate(typeof(Func<string, bool>), func) as Func<string, bool>);
			}
			cameraManager.onTouchObjectStart = onTouchObjectStart;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onTouchObjectStart on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onBackMove(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)obj;
			Action onBackMove = null;
			// Accepts either a Lua function, wrapped as an Action, or an existing Action object
			// verified by CheckObject.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onBackMove = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onBackMove = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			cameraManager.onBackMove = onBackMove;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onBackMove on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onCameraMove(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			LuaFramework.CameraManager cameraManager = (LuaFramework.CameraManager)obj;
			DG.Tweening.TweenCallback onCameraMove = null;
			// A value that is not a Lua function must already be a TweenCallback as checked by
			// CheckObject; a Lua function is wrapped by DelegateFactory into that type.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onCameraMove = (DG.Tweening.TweenCallback)ToLua.CheckObject(L, 2, typeof(DG.Tweening.TweenCallback));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onCameraMove = (DelegateFactory.CreateDelegate(typeof(DG.Tweening.TweenCallback), func) as DG.Tweening.TweenCallback);
			}
			cameraManager.onCameraMove = onCameraMove;
			result = 0;
		}
		catch (Exception e)
		{
			// The nil-instance message names onCameraMove so the Lua error points at the field
			// being assigned.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onCameraMove on a nil value" : e.Message);
		}
		return result;
	}
}
