public partial class HedgehogTeam_EasyTouch_EasyTouchWrap
{
	/// <summary>
	/// Marks the method as a native-callable callback matching the LuaCSFunction delegate, so it
	/// can be handed to the Lua runtime in ahead-of-time compiled builds. Each wrapper in this
	/// class reads its arguments from the Lua stack of state L and returns how many results it
	/// pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetEnabled(System.IntPtr L)
	{
		// The whole body runs inside try so that no managed exception unwinds into the native Lua
		// call; the catch turns any failure into a Lua error instead.
		try
		{
			// Lua lets a caller pass any number of values, so the count is checked first. Exactly
			// one is required here; a call with zero or two arguments throws, and the catch below
			// reports it to the Lua caller.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Argument 1 is read through the checked boolean accessor. The value is then passed
			// straight to the static setting with no further validation in this wrapper.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			// The target is a static method, so no EasyTouch instance has to be on the Lua stack
			// for this call.
			HedgehogTeam.EasyTouch.EasyTouch.SetEnabled(arg0);
			// Returning 0 tells Lua that the setter produced no results, so a Lua assignment from
			// this call receives nil.
			return 0;
		}
		catch (System.Exception e)
		{
			// toluaL_exception raises the caught exception as a Lua error on L. Its result is
			// returned as the callback's result, which keeps the LuaCSFunction signature.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnabled(System.IntPtr L)
	{
		try
		{
			// Getters take no arguments. Passing any value, even an explicit nil, counts as one
			// argument and makes this check throw.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetEnabled();
			// The C# bool is pushed as a native Lua boolean; the following return of 1 tells Lua
			// to take exactly that one value.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetEnableUIDetection(System.IntPtr L)
	{
		try
		{
			// Same one-boolean setter shape as SetEnabled. Only the static method that receives
			// the flag differs, so a change to argument handling must be repeated in each copy.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.SetEnableUIDetection(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnableUIDetection(System.IntPtr L)
	{
		try
		{
			// Zero-argument getter with the same shape as GetEnabled: check count, read the static
			// value, push one boolean.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetEnableUIDetection();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetUICompatibily(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The flag is read before the static call, so a wrong argument type stops the call
			// before SetUICompatibily runs.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.SetUICompatibily(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetUIComptability(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetUIComptability();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAutoUpdateUI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Forwards the flag unchanged to SetAutoUpdateUI; no default is substituted when the
			// Lua side passes something else, because the checked read throws first.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.SetAutoUpdateUI(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAutoUpdateUI(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetAutoUpdateUI();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetNGUICompatibility(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			// Same boolean forwarding, aimed at SetNGUICompatibility.
			HedgehogTeam.EasyTouch.EasyTouch.SetNGUICompatibility(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetNGUICompatibility(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetNGUICompatibility();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetEnableAutoSelect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			// Same boolean forwarding, aimed at SetEnableAutoSelect.
			HedgehogTeam.EasyTouch.EasyTouch.SetEnableAutoSelect(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnableAutoSelect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetEnableAutoSelect();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAutoUpdatePickedObject(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			// Same boolean forwarding, aimed at SetAutoUpdatePickedObject.
			HedgehogTeam.EasyTouch.EasyTouch.SetAutoUpdatePickedObject(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAutoUpdatePickedObject(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetAutoUpdatePickedObject();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set3DPickableLayer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// ToLayerMask converts argument 1 into a UnityEngine.LayerMask, the bit mask in which
			// bit n selects layer n. For example, a mask value of 5 (binary 101) selects layers 0
			// and 2.
			UnityEngine.LayerMask arg0 = LuaInterface.ToLua.ToLayerMask(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.Set3DPickableLayer(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get3DPickableLayer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UnityEngine.LayerMask o = HedgehogTeam.EasyTouch.EasyTouch.Get3DPickableLayer();
			// The mask goes back to Lua through the LayerMask-specific helper rather than the
			// generic Push that the enum getters use.
			LuaInterface.ToLua.PushLayerMask(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddCamera(System.IntPtr L)
	{
		try
		{
			// Two arguments are required: the camera first, then a boolean. Both are read and
			// checked before AddCamera runs, so a bad second argument stops the call before
			// AddCamera is reached.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckUnityObject verifies that argument 1 is a Camera and throws otherwise. The cast
			// that follows therefore operates on a value that has already been type-checked.
			UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Camera));
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			HedgehogTeam.EasyTouch.EasyTouch.AddCamera(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveCamera(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The camera to remove is checked the same way as in AddCamera; only one argument is
			// accepted here.
			UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Camera));
			HedgehogTeam.EasyTouch.EasyTouch.RemoveCamera(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetCamera(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber returns a double, and the (int) cast truncates toward zero. For
			// example, 1.9 becomes index 1 and -0.5 becomes 0.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			// The index is not range-checked in this wrapper. Any exception GetCamera throws for a
			// bad index is reported through the catch below.
			UnityEngine.Camera o = HedgehogTeam.EasyTouch.EasyTouch.GetCamera(arg0);
			// Push hands the Camera back to Lua through ToLua's object overload, and the wrapper
			// returns it as the single result.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetEnable2DCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			// Same boolean forwarding, aimed at SetEnable2DCollider.
			HedgehogTeam.EasyTouch.EasyTouch.SetEnable2DCollider(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnable2DCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetEnable2DCollider();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Set2DPickableLayer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Same conversion as in Set3DPickableLayer, but the mask is sent to the separate 2D
			// setter.
			UnityEngine.LayerMask arg0 = LuaInterface.ToLua.ToLayerMask(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.Set2DPickableLayer(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Get2DPickableLayer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UnityEngine.LayerMask o = HedgehogTeam.EasyTouch.EasyTouch.Get2DPickableLayer();
			// Uses the same LayerMask push as Get3DPickableLayer, reading the 2D value instead.
			LuaInterface.ToLua.PushLayerMask(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetGesturePriority(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that argument 1 is a GesturePriority and returns it as object.
			// The cast then unboxes it into the enum type.
			HedgehogTeam.EasyTouch.EasyTouch.GesturePriority arg0 = (HedgehogTeam.EasyTouch.EasyTouch.GesturePriority)LuaInterface.ToLua.CheckObject(L, 1, typeof(HedgehogTeam.EasyTouch.EasyTouch.GesturePriority));
			HedgehogTeam.EasyTouch.EasyTouch.SetGesturePriority(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetGesturePriority(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			HedgehogTeam.EasyTouch.EasyTouch.GesturePriority o = HedgehogTeam.EasyTouch.EasyTouch.GetGesturePriority();
			// The enum goes back through ToLua's generic Push overload and is returned as one
			// value.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetStationaryTolerance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The (float) cast narrows Lua's double. For example, 0.1 becomes the nearest float,
			// about 0.100000001, so a set-then-get round trip may not return the exact Lua number.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.SetStationaryTolerance(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetStationaryTolerance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Single o = HedgehogTeam.EasyTouch.EasyTouch.GetStationaryTolerance();
			// The float widens to double exactly. A tolerance set as 0.1 from Lua therefore reads
			// back as about 0.10000000149 rather than 0.1.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetLongTapTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The same double-to-float narrowing as in SetStationaryTolerance applies to the
			// long-tap time.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.SetLongTapTime(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetlongTapTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Single o = HedgehogTeam.EasyTouch.EasyTouch.GetlongTapTime();
			// Pushed as a Lua number after widening from float; one result is returned.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetDoubleTapTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The same double-to-float narrowing applies to the double-tap time.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.SetDoubleTapTime(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetDoubleTapTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Single o = HedgehogTeam.EasyTouch.EasyTouch.GetDoubleTapTime();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetDoubleTapMethod(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Enum argument checked and unboxed the same way as in SetGesturePriority, here for
			// DoubleTapDetection.
			HedgehogTeam.EasyTouch.EasyTouch.DoubleTapDetection arg0 = (HedgehogTeam.EasyTouch.EasyTouch.DoubleTapDetection)LuaInterface.ToLua.CheckObject(L, 1, typeof(HedgehogTeam.EasyTouch.EasyTouch.DoubleTapDetection));
			HedgehogTeam.EasyTouch.EasyTouch.SetDoubleTapMethod(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetDoubleTapMethod(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			HedgehogTeam.EasyTouch.EasyTouch.DoubleTapDetection o = HedgehogTeam.EasyTouch.EasyTouch.GetDoubleTapMethod();
			// Returns the current DoubleTapDetection value through the generic Push, as one
			// result.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetSwipeTolerance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The swipe tolerance goes through the same double-to-float narrowing as the other
			// numeric setters.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.SetSwipeTolerance(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetSwipeTolerance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Single o = HedgehogTeam.EasyTouch.EasyTouch.GetSwipeTolerance();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetEnable2FingersGesture(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			// Same boolean forwarding, aimed at SetEnable2FingersGesture.
			HedgehogTeam.EasyTouch.EasyTouch.SetEnable2FingersGesture(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnable2FingersGesture(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetEnable2FingersGesture();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetTwoFingerPickMethod(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Enum argument checked and unboxed the same way as in SetGesturePriority, here for
			// TwoFingerPickMethod.
			HedgehogTeam.EasyTouch.EasyTouch.TwoFingerPickMethod arg0 = (HedgehogTeam.EasyTouch.EasyTouch.TwoFingerPickMethod)LuaInterface.ToLua.CheckObject(L, 1, typeof(HedgehogTeam.EasyTouch.EasyTouch.TwoFingerPickMethod));
			HedgehogTeam.EasyTouch.EasyTouch.SetTwoFingerPickMethod(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetTwoFingerPickMethod(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			HedgehogTeam.EasyTouch.EasyTouch.TwoFingerPickMethod o = HedgehogTeam.EasyTouch.EasyTouch.GetTwoFingerPickMethod();
			// Pushes the current TwoFingerPickMethod value via the generic Push.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetEnablePinch(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			// Same boolean forwarding, aimed at SetEnablePinch.
			HedgehogTeam.EasyTouch.EasyTouch.SetEnablePinch(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnablePinch(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetEnablePinch();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMinPinchLength(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The minimum pinch length is narrowed from Lua's double to float before forwarding.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.SetMinPinchLength(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMinPinchLength(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Single o = HedgehogTeam.EasyTouch.EasyTouch.GetMinPinchLength();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetEnableTwist(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Same boolean forwarding, aimed at SetEnableTwist.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.SetEnableTwist(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnableTwist(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetEnableTwist();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMinTwistAngle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The minimum twist angle is narrowed from double to float. The wrapper applies no
			// range check, so a negative or very large number reaches SetMinTwistAngle unchanged.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.SetMinTwistAngle(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMinTwistAngle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.Single o = HedgehogTeam.EasyTouch.EasyTouch.GetMinTwistAngle();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetSecondeFingerSimulation(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Reads the static flag through GetSecondeFingerSimulation; the matching setter below
			// is called SetSecondFingerSimulation.
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.GetSecondeFingerSimulation();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetSecondFingerSimulation(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			// Same boolean forwarding, aimed at SetSecondFingerSimulation.
			HedgehogTeam.EasyTouch.EasyTouch.SetSecondFingerSimulation(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			// Exactly two values are required, and both are read with ToObject, which does no type
			// check of its own.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The cast throws InvalidCastException when the Lua value wraps something other than a
			// UnityEngine.Object, and the catch reports that as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This == resolves to UnityEngine.Object's overloaded operator, so a destroyed object
			// compares equal to null instead of being compared only by reference.
			System.Boolean o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_enable(System.IntPtr L)
	{
		// o is declared outside the try so that the catch can tell a nil receiver apart from other
		// failures.
		object o = null;

		try
		{
			// Argument 1 is the EasyTouch instance being indexed. Field getters do not check the
			// argument count, so extra values are ignored.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If o is null, this cast succeeds and the field read below throws
			// NullReferenceException. If o has the wrong type, the cast throws
			// InvalidCastException and keeps its own message.
			HedgehogTeam.EasyTouch.EasyTouch obj = (HedgehogTeam.EasyTouch.EasyTouch)o;
			// Reads the instance member enable directly; this path does not go through the static
			// GetEnabled.
			System.Boolean ret = obj.enable;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// A nil receiver gets a message naming the member, so a Lua script can see which index
			// failed; any other failure passes the exception's own message through.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enable on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_enableRemote(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same receiver handling as get_enable: o is kept for the nil test in the catch.
			o = LuaInterface.ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch obj = (HedgehogTeam.EasyTouch.EasyTouch)o;
			// Reads the instance member enableRemote and pushes it as one boolean.
			System.Boolean ret = obj.enableRemote;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The nil-receiver message names enableRemote; other failures keep their own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enableRemote on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_gesturePriority(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Same receiver handling as the other field getters.
			o = LuaInterface.ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch obj = (HedgehogTeam.EasyTouch.EasyTouch)o;
			// Reads the instance member gesturePriority directly, not through the static
			// GetGesturePriority.
			HedgehogTeam.EasyTouch.EasyTouch.GesturePriority ret = obj.gesturePriority;
			// The enum value is pushed with the same generic Push that GetGesturePriority uses.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The nil-receiver message names gesturePriority; other exceptions are reported with
			// their own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index gesturePriority on a nil value" : e.Message);
		}
	}
}
