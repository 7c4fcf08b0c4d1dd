/*
 * Exposes the fields and static members of the EasyTouch class to Lua as read-only getter
 * callbacks for a ToLua binding. Each instance getter takes the object from the first Lua stack
 * slot, casts it, reads one field and pushes the value with the push call that matches its type,
 * returning 1 for that one result. Failures are turned into Lua errors through toluaL_exception.
 * The static getters read EasyTouch.instance and EasyTouch.current without touching the stack. The
 * event getters push a fresh EventObject carrying the full event name.
 */
using System;
using LuaInterface;
using UnityEngine;

using System.Collections.Generic;
using HedgehogTeam.EasyTouch;
using EasyTouch = HedgehogTeam.EasyTouch.EasyTouch;
public partial class HedgehogTeam_EasyTouch_EasyTouchWrap
{
	/// <summary>
	/// Marks the method as callable from native Lua code as a LuaCSFunction. Every instance getter
	/// below copies this shape: fetch slot 1, cast, read, push, return the result count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StationaryTolerance(IntPtr L)
	{
		// Declared before the try so the catch block can test whether an object was ever obtained
		// and pick its error message from that.
		object o = null;
		try
		{
			// Slot 1 holds the receiver of the field access, so Lua code such as
			// obj.StationaryTolerance arrives here with obj at index 1.
			o = ToLua.ToObject(L, 1);
			// Casting null to a class succeeds, so a nil argument only fails on the next line. An
			// object of another type throws InvalidCastException here while o is already non-null.
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			// On a null self, this read throws NullReferenceException, which the catch below
			// reports as a nil index.
			float ret =self.StationaryTolerance;
			// The float is widened to a Lua number, so 0.5f arrives in Lua as 0.5.
			LuaDLL.lua_pushnumber(L, ret);
			// A LuaCSFunction returns how many values it pushed, and this getter pushed exactly
			// one.
			return 1;
		}
		catch (Exception e)
		{
			// For a nil argument, o stays null, the field read throws, and Lua sees "attempt to
			// index StationaryTolerance on a nil value". For a wrong-typed argument, o is set, so
			// the cast exception's own message is used instead.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index StationaryTolerance on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same pattern as the getter above; longTapTime is read as a float and pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_longTapTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			float ret =self.longTapTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index longTapTime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// MonoPInvokeCallbackAttribute names the same attribute as MonoPInvokeCallback; C# lets the
	/// Attribute suffix be dropped, so the two spellings behave alike.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_swipeTolerance(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			float ret =self.swipeTolerance;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeTolerance on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Float getter following the shared pattern; minPinchLength is pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_minPinchLength(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			float ret =self.minPinchLength;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index minPinchLength on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Float getter following the shared pattern for minTwistAngle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_minTwistAngle(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			float ret =self.minTwistAngle;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index minTwistAngle on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_doubleTapDetection(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			// The field is a nested enum type of EasyTouch, not a number.
			HedgehogTeam.EasyTouch.EasyTouch.DoubleTapDetection ret =self.doubleTapDetection;
			// Enum values go through the general ToLua.Push overload rather than lua_pushnumber,
			// unlike the float fields above.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index doubleTapDetection on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Float getter following the shared pattern for doubleTapTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_doubleTapTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			float ret =self.doubleTapTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index doubleTapTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_alwaysSendSwipe(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.alwaysSendSwipe;
			// Booleans use lua_pushboolean, so Lua receives true or false rather than 1 or 0.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index alwaysSendSwipe on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter following the shared pattern; enable2FingersGesture is pushed as a Lua
	/// boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable2FingersGesture(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.enable2FingersGesture;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enable2FingersGesture on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for enableTwist, with the same nil and cast error handling as the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enableTwist(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.enableTwist;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enableTwist on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for enablePinch, built the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enablePinch(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.enablePinch;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enablePinch on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable2FingersSwipe(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.enable2FingersSwipe;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enable2FingersSwipe on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Enum getter like get_doubleTapDetection, here for the nested TwoFingerPickMethod type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_twoFingerPickMethod(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			// Read into a local of the nested enum type so the typed Push overload is selected.
			HedgehogTeam.EasyTouch.EasyTouch.TwoFingerPickMethod ret =self.twoFingerPickMethod;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twoFingerPickMethod on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_touchCameras(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			// The field holds a List of ECamera values.
			List<HedgehogTeam.EasyTouch.ECamera> ret =self.touchCameras;
			// The list is handed to Lua as a single object through PushObject. Nothing in this
			// method converts its elements into a Lua table.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index touchCameras on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Also spelled with the full attribute name; it has the same effect as the shorter form.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_autoSelect(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.autoSelect;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoSelect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pickableLayers3D(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			// LayerMask is a Unity struct, not a plain number.
			LayerMask ret =self.pickableLayers3D;
			// LayerMask values have their own push call, PushLayerMask, instead of the general
			// Push.
			ToLua.PushLayerMask(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pickableLayers3D on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for enable2D using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enable2D(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.enable2D;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enable2D on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// LayerMask getter built like get_pickableLayers3D, reading pickableLayers2D.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pickableLayers2D(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			LayerMask ret =self.pickableLayers2D;
			ToLua.PushLayerMask(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index pickableLayers2D on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for autoUpdatePickedObject using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoUpdatePickedObject(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.autoUpdatePickedObject;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoUpdatePickedObject on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for allowUIDetection using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_allowUIDetection(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.allowUIDetection;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index allowUIDetection on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for enableUIMode using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enableUIMode(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.enableUIMode;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enableUIMode on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for autoUpdatePickedUI using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoUpdatePickedUI(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.autoUpdatePickedUI;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoUpdatePickedUI on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for enabledNGuiMode using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enabledNGuiMode(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.enabledNGuiMode;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enabledNGuiMode on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// LayerMask getter for nGUILayers, pushed with PushLayerMask like the other layer fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nGUILayers(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			LayerMask ret =self.nGUILayers;
			ToLua.PushLayerMask(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nGUILayers on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// List getter built like get_touchCameras, except that the elements are Unity Camera objects.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nGUICameras(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			List<Camera> ret =self.nGUICameras;
			// Pushed as one object through PushObject, the same way as touchCameras.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index nGUICameras on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for enableSimulation using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enableSimulation(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.enableSimulation;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index enableSimulation on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_twistKey(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			// KeyCode is a Unity enum, so it goes through the typed Push overload like the
			// EasyTouch enums.
			UnityEngine.KeyCode ret =self.twistKey;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index twistKey on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// KeyCode getter for swipeKey, built like get_twistKey.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_swipeKey(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			UnityEngine.KeyCode ret =self.swipeKey;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index swipeKey on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for showGuiInspector using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showGuiInspector(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.showGuiInspector;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showGuiInspector on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for showSelectInspector using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showSelectInspector(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.showSelectInspector;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showSelectInspector on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for showGestureInspector using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showGestureInspector(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.showGestureInspector;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showGestureInspector on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for showTwoFingerInspector using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showTwoFingerInspector(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.showTwoFingerInspector;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showTwoFingerInspector on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for showSecondFingerInspector using the shared pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showSecondFingerInspector(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			bool ret =self.showSecondFingerInspector;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index showSecondFingerInspector on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Texture getter; the field is a Unity Texture rather than a primitive.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_secondFingerTexture(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch self = (HedgehogTeam.EasyTouch.EasyTouch)o;
			Texture ret =self.secondFingerTexture;
			// Pushed with the Push overload chosen for the Texture type, not with PushObject as
			// the lists are.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index secondFingerTexture on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// A static getter that reads no stack slot, so it needs no local o and has no nil-index
	/// message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_instance(IntPtr L)
	{
		try
		{
			// The using alias at the top makes the bare name EasyTouch here mean the
			// HedgehogTeam.EasyTouch.EasyTouch class.
			ToLua.Push(L, EasyTouch.instance);
			return 1;
		}
		catch (Exception e)
		{
			// Only the exception is passed, so Lua sees the exception's own message.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_current(IntPtr L)
	{
		try
		{
			// Static like instance, but this value is pushed with PushObject, while instance uses
			// Push.
			ToLua.PushObject(L, EasyTouch.current);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Each event getter reads neither the stack nor any instance, so there is nothing to catch and
	/// no try block. Every access creates a new EventObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_Cancel(IntPtr L)
	{
		// The string names the event with its namespace and class. It is the only thing that tells
		// this EventObject apart from the ones built by the other event getters.
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_Cancel"));
		return 1;
	}

	/// <summary>
	/// Event getter for On_Cancel2Fingers, built the same way as get_On_Cancel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_Cancel2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_Cancel2Fingers"));
		return 1;
	}

	/// <summary>
	/// Event getter for On_TouchStart; each read gives Lua a new EventObject with this name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_TouchStart(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_TouchDown(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_TouchDown"));
		return 1;
	}

	/// <summary>
	/// Event getter for On_TouchUp, built the same way as the other event getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_TouchUp(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_TouchUp"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_SimpleTap(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_SimpleTap"));
		return 1;
	}

	/// <summary>
	/// Event getter for On_DoubleTap, a different event from On_SimpleTap above with its own name
	/// string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_DoubleTap(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_DoubleTap"));
		return 1;
	}

	/// <summary>
	/// The LongTap events come in three separate getters (start, ongoing and end), each with its
	/// own name string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_LongTapStart(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_LongTapStart"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_LongTap(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_LongTap"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_LongTapEnd(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_LongTapEnd"));
		return 1;
	}

	/// <summary>
	/// The drag events are split into start, ongoing and end getters, following the long-tap group.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_DragStart(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_DragStart"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_Drag(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_Drag"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_DragEnd(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_DragEnd"));
		return 1;
	}

	/// <summary>
	/// The swipe events are split into start, ongoing and end getters, like the drag group.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_SwipeStart(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_SwipeStart"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_Swipe(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_Swipe"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_SwipeEnd(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_SwipeEnd"));
		return 1;
	}

	/// <summary>
	/// The 2Fingers events are separate from their one-finger counterparts and carry their own full
	/// names.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_TouchStart2Fingers(IntPtr L)
	{
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_TouchDown2Fingers(IntPtr L)
	{
		// Last of the event getters here; like the rest, it pushes one new EventObject and returns
		// 1.
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_TouchDown2Fingers"));
		return 1;
	}
}
