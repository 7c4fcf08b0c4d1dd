/*
 * Exposes the static touch-query API and the configurable members of the
 * HedgehogTeam.EasyTouch.EasyTouch component to Lua scripts through the tolua runtime. Register
 * runs once against a LuaState and builds the Lua-side class table, binding each Lua name to a
 * static C# callback with the LuaCSFunction shape. Each callback follows the same steps: check how
 * many arguments Lua passed, read them from the Lua stack by 1-based index, call the matching
 * EasyTouch static method, push any result back, and return how many values it pushed. Managed
 * exceptions never escape into native code; each callback catches them and hands them to tolua to
 * report as a Lua error.
 */
using System;
using LuaInterface;

public partial class HedgehogTeam_EasyTouch_EasyTouchWrap
{
	/// <summary>
	/// Builds the Lua class table for EasyTouch. All registrations must sit between BeginClass and
	/// EndClass, because they attach to the class that is currently open. Lua scripts find members
	/// by the exact strings given here. Renaming a string breaks existing scripts even when the C#
	/// callback keeps its name, and renaming a callback breaks nothing on the Lua side.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing MonoBehaviour as the base type lets Lua fall back to the inherited Unity members
		// when a name is not found on EasyTouch itself.
		L.BeginClass(typeof(HedgehogTeam.EasyTouch.EasyTouch), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("IsFingerOverUIElement", IsFingerOverUIElement);
		L.RegFunction("GetCurrentPickedUIElement", GetCurrentPickedUIElement);
		L.RegFunction("GetCurrentPickedObject", GetCurrentPickedObject);
		L.RegFunction("GetGameObjectAt", GetGameObjectAt);
		L.RegFunction("GetTouchCount", GetTouchCount);
		L.RegFunction("ResetTouch", ResetTouch);
		L.RegFunction("SetEnabled", SetEnabled);
		L.RegFunction("GetEnabled", GetEnabled);
		L.RegFunction("SetEnableUIDetection", SetEnableUIDetection);
		L.RegFunction("GetEnableUIDetection", GetEnableUIDetection);
		// The Lua-visible names here and on the next line differ in spelling from their Set/Get
		// partners, and scripts must use them exactly as written.
		L.RegFunction("SetUICompatibily", SetUICompatibily);
		L.RegFunction("GetUIComptability", GetUIComptability);
		L.RegFunction("SetAutoUpdateUI", SetAutoUpdateUI);
		L.RegFunction("GetAutoUpdateUI", GetAutoUpdateUI);
		L.RegFunction("SetNGUICompatibility", SetNGUICompatibility);
		L.RegFunction("GetNGUICompatibility", GetNGUICompatibility);
		L.RegFunction("SetEnableAutoSelect", SetEnableAutoSelect);
		L.RegFunction("GetEnableAutoSelect", GetEnableAutoSelect);
		L.RegFunction("SetAutoUpdatePickedObject", SetAutoUpdatePickedObject);
		L.RegFunction("GetAutoUpdatePickedObject", GetAutoUpdatePickedObject);
		L.RegFunction("Set3DPickableLayer", Set3DPickableLayer);
		L.RegFunction("Get3DPickableLayer", Get3DPickableLayer);
		L.RegFunction("AddCamera", AddCamera);
		L.RegFunction("RemoveCamera", RemoveCamera);
		L.RegFunction("GetCamera", GetCamera);
		L.RegFunction("SetEnable2DCollider", SetEnable2DCollider);
		L.RegFunction("GetEnable2DCollider", GetEnable2DCollider);
		L.RegFunction("Set2DPickableLayer", Set2DPickableLayer);
		L.RegFunction("Get2DPickableLayer", Get2DPickableLayer);
		L.RegFunction("SetGesturePriority", SetGesturePriority);
		L.RegFunction("GetGesturePriority", GetGesturePriority);
		L.RegFunction("SetStationaryTolerance", SetStationaryTolerance);
		L.RegFunction("GetStationaryTolerance", GetStationaryTolerance);
		L.RegFunction("SetLongTapTime", SetLongTapTime);
		L.RegFunction("GetlongTapTime", GetlongTapTime);
		L.RegFunction("SetDoubleTapTime", SetDoubleTapTime);
		L.RegFunction("GetDoubleTapTime", GetDoubleTapTime);
		L.RegFunction("SetDoubleTapMethod", SetDoubleTapMethod);
		L.RegFunction("GetDoubleTapMethod", GetDoubleTapMethod);
		L.RegFunction("SetSwipeTolerance", SetSwipeTolerance);
		L.RegFunction("GetSwipeTolerance", GetSwipeTolerance);
		L.RegFunction("SetEnable2FingersGesture", SetEnable2FingersGesture);
		L.RegFunction("GetEnable2FingersGesture", GetEnable2FingersGesture);
		L.RegFunction("SetTwoFingerPickMethod", SetTwoFingerPickMethod);
		L.RegFunction("GetTwoFingerPickMethod", GetTwoFingerPickMethod);
		L.RegFunction("SetEnablePinch", SetEnablePinch);
		L.RegFunction("GetEnablePinch", GetEnablePinch);
		L.RegFunction("SetMinPinchLength", SetMinPinchLength);
		L.RegFunction("GetMinPinchLength", GetMinPinchLength);
		L.RegFunction("SetEnableTwist", SetEnableTwist);
		L.RegFunction("GetEnableTwist", GetEnableTwist);
		L.RegFunction("SetMinTwistAngle", SetMinTwistAngle);
		L.RegFunction("GetMinTwistAngle", GetMinTwistAngle);
		// The getter and setter for second-finger simulation are spelled differently from each
		// other, so a script has to call each one by its own registered name.
		L.RegFunction("GetSecondeFingerSimulation", GetSecondeFingerSimulation);
		L.RegFunction("SetSecondFingerSimulation", SetSecondFingerSimulation);
		// Maps Lua's == operator to the class's equality callback. Without this, two Lua userdata
		// wrapping the same component would be compared by Lua's default rules.
		L.RegFunction("__eq", op_Equality);
		// Uses the shared tolua conversion so that tostring() and print() in Lua show a readable
		// value instead of a raw userdata address.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// RegVar binds a Lua field name to a getter and a setter callback, so a script can read
		// and assign it with ordinary field syntax.
		L.RegVar("enable", get_enable, set_enable);
		L.RegVar("enableRemote", get_enableRemote, set_enableRemote);
		L.RegVar("gesturePriority", get_gesturePriority, set_gesturePriority);
		L.RegVar("StationaryTolerance", get_StationaryTolerance, set_StationaryTolerance);
		L.RegVar("longTapTime", get_longTapTime, set_longTapTime);
		L.RegVar("swipeTolerance", get_swipeTolerance, set_swipeTolerance);
		L.RegVar("minPinchLength", get_minPinchLength, set_minPinchLength);
		L.RegVar("minTwistAngle", get_minTwistAngle, set_minTwistAngle);
		L.RegVar("doubleTapDetection", get_doubleTapDetection, set_doubleTapDetection);
		L.RegVar("doubleTapTime", get_doubleTapTime, set_doubleTapTime);
		L.RegVar("alwaysSendSwipe", get_alwaysSendSwipe, set_alwaysSendSwipe);
		L.RegVar("enable2FingersGesture", get_enable2FingersGesture, set_enable2FingersGesture);
		L.RegVar("enableTwist", get_enableTwist, set_enableTwist);
		L.RegVar("enablePinch", get_enablePinch, set_enablePinch);
		L.RegVar("enable2FingersSwipe", get_enable2FingersSwipe, set_enable2FingersSwipe);
		L.RegVar("twoFingerPickMethod", get_twoFingerPickMethod, set_twoFingerPickMethod);
		L.RegVar("touchCameras", get_touchCameras, set_touchCameras);
		L.RegVar("autoSelect", get_autoSelect, set_autoSelect);
		L.RegVar("pickableLayers3D", get_pickableLayers3D, set_pickableLayers3D);
		L.RegVar("enable2D", get_enable2D, set_enable2D);
		L.RegVar("pickableLayers2D", get_pickableLayers2D, set_pickableLayers2D);
		L.RegVar("autoUpdatePickedObject", get_autoUpdatePickedObject, set_autoUpdatePickedObject);
		L.RegVar("allowUIDetection", get_allowUIDetection, set_allowUIDetection);
		L.RegVar("enableUIMode", get_enableUIMode, set_enableUIMode);
		L.RegVar("autoUpdatePickedUI", get_autoUpdatePickedUI, set_autoUpdatePickedUI);
		L.RegVar("enabledNGuiMode", get_enabledNGuiMode, set_enabledNGuiMode);
		L.RegVar("nGUILayers", get_nGUILayers, set_nGUILayers);
		L.RegVar("nGUICameras", get_nGUICameras, set_nGUICameras);
		L.RegVar("enableSimulation", get_enableSimulation, set_enableSimulation);
		L.RegVar("twistKey", get_twistKey, set_twistKey);
		L.RegVar("swipeKey", get_swipeKey, set_swipeKey);
		L.RegVar("showGuiInspector", get_showGuiInspector, set_showGuiInspector);
		L.RegVar("showSelectInspector", get_showSelectInspector, set_showSelectInspector);
		L.RegVar("showGestureInspector", get_showGestureInspector, set_showGestureInspector);
		L.RegVar("showTwoFingerInspector", get_showTwoFingerInspector, set_showTwoFingerInspector);
		L.RegVar("showSecondFingerInspector", get_showSecondFingerInspector, set_showSecondFingerInspector);
		L.RegVar("secondFingerTexture", get_secondFingerTexture, set_secondFingerTexture);
		// Passing null as the setter makes instance, and current on the next line, read-only from
		// Lua.
		L.RegVar("instance", get_instance, null);
		L.RegVar("current", get_current, null);
		// The On_* entries expose the component's gesture events as Lua fields, so scripts can
		// attach handlers to them through assignment.
		L.RegVar("On_Cancel", get_On_Cancel, set_On_Cancel);
		L.RegVar("On_Cancel2Fingers", get_On_Cancel2Fingers, set_On_Cancel2Fingers);
		L.RegVar("On_TouchStart", get_On_TouchStart, set_On_TouchStart);
		L.RegVar("On_TouchDown", get_On_TouchDown, set_On_TouchDown);
		L.RegVar("On_TouchUp", get_On_TouchUp, set_On_TouchUp);
		L.RegVar("On_SimpleTap", get_On_SimpleTap, set_On_SimpleTap);
		L.RegVar("On_DoubleTap", get_On_DoubleTap, set_On_DoubleTap);
		L.RegVar("On_LongTapStart", get_On_LongTapStart, set_On_LongTapStart);
		L.RegVar("On_LongTap", get_On_LongTap, set_On_LongTap);
		L.RegVar("On_LongTapEnd", get_On_LongTapEnd, set_On_LongTapEnd);
		L.RegVar("On_DragStart", get_On_DragStart, set_On_DragStart);
		L.RegVar("On_Drag", get_On_Drag, set_On_Drag);
		L.RegVar("On_DragEnd", get_On_DragEnd, set_On_DragEnd);
		L.RegVar("On_SwipeStart", get_On_SwipeStart, set_On_SwipeStart);
		L.RegVar("On_Swipe", get_On_Swipe, set_On_Swipe);
		L.RegVar("On_SwipeEnd", get_On_SwipeEnd, set_On_SwipeEnd);
		L.RegVar("On_TouchStart2Fingers", get_On_TouchStart2Fingers, set_On_TouchStart2Fingers);
		L.RegVar("On_TouchDown2Fingers", get_On_TouchDown2Fingers, set_On_TouchDown2Fingers);
		L.RegVar("On_TouchUp2Fingers", get_On_TouchUp2Fingers, set_On_TouchUp2Fingers);
		L.RegVar("On_SimpleTap2Fingers", get_On_SimpleTap2Fingers, set_On_SimpleTap2Fingers);
		L.RegVar("On_DoubleTap2Fingers", get_On_DoubleTap2Fingers, set_On_DoubleTap2Fingers);
		L.RegVar("On_LongTapStart2Fingers", get_On_LongTapStart2Fingers, set_On_LongTapStart2Fingers);
		L.RegVar("On_LongTap2Fingers", get_On_LongTap2Fingers, set_On_LongTap2Fingers);
		L.RegVar("On_LongTapEnd2Fingers", get_On_LongTapEnd2Fingers, set_On_LongTapEnd2Fingers);
		L.RegVar("On_Twist", get_On_Twist, set_On_Twist);
		L.RegVar("On_TwistEnd", get_On_TwistEnd, set_On_TwistEnd);
		L.RegVar("On_Pinch", get_On_Pinch, set_On_Pinch);
		L.RegVar("On_PinchIn", get_On_PinchIn, set_On_PinchIn);
		L.RegVar("On_PinchOut", get_On_PinchOut, set_On_PinchOut);
		L.RegVar("On_PinchEnd", get_On_PinchEnd, set_On_PinchEnd);
		L.RegVar("On_DragStart2Fingers", get_On_DragStart2Fingers, set_On_DragStart2Fingers);
		L.RegVar("On_Drag2Fingers", get_On_Drag2Fingers, set_On_Drag2Fingers);
		L.RegVar("On_DragEnd2Fingers", get_On_DragEnd2Fingers, set_On_DragEnd2Fingers);
		L.RegVar("On_SwipeStart2Fingers", get_On_SwipeStart2Fingers, set_On_SwipeStart2Fingers);
		L.RegVar("On_Swipe2Fingers", get_On_Swipe2Fingers, set_On_Swipe2Fingers);
		L.RegVar("On_SwipeEnd2Fingers", get_On_SwipeEnd2Fingers, set_On_SwipeEnd2Fingers);
		L.RegVar("On_EasyTouchIsReady", get_On_EasyTouchIsReady, set_On_EasyTouchIsReady);
		L.RegVar("On_OverUIElement", get_On_OverUIElement, set_On_OverUIElement);
		L.RegVar("On_UIElementTouchUp", get_On_UIElementTouchUp, set_On_UIElementTouchUp);
		// Registers a Lua-callable function for each handler delegate type, from here through the
		// end of the list, under its short name such as UIElementTouchUpHandler.
		L.RegFunction("UIElementTouchUpHandler", HedgehogTeam_EasyTouch_EasyTouch_UIElementTouchUpHandler);
		L.RegFunction("OverUIElementHandler", HedgehogTeam_EasyTouch_EasyTouch_OverUIElementHandler);
		L.RegFunction("EasyTouchIsReadyHandler", HedgehogTeam_EasyTouch_EasyTouch_EasyTouchIsReadyHandler);
		L.RegFunction("SwipeEnd2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_SwipeEnd2FingersHandler);
		L.RegFunction("Swipe2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_Swipe2FingersHandler);
		L.RegFunction("SwipeStart2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_SwipeStart2FingersHandler);
		L.RegFunction("DragEnd2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_DragEnd2FingersHandler);
		L.RegFunction("Drag2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_Drag2FingersHandler);
		L.RegFunction("DragStart2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_DragStart2FingersHandler);
		L.RegFunction("PinchEndHandler", HedgehogTeam_EasyTouch_EasyTouch_PinchEndHandler);
		L.RegFunction("PinchOutHandler", HedgehogTeam_EasyTouch_EasyTouch_PinchOutHandler);
		L.RegFunction("PinchInHandler", HedgehogTeam_EasyTouch_EasyTouch_PinchInHandler);
		L.RegFunction("PinchHandler", HedgehogTeam_EasyTouch_EasyTouch_PinchHandler);
		L.RegFunction("TwistEndHandler", HedgehogTeam_EasyTouch_EasyTouch_TwistEndHandler);
		L.RegFunction("TwistHandler", HedgehogTeam_EasyTouch_EasyTouch_TwistHandler);
		L.RegFunction("LongTapEnd2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_LongTapEnd2FingersHandler);
		L.RegFunction("LongTap2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_LongTap2FingersHandler);
		L.RegFunction("LongTapStart2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_LongTapStart2FingersHandler);
		L.RegFunction("DoubleTap2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_DoubleTap2FingersHandler);
		L.RegFunction("SimpleTap2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_SimpleTap2FingersHandler);
		L.RegFunction("TouchUp2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_TouchUp2FingersHandler);
		L.RegFunction("TouchDown2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_TouchDown2FingersHandler);
		L.RegFunction("TouchStart2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_TouchStart2FingersHandler);
		L.RegFunction("SwipeEndHandler", HedgehogTeam_EasyTouch_EasyTouch_SwipeEndHandler);
		L.RegFunction("SwipeHandler", HedgehogTeam_EasyTouch_EasyTouch_SwipeHandler);
		L.RegFunction("SwipeStartHandler", HedgehogTeam_EasyTouch_EasyTouch_SwipeStartHandler);
		L.RegFunction("DragEndHandler", HedgehogTeam_EasyTouch_EasyTouch_DragEndHandler);
		L.RegFunction("DragHandler", HedgehogTeam_EasyTouch_EasyTouch_DragHandler);
		L.RegFunction("DragStartHandler", HedgehogTeam_EasyTouch_EasyTouch_DragStartHandler);
		L.RegFunction("LongTapEndHandler", HedgehogTeam_EasyTouch_EasyTouch_LongTapEndHandler);
		L.RegFunction("LongTapHandler", HedgehogTeam_EasyTouch_EasyTouch_LongTapHandler);
		L.RegFunction("LongTapStartHandler", HedgehogTeam_EasyTouch_EasyTouch_LongTapStartHandler);
		L.RegFunction("DoubleTapHandler", HedgehogTeam_EasyTouch_EasyTouch_DoubleTapHandler);
		L.RegFunction("SimpleTapHandler", HedgehogTeam_EasyTouch_EasyTouch_SimpleTapHandler);
		L.RegFunction("TouchUpHandler", HedgehogTeam_EasyTouch_EasyTouch_TouchUpHandler);
		L.RegFunction("TouchDownHandler", HedgehogTeam_EasyTouch_EasyTouch_TouchDownHandler);
		L.RegFunction("TouchStartHandler", HedgehogTeam_EasyTouch_EasyTouch_TouchStartHandler);
		L.RegFunction("Cancel2FingersHandler", HedgehogTeam_EasyTouch_EasyTouch_Cancel2FingersHandler);
		L.RegFunction("TouchCancelHandler", HedgehogTeam_EasyTouch_EasyTouch_TouchCancelHandler);
		// Closes the class table. Nothing registered after this point would attach to EasyTouch.
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets ahead-of-time compiled platforms marshal this static method as a native
	/// callback, which Lua needs in order to call into managed code. Removing it can break calls on
	/// those platforms even when the editor still works.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsFingerOverUIElement(IntPtr L)
	{
		// The try/catch keeps managed exceptions from unwinding through the native Lua frames. Any
		// failure in argument checks or in the EasyTouch call ends up in the catch block.
		try
		{
			// Requires exactly one argument. A call with no argument or with extra arguments is
			// rejected before the stack is read.
			ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber raises a Lua error for a non-numeric argument. The cast to int
			// truncates toward zero, so a finger index of 1.7 becomes 1 and -0.5 becomes 0.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			System.Boolean o = HedgehogTeam.EasyTouch.EasyTouch.IsFingerOverUIElement(arg0);
			// Pushes the C# bool as a Lua boolean, so the Lua caller sees true or false rather
			// than a number.
			LuaDLL.lua_pushboolean(L, o);
			// The return value tells Lua how many values were pushed, so 1 means the boolean is
			// the single result.
			return 1;
		}
		catch(Exception e)
		{
			// toluaL_exception turns the exception into a Lua error. Its return value is passed on
			// only to satisfy the int signature, because the Lua error unwinds the call.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCurrentPickedUIElement(IntPtr L)
	{
		try
		{
			// Two arguments are expected: a finger index at stack slot 1 and a boolean flag at
			// slot 2, in that order.
			ToLua.CheckArgsCount(L, 2);
			// As in the other callbacks, a fractional index is truncated. For example, 2.9 reads
			// as finger 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			// luaL_checkboolean is a tolua helper for reading slot 2 as a bool, and passing it a
			// wrong type surfaces through the catch block as a Lua error.
			System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 2);
			UnityEngine.GameObject o = HedgehogTeam.EasyTouch.EasyTouch.GetCurrentPickedUIElement(arg0, arg1);
			// ToLua.Push wraps the GameObject for Lua. The result may still be nothing in Lua when
			// no object was picked.
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCurrentPickedObject(IntPtr L)
	{
		try
		{
			// Same argument layout and checks as GetCurrentPickedUIElement: slot 1 holds the
			// finger index and slot 2 holds the boolean flag.
			ToLua.CheckArgsCount(L, 2);
			// A non-numeric first argument raises an error before the EasyTouch query runs.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 2);
			UnityEngine.GameObject o = HedgehogTeam.EasyTouch.EasyTouch.GetCurrentPickedObject(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGameObjectAt(IntPtr L)
	{
		try
		{
			// The first argument is a position instead of a finger index, and the second is again
			// a boolean flag.
			ToLua.CheckArgsCount(L, 2);
			// ToLua.ToVector2 converts the Lua value at slot 1 into a Unity Vector2. The position
			// therefore has to be passed as a value tolua recognises as a Vector2.
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 1);
			System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 2);
			// The query returns whatever GameObject EasyTouch finds at that position. That result
			// is pushed unchanged.
			UnityEngine.GameObject o = HedgehogTeam.EasyTouch.EasyTouch.GetGameObjectAt(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTouchCount(IntPtr L)
	{
		try
		{
			// Takes no arguments, so any value passed from Lua causes the call to be rejected.
			ToLua.CheckArgsCount(L, 0);
			int o = HedgehogTeam.EasyTouch.EasyTouch.GetTouchCount();
			// lua_pushinteger pushes the count as a Lua integer. A script can then use it directly
			// in numeric loops over finger indices.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetTouch(IntPtr L)
	{
		try
		{
			// Exactly one argument, the index of the finger whose tracked state is reset.
			ToLua.CheckArgsCount(L, 1);
			// The index is truncated to an int exactly as in IsFingerOverUIElement, so 0.9 resets
			// finger 0.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch.ResetTouch(arg0);
			// Returning 0 tells Lua that nothing was pushed, so the call yields no value to the
			// script.
			return 0;
		}
		catch(Exception e)
		{
			// Errors from the reset are reported the same way as in the query callbacks, as a Lua
			// error raised from the caught exception.
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
