/*
 * Exposes ThirdPersonUserControl to Lua through the ToLua binding layer. Register builds the class
 * table, with MonoBehaviour as its base, and attaches methods, the equality and string
 * metamethods, field accessors and a constructor for the StopMove delegate type. Each callback
 * reads its arguments from the Lua stack by slot number, calls the matching C# member, pushes any
 * result and returns how many values it pushed. Exceptions are caught inside every callback and
 * turned into Lua errors by toluaL_exception, so no managed exception escapes into the native Lua
 * call. The fixedCam accessors work on a static field and never read an instance.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ThirdPersonUserControlWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass, because they add
	/// entries to the class table that BeginClass opened and EndClass closes.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ThirdPersonUserControl), typeof(MonoBehaviour));
		L.RegFunction("MoveTo", MoveTo);
		L.RegFunction("setBoundry", setBoundry);
		L.RegFunction("addStopMoveCallback", addStopMoveCallback);
		L.RegFunction("clearStopMoveCallback", clearStopMoveCallback);
		// Binding __eq lets Lua's == use the UnityEngine.Object equality operator instead of raw
		// reference comparison of the userdata.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter callback, so reading or assigning the field from
		// Lua runs the matching get_ or set_ method below.
		L.RegVar("onMove", get_onMove, set_onMove);
		L.RegVar("isServer", get_isServer, set_isServer);
		L.RegVar("phase", get_phase, set_phase);
		L.RegVar("camDistance", get_camDistance, set_camDistance);
		L.RegVar("fixedCam", get_fixedCam, set_fixedCam);
		L.RegVar("moveSpeed", get_moveSpeed, set_moveSpeed);
		L.RegVar("cameraHook", get_cameraHook, set_cameraHook);
		// Registering the StopMove callback under the class gives Lua a way to build a StopMove
		// delegate from a Lua function, for example to pass to addStopMoveCallback.
		L.RegFunction("StopMove", ThirdPersonUserControl_StopMove);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MoveTo(IntPtr L)
	{
		int result;
		try
		{
			// Exactly four stack slots are required: the instance, a target position, a number and
			// a boolean; any other count raises a Lua error before anything is read.
			ToLua.CheckArgsCount(L, 4);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)ToLua.CheckObject(L, 1, typeof(ThirdPersonUserControl));
			Vector3 pos = ToLua.ToVector3(L, 2);
			// luaL_checknumber yields a double, narrowed here to float, and luaL_checkboolean
			// raises a Lua error if slot 4 is not a boolean.
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			bool flag = LuaDLL.luaL_checkboolean(L, 4);
			thirdPersonUserControl.MoveTo(pos, num, flag);
			// Zero means nothing is returned to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			// The value from toluaL_exception becomes the callback's result, so the error is
			// raised on the Lua side.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setBoundry(IntPtr L)
	{
		int result;
		try
		{
			// Slot 1 is the instance and slots 2 and 3 are the two corner vectors handed on
			// unchanged.
			ToLua.CheckArgsCount(L, 3);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)ToLua.CheckObject(L, 1, typeof(ThirdPersonUserControl));
			Vector3 bmin = ToLua.ToVector3(L, 2);
			Vector3 bmax = ToLua.ToVector3(L, 3);
			thirdPersonUserControl.setBoundry(bmin, bmax);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addStopMoveCallback(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)ToLua.CheckObject(L, 1, typeof(ThirdPersonUserControl));
			ThirdPersonUserControl.StopMove stopMove = null;
			// The callback may arrive either as a plain Lua function or as a StopMove delegate
			// already built on the C# side.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);

			// A non-function value must already be a StopMove object, otherwise CheckObject raises
			// a Lua error.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				stopMove = (ThirdPersonUserControl.StopMove)ToLua.CheckObject(L, 2, typeof(ThirdPersonUserControl.StopMove));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// A Lua function is wrapped by DelegateFactory into a StopMove delegate that calls
				// back into Lua when invoked.
				stopMove = DelegateFactory.CreateDelegate(typeof(ThirdPersonUserControl.StopMove), func) as ThirdPersonUserControl.StopMove;
			}
			thirdPersonUserControl.addStopMoveCallback(stopMove);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int clearStopMoveCallback(IntPtr L)
	{
		int result;
		try
		{
			// Only the instance is expected, so any extra argument is an error.
			ToLua.CheckArgsCount(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)ToLua.CheckObject(L, 1, typeof(ThirdPersonUserControl));
			thirdPersonUserControl.clearStopMoveCallback();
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
			// ToObject is used instead of CheckObject, so either operand may be any object or nil;
			// a value that is not a UnityEngine.Object makes the cast throw, which the catch turns
			// into a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == also reports a destroyed object as equal to null.
			bool b = obj == obj2;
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
	private static int get_onMove(IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil self from other failures: with
		// nil in slot 1 the cast gives null, the field read throws, and the catch reports an
		// index-on-nil message instead of the raw exception text.
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			Action<Vector3, float, bool> onMove = thirdPersonUserControl.onMove;
			// ToLua.Push hands the delegate to Lua, so Lua receives whatever delegate is currently
			// stored.
			ToLua.Push(L, onMove);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index onMove on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isServer(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			bool isServer = thirdPersonUserControl.isServer;
			LuaDLL.lua_pushboolean(L, isServer);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index isServer on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_phase(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			float phase = thirdPersonUserControl.phase;
			// The float is widened to a Lua number on push.
			LuaDLL.lua_pushnumber(L, phase);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index phase on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_camDistance(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			float camDistance = thirdPersonUserControl.camDistance;
			LuaDLL.lua_pushnumber(L, camDistance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index camDistance on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fixedCam(IntPtr L)
	{
		int result;
		try
		{
			// fixedCam is static, so slot 1 is never read and the getter cannot hit the nil-self
			// case, which is why the catch passes no custom message.
			LuaDLL.lua_pushboolean(L, ThirdPersonUserControl.fixedCam);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_moveSpeed(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			float moveSpeed = thirdPersonUserControl.moveSpeed;
			LuaDLL.lua_pushnumber(L, moveSpeed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index moveSpeed on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cameraHook(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			Transform cameraHook = thirdPersonUserControl.cameraHook;
			// The Transform is pushed as a Unity object reference.
			ToLua.Push(L, cameraHook);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index cameraHook on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onMove(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			Action<Vector3, float, bool> onMove = null;
			// Same two-way conversion as addStopMoveCallback, but the result is assigned,
			// replacing any delegate already stored in onMove rather than adding to it.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);

			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onMove = (Action<Vector3, float, bool>)ToLua.CheckObject(L, 2, typeof(Action<Vector3, float, bool>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onMove = DelegateFactory.CreateDelegate(typeof(Action<Vector3, float, bool>), func) as Action<Vector3, float, bool>;
			}
			thirdPersonUserControl.onMove = onMove;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index onMove on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isServer(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			// A non-boolean value in slot 2 raises a Lua error before the field changes.
			bool isServer = LuaDLL.luaL_checkboolean(L, 2);
			thirdPersonUserControl.isServer = isServer;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index isServer on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_phase(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			// The Lua number is narrowed to float before storing.
			float phase = (float)LuaDLL.luaL_checknumber(L, 2);
			thirdPersonUserControl.phase = phase;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index phase on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_camDistance(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			float camDistance = (float)LuaDLL.luaL_checknumber(L, 2);
			thirdPersonUserControl.camDistance = camDistance;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index camDistance on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fixedCam(IntPtr L)
	{
		int result;
		try
		{
			// The new value is read from slot 2 and slot 1 is left unread, since the static field
			// needs no instance.
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			ThirdPersonUserControl.fixedCam = value;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_moveSpeed(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			// As with the other float setters, the field keeps its old value if slot 2 is not a
			// number, because the check throws first.
			float moveSpeed = (float)LuaDLL.luaL_checknumber(L, 2);
			thirdPersonUserControl.moveSpeed = moveSpeed;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index moveSpeed on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cameraHook(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ThirdPersonUserControl thirdPersonUserControl = (ThirdPersonUserControl)o;
			// CheckUnityObject requires slot 2 to hold a Transform, otherwise it raises a Lua
			// error and cameraHook is left as it was.
			Transform cameraHook = (Transform)ToLua.CheckUnityObject(L, 2, typeof(Transform));
			thirdPersonUserControl.cameraHook = cameraHook;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index cameraHook on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ThirdPersonUserControl_StopMove(IntPtr L)
	{
		int result;
		try
		{
			// The argument count picks the form: StopMove(f) gives a count of 1 and a delegate
			// that calls f alone, while StopMove(f, t) gives 2 and requires t to be a table bound
			// as self for f.
			int num = LuaDLL.lua_gettop(L);
			// Slot 1 must be a Lua function in both forms, so a call with no arguments fails here
			// before the count is used.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				ThirdPersonUserControl.StopMove d = DelegateFactory.CreateDelegate(typeof(ThirdPersonUserControl.StopMove), func) as ThirdPersonUserControl.StopMove;
				ToLua.Push(L, d);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				ThirdPersonUserControl.StopMove d = DelegateFactory.CreateDelegate(typeof(ThirdPersonUserControl.StopMove), func, self) as ThirdPersonUserControl.StopMove;
				ToLua.Push(L, d);
			}
			// One value, the new delegate, is returned to Lua in either branch.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
