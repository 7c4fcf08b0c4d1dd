/*
 * Exposes members of the EasyTouch component to Lua as raw callbacks that read arguments from, and
 * push results onto, the Lua stack addressed by L. The get_On_* functions never touch an event
 * delegate or the stack arguments. Each one builds an EventObject holding the event's fully
 * qualified name and returns it as one Lua value. The set_* functions share one shape: take the
 * receiver from stack slot 1, convert slot 2 to the member's type, assign it, and return zero
 * results. Any exception becomes a Lua error, with a nil-receiver message chosen whenever the
 * receiver was never obtained.
 */
using System;
using HedgehogTeam.EasyTouch;
using LuaInterface;

public partial class HedgehogTeam_EasyTouch_EasyTouchWrap {
	/// <summary>
	/// The attribute marks the static method as callable from native code through the LuaCSFunction
	/// delegate shape, which ahead-of-time compiled builds need in order to call it from Lua; every
	/// callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_TouchUp2Fingers(IntPtr L) {
		// Only the name string travels to Lua: the event's current subscribers are not read, and a
		// new EventObject is constructed on every access.
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_TouchUp2Fingers"));
		// The return value is the count of results left on the Lua stack, here the single pushed
		// EventObject.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_SimpleTap2Fingers(IntPtr L) {
		// Same pattern as get_On_TouchUp2Fingers, and only the name string differs; that string is
		// not checked against the event member at compile time.
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_SimpleTap2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_DoubleTap2Fingers(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_DoubleTap2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_LongTapStart2Fingers(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_LongTapStart2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_LongTap2Fingers(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_LongTap2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_LongTapEnd2Fingers(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_LongTapEnd2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_Twist(IntPtr L) {
		// Getters share no state and ignore whatever Lua passed, so the order or frequency in
		// which Lua reads them has no effect on the component.
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_Twist"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_TwistEnd(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_TwistEnd"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_Pinch(IntPtr L) {
		// Pinch, PinchIn, PinchOut and PinchEnd each have their own getter, and each call yields a
		// distinct object.
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_Pinch"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_PinchIn(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_PinchIn"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_PinchOut(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_PinchOut"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_PinchEnd(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_PinchEnd"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_DragStart2Fingers(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_DragStart2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_Drag2Fingers(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_Drag2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_DragEnd2Fingers(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_DragEnd2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_SwipeStart2Fingers(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_SwipeStart2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_Swipe2Fingers(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_Swipe2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_SwipeEnd2Fingers(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_SwipeEnd2Fingers"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_EasyTouchIsReady(IntPtr L) {
		// No instance is fetched here, so reading On_EasyTouchIsReady cannot fail on a nil
		// receiver the way the setters can.
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_EasyTouchIsReady"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_OverUIElement(IntPtr L) {
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_OverUIElement"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_On_UIElementTouchUp(IntPtr L) {
		// This is the last event getter; the members below are all setters with the try/catch
		// shape.
		ToLua.Push(L, new EventObject("HedgehogTeam.EasyTouch.EasyTouch.On_UIElementTouchUp"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enable(IntPtr L) {
		// Declared outside the try so the catch can tell whether the receiver was obtained; it
		// stays null if ToObject throws or returns null.
		object obj = null;
		try {
			// Slot 1 holds the receiver and slot 2 holds the new value; the setter never reads
			// past slot 2.
			obj = ToLua.ToObject(L, 1);
			// A null obj casts to a null reference without error, and the failure then surfaces at
			// the assignment as a NullReferenceException. A non-EasyTouch object instead throws
			// InvalidCastException here, with obj already set.
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// Slot 2 is read only after the receiver is cast, so a wrong-typed receiver is
			// reported before a bad value.
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// If o is null this line throws, and because obj is still null the catch reports the
			// nil-index message.
			o.enable = arg0;
			// Zero results: a setter leaves nothing on the Lua stack.
			return 0;
		}
		catch(Exception e) {
			// Example: with a nil receiver, obj stays null, the assignment throws, and Lua sees
			// "attempt to index enable on a nil value". With a wrong-typed receiver, obj is
			// non-null, so the exception's own message is passed instead. The value
			// toluaL_exception returns is handed straight back as the callback's result.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index enable on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enableRemote(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// Only the target member and the message text differ from set_enable; the conversion
			// and error routing are identical.
			o.enableRemote = arg0;
			return 0;
		}
		catch(Exception e) {
			// The message names enableRemote, so when this block is copied for another member, the
			// string must be changed along with the assignment.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index enableRemote on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gesturePriority(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// CheckObject returns object and the cast unboxes it. A boxed value of an unrelated
			// type throws InvalidCastException, and a null result throws NullReferenceException;
			// both reach the catch with obj set, so Lua gets e.Message.
			HedgehogTeam.EasyTouch.EasyTouch.GesturePriority arg0 = (HedgehogTeam.EasyTouch.EasyTouch.GesturePriority)ToLua.CheckObject(L, 2, typeof(HedgehogTeam.EasyTouch.EasyTouch.GesturePriority));
			o.gesturePriority = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index gesturePriority on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StationaryTolerance(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// Lua numbers arrive as double and are narrowed to float, so 0.1, for example, is
			// stored as the nearest float, about 0.100000001.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			o.StationaryTolerance = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index StationaryTolerance on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_longTapTime(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// Same narrowing as StationaryTolerance. No range check happens in this wrapper, so
			// zero or negative values are assigned as given.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			o.longTapTime = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index longTapTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_swipeTolerance(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// swipeTolerance also takes any number unchanged apart from the float conversion.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			o.swipeTolerance = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index swipeTolerance on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_minPinchLength(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// minPinchLength follows the same unchecked double-to-float path.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			o.minPinchLength = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index minPinchLength on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_minTwistAngle(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// minTwistAngle is stored exactly as the narrowed Lua number, with no unit conversion
			// applied here.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			o.minTwistAngle = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index minTwistAngle on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_doubleTapDetection(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// The unboxing rules described for gesturePriority apply equally to
			// DoubleTapDetection.
			HedgehogTeam.EasyTouch.EasyTouch.DoubleTapDetection arg0 = (HedgehogTeam.EasyTouch.EasyTouch.DoubleTapDetection)ToLua.CheckObject(L, 2, typeof(HedgehogTeam.EasyTouch.EasyTouch.DoubleTapDetection));
			o.doubleTapDetection = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index doubleTapDetection on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_doubleTapTime(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// doubleTapTime is narrowed like the other float settings and is not compared with
			// longTapTime or any other timing value here.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			o.doubleTapTime = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index doubleTapTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_alwaysSendSwipe(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// Boolean setters rely on luaL_checkboolean for slot 2; any exception it raises is
			// caught with obj already set, so Lua sees e.Message rather than the nil-receiver
			// text.
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o.alwaysSendSwipe = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index alwaysSendSwipe on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enable2FingersGesture(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// Each flag is written independently; setting enable2FingersGesture does not touch
			// enableTwist, enablePinch or enable2FingersSwipe in this wrapper.
			o.enable2FingersGesture = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index enable2FingersGesture on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enableTwist(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// Same boolean path as enable2FingersGesture, writing only enableTwist.
			o.enableTwist = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index enableTwist on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enablePinch(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// Same boolean path, writing only enablePinch.
			o.enablePinch = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index enablePinch on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enable2FingersSwipe(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// Same boolean path, writing only enable2FingersSwipe.
			o.enable2FingersSwipe = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index enable2FingersSwipe on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_twoFingerPickMethod(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// TwoFingerPickMethod is unboxed from CheckObject under the same rules as the other
			// enum setters.
			HedgehogTeam.EasyTouch.EasyTouch.TwoFingerPickMethod arg0 = (HedgehogTeam.EasyTouch.EasyTouch.TwoFingerPickMethod)ToLua.CheckObject(L, 2, typeof(HedgehogTeam.EasyTouch.EasyTouch.TwoFingerPickMethod));
			o.twoFingerPickMethod = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index twoFingerPickMethod on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_touchCameras(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// The reference cast accepts a List<ECamera>. If CheckObject yields null, the cast
			// still succeeds and null is assigned as is.
			System.Collections.Generic.List<HedgehogTeam.EasyTouch.ECamera> arg0 = (System.Collections.Generic.List<HedgehogTeam.EasyTouch.ECamera>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<HedgehogTeam.EasyTouch.ECamera>));
			o.touchCameras = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index touchCameras on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoSelect(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// autoSelect is written alone; the pick layers and 2D flag below are separate setters
			// and must be set individually.
			o.autoSelect = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index autoSelect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pickableLayers3D(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// ToLayerMask already returns a LayerMask, so no cast is needed, and as a struct it is
			// assigned by value.
			UnityEngine.LayerMask arg0 = ToLua.ToLayerMask(L, 2);
			o.pickableLayers3D = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index pickableLayers3D on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enable2D(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// enable2D is set independently of pickableLayers2D, which has its own setter just
			// below.
			o.enable2D = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index enable2D on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pickableLayers2D(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// Same LayerMask path as pickableLayers3D, targeting the 2D mask.
			UnityEngine.LayerMask arg0 = ToLua.ToLayerMask(L, 2);
			o.pickableLayers2D = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index pickableLayers2D on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoUpdatePickedObject(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// Same boolean path, writing only autoUpdatePickedObject.
			o.autoUpdatePickedObject = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index autoUpdatePickedObject on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_allowUIDetection(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// allowUIDetection, enableUIMode and autoUpdatePickedUI each have a separate setter
			// and are written without reference to one another.
			o.allowUIDetection = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index allowUIDetection on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enableUIMode(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// Same boolean path, writing only enableUIMode.
			o.enableUIMode = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index enableUIMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoUpdatePickedUI(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// Same boolean path, writing only autoUpdatePickedUI.
			o.autoUpdatePickedUI = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index autoUpdatePickedUI on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enabledNGuiMode(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// Same boolean path, writing only enabledNGuiMode.
			o.enabledNGuiMode = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index enabledNGuiMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_nGUILayers(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// Same LayerMask conversion as the pick layers, stored into nGUILayers.
			UnityEngine.LayerMask arg0 = ToLua.ToLayerMask(L, 2);
			o.nGUILayers = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index nGUILayers on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_nGUICameras(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// Follows the touchCameras rules, but with List<UnityEngine.Camera> as the expected
			// type. Passing a List<ECamera> here fails the cast and reaches the catch with
			// e.Message.
			System.Collections.Generic.List<UnityEngine.Camera> arg0 = (System.Collections.Generic.List<UnityEngine.Camera>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.Camera>));
			o.nGUICameras = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index nGUICameras on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enableSimulation(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// enableSimulation is a plain boolean write; the key settings below are separate
			// setters.
			o.enableSimulation = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index enableSimulation on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_twistKey(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// KeyCode is unboxed from CheckObject, so the enum setters' rules apply: an unrelated
			// boxed type or a null result throws and is reported with e.Message.
			UnityEngine.KeyCode arg0 = (UnityEngine.KeyCode)ToLua.CheckObject(L, 2, typeof(UnityEngine.KeyCode));
			o.twistKey = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index twistKey on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_swipeKey(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			// Same KeyCode path as twistKey, writing only swipeKey.
			UnityEngine.KeyCode arg0 = (UnityEngine.KeyCode)ToLua.CheckObject(L, 2, typeof(UnityEngine.KeyCode));
			o.swipeKey = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index swipeKey on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showGuiInspector(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			// This is the last setter; it writes showGuiInspector through the same boolean path.
			o.showGuiInspector = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index showGuiInspector on a nil value" : e.Message);
		}
	}
}
