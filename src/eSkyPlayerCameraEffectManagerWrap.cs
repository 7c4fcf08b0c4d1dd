/*
 * Exposes eSkyPlayerCameraEffectManager to Lua through ToLua. Register opens a Lua class table for
 * the type, binds each Lua-visible name to a static callback in this class, and then closes the
 * table; it must run against a LuaState before any Lua script can use the class. When called, each
 * callback reads its arguments from the Lua stack, with the manager instance in slot 1. It then
 * calls the manager method of the same name, pushes any return value, and returns how many values
 * it pushed. Every callback wraps its body in try/catch, so a C# exception becomes a Lua error
 * instead of escaping into native code.
 */
using System;
using LuaInterface;

public class eSkyPlayerCameraEffectManagerWrap
{
	/// <summary>
	/// Called once per LuaState while bindings are set up. The strings registered here are the
	/// names Lua scripts call, so changing one changes the Lua API even though the C# method stays
	/// the same.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Names object as the base type. Every RegFunction call up to EndClass attaches to this
		// class table, so the Begin/End pair must bracket them.
		L.BeginClass(typeof(eSkyPlayerCameraEffectManager), typeof(object), null);
		L.RegFunction("getComponentPostProcessingBehaviour", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.getComponentPostProcessingBehaviour));
        L.RegFunction("getComponentScreenOverlayBehaviour", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.getComponentScreenOverlayBehaviour));
        L.RegFunction("addComponent", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.addComponent));
        L.RegFunction("removeComponent", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.removeComponent));
        L.RegFunction("releaseAdditionalComponent", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.releaseAdditionalComponent));
		L.RegFunction("creatGameObject", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.creatGameObject));
        L.RegFunction("dispose", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.dispose));
        L.RegFunction("getMainCamera", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.getMainCamera));
        L.RegFunction("getSecondCamera", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.getSecondCamera));
        L.RegFunction("initialize", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.initialize));
        L.RegFunction("createBloomEffect", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.createBloomEffect));
        L.RegFunction("createDepthOfFieldEffect", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.createDepthOfFieldEffect));
        L.RegFunction("createChromaticAberrationEffect", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.createChromaticAberrationEffect));
        L.RegFunction("createVignetteEffect", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.createVignetteEffect));
        L.RegFunction("createCrossFadeEffect", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.createCrossFadeEffect));
        L.RegFunction("createScreenOverlayEffect", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.createScreenOverlayEffect));
        L.RegFunction("start", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.start));
        L.RegFunction("destroy", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.destroy));
        L.RegFunction("pause", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.pause));
        L.RegFunction("setParam", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.setParam));
        L.RegFunction("getParam", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap.getParam));
		// New maps to the parameterless constructor wrapper, so Lua creates instances with
		// eSkyPlayerCameraEffectManager.New().
		L.RegFunction("New", new LuaCSFunction(eSkyPlayerCameraEffectManagerWrap._CreateeSkyPlayerCameraEffectManager));
		// __tostring is the Lua metamethod behind tostring(); op_ToString routes it to the
		// object's C# ToString.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks this static method as a callback that native Lua code invokes through a
	/// function pointer, which ahead-of-time compiled builds need. The returned int is the number
	/// of values left on the Lua stack as results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateeSkyPlayerCameraEffectManager(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the argument count, and only a call with no arguments constructs.
			// For example, New() gives 0 and pushes a new manager, while New(x), or a colon call
			// that passes the class table as self, gives 1 and takes the error branch.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				eSkyPlayerCameraEffectManager obj = new eSkyPlayerCameraEffectManager();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				// Any argument count other than zero is rejected with a Lua error that names the
				// constructor.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: eSkyPlayerCameraEffectManager.New");
			}
		}
		catch (Exception e)
		{
			// toluaL_exception turns the caught C# exception into a Lua error, so the failure
			// surfaces in the calling script.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getComponentPostProcessingBehaviour(IntPtr L)
	{
		int result;
		try
		{
			// Requires exactly one argument: the manager itself, which Lua passes implicitly in a
			// colon call such as mgr:getComponentPostProcessingBehaviour(). A dot call without
			// self fails here, before any manager code runs.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject validates that slot 1 holds a manager before the cast. The local has the
			// same name as its class, so the calls below are instance calls on this object, not
			// static calls.
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
            UnityEngine.PostProcessing.PostProcessingBehaviour componentPostProcessingBehaviour = eSkyPlayerCameraEffectManager.getComponentPostProcessingBehaviour();
			// Push wraps the component for Lua, and one result is reported.
			ToLua.Push(L, componentPostProcessingBehaviour);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getComponentScreenOverlayBehaviour(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
            UnityStandardAssets.ImageEffects.ScreenOverlay componentScreenOverlayBehaviour = eSkyPlayerCameraEffectManager.getComponentScreenOverlayBehaviour();
            ToLua.Push(L, componentScreenOverlayBehaviour);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addComponent(IntPtr L)
	{
		int result;
		try
		{
			// Two arguments: the manager and a System.Type object that says which component to
			// add. CheckObject below requires slot 2 to hold a wrapped Type value.
			ToLua.CheckArgsCount(L, 2);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			Type componentType = (Type)ToLua.CheckObject(L, 2, typeof(Type));
            // The added component is pushed back so Lua can keep a reference to it.
            UnityEngine.Component o = eSkyPlayerCameraEffectManager.addComponent(componentType);
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int removeComponent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			Type componentType = (Type)ToLua.CheckObject(L, 2, typeof(Type));
            eSkyPlayerCameraEffectManager.removeComponent(componentType);
			// removeComponent returns nothing, so zero results are reported and the Lua call
			// evaluates to no values.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int releaseAdditionalComponent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
            // Slot 2 must hold a value of the nested ADDITIONAL_COMPONENT_TYPE enum. CheckObject
            // returns it as an object, and the cast unboxes it.
            eSkyPlayerCameraEffectManager.ADDITIONAL_COMPONENT_TYPE type = (eSkyPlayerCameraEffectManager.ADDITIONAL_COMPONENT_TYPE)ToLua.CheckObject(L, 2, typeof(eSkyPlayerCameraEffectManager.ADDITIONAL_COMPONENT_TYPE));
            eSkyPlayerCameraEffectManager.releaseAdditionalComponent(type);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int creatGameObject(IntPtr L)
	{
		int result;
		try
		{
			// Takes only self. The manager call returns nothing, so the result count is 0.
			ToLua.CheckArgsCount(L, 1);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			eSkyPlayerCameraEffectManager.creatGameObject();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int dispose(IntPtr L)
	{
		int result;
		try
		{
			// Like the other void wrappers, this forwards self and leaves no values on the stack.
			ToLua.CheckArgsCount(L, 1);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
            eSkyPlayerCameraEffectManager.dispose();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getMainCamera(IntPtr L)
	{
		int result;
		try
		{
			// Takes only self. The Camera returned by the manager goes through Push, so Lua
			// receives it as a wrapped Unity object.
			ToLua.CheckArgsCount(L, 1);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
            UnityEngine.Camera mainCamera = eSkyPlayerCameraEffectManager.getMainCamera();
			ToLua.Push(L, mainCamera);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getSecondCamera(IntPtr L)
	{
		int result;
		try
		{
			// Same shape as getMainCamera, but it reads the manager's second camera.
			ToLua.CheckArgsCount(L, 1);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
            UnityEngine.Camera secondCamera = eSkyPlayerCameraEffectManager.getSecondCamera();
			ToLua.Push(L, secondCamera);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int initialize(IntPtr L)
	{
		int result;
		try
		{
			// Three arguments: self, then two cameras in slots 2 and 3, passed in that order as
			// baseCamera and clipCamera. Swapping them in the Lua call swaps their roles.
			ToLua.CheckArgsCount(L, 3);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
            // The cameras are read with CheckUnityObject rather than CheckObject because they are
            // UnityEngine objects.
            UnityEngine.Camera baseCamera = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Camera));
            UnityEngine.Camera clipCamera = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.Camera));
			bool b = eSkyPlayerCameraEffectManager.initialize(baseCamera, clipCamera);
			// The manager's bool result becomes a Lua boolean.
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
	private static int createBloomEffect(IntPtr L)
	{
		int result;
		try
		{
			// Takes only self. The int from the manager is pushed with lua_pushinteger, so Lua
			// receives an integer rather than a float.
			ToLua.CheckArgsCount(L, 1);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			int num = eSkyPlayerCameraEffectManager.createBloomEffect();
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int createDepthOfFieldEffect(IntPtr L)
	{
		int result;
		try
		{
			// Same one-argument, one-integer-result shape as createBloomEffect.
			ToLua.CheckArgsCount(L, 1);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			int num = eSkyPlayerCameraEffectManager.createDepthOfFieldEffect();
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int createChromaticAberrationEffect(IntPtr L)
	{
		int result;
		try
		{
			// Follows the createBloomEffect pattern: self in, one integer out.
			ToLua.CheckArgsCount(L, 1);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			int num = eSkyPlayerCameraEffectManager.createChromaticAberrationEffect();
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int createVignetteEffect(IntPtr L)
	{
		int result;
		try
		{
			// Follows the createBloomEffect pattern: self in, one integer out.
			ToLua.CheckArgsCount(L, 1);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			int num = eSkyPlayerCameraEffectManager.createVignetteEffect();
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int createCrossFadeEffect(IntPtr L)
	{
		int result;
		try
		{
			// This is the only create wrapper with an extra argument: a number in slot 2 for the
			// destroy time.
			ToLua.CheckArgsCount(L, 2);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			// luaL_checknumber reads slot 2 as a double and raises a Lua error if it is not
			// convertible to a number. Narrowing to float drops precision; for example, 0.1 is
			// stored as about 0.100000001.
			float destroyTime = (float)LuaDLL.luaL_checknumber(L, 2);
			int num = eSkyPlayerCameraEffectManager.createCrossFadeEffect(destroyTime);
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int createScreenOverlayEffect(IntPtr L)
	{
		int result;
		try
		{
			// Same shape as createBloomEffect: self in, one integer out.
			ToLua.CheckArgsCount(L, 1);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			int num = eSkyPlayerCameraEffectManager.createScreenOverlayEffect();
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int start(IntPtr L)
	{
		int result;
		try
		{
			// start, destroy and pause share one shape: self plus an integer id in slot 2,
			// returning a bool.
			ToLua.CheckArgsCount(L, 2);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			// Casting the Lua number to int truncates toward zero: 2.9 becomes 2 and -1.5 becomes
			// -1, so a fractional value quietly maps to a neighbouring id.
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			bool b = eSkyPlayerCameraEffectManager.start(id);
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
	private static int destroy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			// The manager's bool outcome is returned to Lua as a boolean.
			bool b = eSkyPlayerCameraEffectManager.destroy(id);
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
	private static int pause(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			// The id is converted by truncation, exactly as in start.
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
			bool b = eSkyPlayerCameraEffectManager.pause(id);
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
	private static int setParam(IntPtr L)
	{
		int result;
		try
		{
			// Three arguments: self, the id, and a parameter object.
			ToLua.CheckArgsCount(L, 3);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
            // Slot 3 is checked against eSkyPlayerCameraEffectParamBase and passed to the manager
            // as that type.
            eSkyPlayerCameraEffectParamBase param = (eSkyPlayerCameraEffectParamBase)ToLua.CheckObject(L, 3, typeof(eSkyPlayerCameraEffectParamBase));
			bool b = eSkyPlayerCameraEffectManager.setParam(id, param);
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
	private static int getParam(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			eSkyPlayerCameraEffectManager eSkyPlayerCameraEffectManager = (eSkyPlayerCameraEffectManager)ToLua.CheckObject(L, 1, typeof(eSkyPlayerCameraEffectManager));
			int id = (int)LuaDLL.luaL_checknumber(L, 2);
            eSkyPlayerCameraEffectParamBase param = eSkyPlayerCameraEffectManager.getParam(id);
			// Uses PushObject, the same call New uses for fresh instances, so Lua receives the
			// parameter as a wrapped object.
			ToLua.PushObject(L, param);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
