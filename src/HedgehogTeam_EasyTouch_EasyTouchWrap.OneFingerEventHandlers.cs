/*
 * Entry points Lua calls on the EasyTouch wrap: setters for inspector flags and the second-finger
 * texture, setters for the static touch events, and constructors that turn a Lua function into an
 * EasyTouch handler delegate. Each reads its arguments off the Lua stack at L, performs the C#
 * step, and returns how many values it pushed. Exceptions are caught and handed to
 * LuaDLL.toluaL_exception, whose result is returned to Lua instead. Event removal depends on
 * DelegateFactory wrapping each Lua function in a LuaDelegate, which lets a removal find the
 * wrapper an add created.
 */
using System;
using LuaInterface;

/// <summary>
/// The setters and handler constructors of the EasyTouch wrap that Register names and the other
/// pieces do not hold, in their pattern.
/// </summary>
public partial class HedgehogTeam_EasyTouch_EasyTouchWrap
{
	/// <summary>
	/// Marks the method for use as a native callback with the LuaCSFunction signature, so Lua can
	/// call it. Stack slot 1 holds the EasyTouch object and slot 2 holds the new value. Returning 0
	/// tells Lua that nothing was pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showSelectInspector(IntPtr L) {
		// Declared outside the try so that the catch can tell a nil receiver from any other
		// failure.
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			// A null obj passes this cast, so a nil receiver fails only at the assignment below,
			// with a NullReferenceException. A non-EasyTouch object fails here with an
			// InvalidCastException, while obj is already set.
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o.showSelectInspector = arg0;
			return 0;
		}
		catch(Exception e) {
			// Example: setting showSelectInspector = true on nil gives the fixed nil-index
			// message. On an object of the wrong type, the exception's own message is used
			// instead.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index showSelectInspector on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same pattern as set_showSelectInspector, for the gesture inspector flag; only the field that
	/// is written and the message differ.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showGestureInspector(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o.showGestureInspector = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index showGestureInspector on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes showTwoFingerInspector. Slot 1 must be the EasyTouch instance and slot 2 a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showTwoFingerInspector(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o.showTwoFingerInspector = arg0;
			return 0;
		}
		catch(Exception e) {
			// Example: calling this on a nil value reports "attempt to index
			// showTwoFingerInspector on a nil value".
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index showTwoFingerInspector on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Writes showSecondFingerInspector the same way. A failure with a non-nil receiver keeps the
	/// exception's own message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showSecondFingerInspector(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			o.showSecondFingerInspector = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index showSecondFingerInspector on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Unlike the flag setters, slot 2 here is an object. It is read through ToLua.CheckObject with
	/// Texture as the expected type, then cast before it is stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_secondFingerTexture(IntPtr L) {
		object obj = null;
		try {
			obj = ToLua.ToObject(L, 1);
			HedgehogTeam.EasyTouch.EasyTouch o = (HedgehogTeam.EasyTouch.EasyTouch)obj;
			UnityEngine.Texture arg0 = (UnityEngine.Texture)ToLua.CheckObject(L, 2, typeof(UnityEngine.Texture));
			o.secondFingerTexture = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index secondFingerTexture on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// C# forbids assigning an event from outside its declaring type. So this setter receives the
	/// EventObject produced when Lua adds a function to the event or subtracts one from it; that
	/// object holds the operation and the LuaFunction. Slot 1 is not read because On_Cancel is
	/// static. Add subscribes a new wrapper, and Sub removes the wrapper around the same function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Cancel(IntPtr L)
	{
		try
		{
			EventObject op = null;

			// Only userdata can be an EventObject, so a plain function or nil in slot 2 is refused
			// with the message below. Other userdata passes this check but fails the cast and
			// lands in the catch.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				// Returns at once with the result of luaL_throw; nothing is subscribed or removed.
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_Cancel' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			// DelegateFactory wraps op.func in a delegate of the event's handler type, and that
			// wrapper is what gets subscribed. Adding the same Lua function twice therefore yields
			// two subscriptions.
			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchCancelHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchCancelHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchCancelHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_Cancel += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				// Reads the event's current delegate by name, where the null target selects the
				// static event. If this yields null, GetInvocationList throws a
				// NullReferenceException, which goes to the catch.
				HedgehogTeam.EasyTouch.EasyTouch.TouchCancelHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchCancelHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_Cancel");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchCancelHandler)ds[i];
					// Only entries whose Target is a LuaDelegate can match, so handlers added from
					// C# are skipped. The match compares the function stored in the wrapper with
					// the one carried by op.
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_Cancel -= fn;
						// The matched wrapper's own function reference is released through
						// DelayDispose rather than at once.
						state.DelayDispose(ld.func);
						// Stops at the first match, so a function that was added twice needs two
						// removals.
						break;
					}
				}

				// Runs whether or not a match was found, and releases the reference that the
				// EventObject carried.
				op.func.Dispose();
			}

			// An op that is neither Add nor Sub changes nothing; the 0 means no values are
			// returned to Lua.
			return 0;
		}
		catch(Exception e)
		{
			// No custom message is passed here, unlike in the property setters, because a static
			// event has no receiver that could be nil.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same add and remove logic as set_On_Cancel, for the two-finger cancel event. The handler
	/// type named in CreateDelegate and in each cast must be Cancel2FingersHandler, or the casts
	/// throw.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Cancel2Fingers(IntPtr L)
	{
		try
		{
			EventObject op = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_Cancel2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.Cancel2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.Cancel2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.Cancel2FingersHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_Cancel2Fingers += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				// Removal looks up On_Cancel2Fingers by name, so the string must match the event's
				// name exactly.
				HedgehogTeam.EasyTouch.EasyTouch.Cancel2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.Cancel2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_Cancel2Fingers");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.Cancel2FingersHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_Cancel2Fingers -= fn;
						// Removal uses the exact wrapper object found in the list. Delegate -=
						// matches on target and method, and each wrapper has its own target, so a
						// freshly built wrapper would match nothing.
						state.DelayDispose(ld.func);
						break;
					}
				}

				op.func.Dispose();
			}

			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Subscribes or unsubscribes Lua functions on the static On_TouchStart event, following the
	/// steps of set_On_Cancel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_TouchStart(IntPtr L)
	{
		try
		{
			EventObject op = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchStartHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchStartHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchStartHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchStartHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchStartHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_TouchStart");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchStartHandler)ds[i];
					// For a TouchStartHandler attached from C#, Target is not a LuaDelegate and ld
					// stays null, so such a handler is never removed here.
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				op.func.Dispose();
			}

			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Event setter for On_TouchDown. Slot 1 is ignored, and only the EventObject in slot 2
	/// matters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_TouchDown(IntPtr L)
	{
		try
		{
			EventObject op = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_TouchDown' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchDownHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchDownHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchDownHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_TouchDown += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchDownHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchDownHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_TouchDown");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					// Each element is cast back to TouchDownHandler so that it can be passed to
					// -=.
					fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchDownHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_TouchDown -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				// Disposing op.func after the loop also happens when the function was never
				// subscribed, so removing an unknown function is silent.
				op.func.Dispose();
			}

			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Event setter for On_TouchUp. The TouchUpHandler type is used both to build the wrappers and
	/// to cast them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_TouchUp(IntPtr L)
	{
		try
		{
			EventObject op = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_TouchUp' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchUpHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchUpHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchUpHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_TouchUp += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchUpHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchUpHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_TouchUp");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchUpHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					// Example: if fn1 was added twice, the list holds two wrappers around it. One
					// removal drops only the first wrapper and leaves the other subscribed.
					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_TouchUp -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				op.func.Dispose();
			}

			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Event setter for On_SimpleTap. When slot 2 is not userdata, the message that is thrown names
	/// this event.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_SimpleTap(IntPtr L)
	{
		try
		{
			EventObject op = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_SimpleTap' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				// Each add makes a fresh SimpleTapHandler wrapper. Removal therefore cannot
				// compare delegates and instead matches on the wrapped LuaFunction.
				HedgehogTeam.EasyTouch.EasyTouch.SimpleTapHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SimpleTapHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SimpleTapHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_SimpleTap += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.SimpleTapHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SimpleTapHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_SimpleTap");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.SimpleTapHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_SimpleTap -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				op.func.Dispose();
			}

			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Event setter for On_DoubleTap, built the same way as set_On_Cancel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_DoubleTap(IntPtr L)
	{
		try
		{
			EventObject op = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_DoubleTap' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				// The new DoubleTapHandler is stored in the static event, so it stays subscribed
				// until a matching removal.
				HedgehogTeam.EasyTouch.EasyTouch.DoubleTapHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.DoubleTapHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DoubleTapHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_DoubleTap += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.DoubleTapHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.DoubleTapHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_DoubleTap");
				Delegate[] ds = fn.GetInvocationList();
				// LuaState.Get(L) gives the state behind this stack, and its DelayDispose releases
				// the matched wrapper's function.
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.DoubleTapHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_DoubleTap -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				op.func.Dispose();
			}

			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Event setter for On_LongTapStart, with the same EventObject check, add step and remove step.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_LongTapStart(IntPtr L)
	{
		try
		{
			EventObject op = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_LongTapStart' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.LongTapStartHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapStartHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapStartHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_LongTapStart += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				// GetInvocationList returns an array, so removing fn inside the loop does not
				// disturb the iteration; the break also ends it at once.
				HedgehogTeam.EasyTouch.EasyTouch.LongTapStartHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapStartHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_LongTapStart");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapStartHandler)ds[i];
					// ld.func is the LuaFunction stored in the wrapper when it was added; op.func
					// is the one sent for removal.
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_LongTapStart -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				op.func.Dispose();
			}

			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Event setter for On_LongTap, which uses LongTapHandler for creation, for the lookup and for
	/// each cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_LongTap(IntPtr L)
	{
		try
		{
			EventObject op = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_LongTap' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.LongTapHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_LongTap += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.LongTapHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_LongTap");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_LongTap -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				op.func.Dispose();
			}

			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Event setter for On_LongTapEnd, with the same EventObject check, add step and remove step.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_LongTapEnd(IntPtr L)
	{
		try
		{
			EventObject op = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				// The cast succeeds only for an EventObject. Other userdata throws an
				// InvalidCastException, which is reported through the catch.
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_LongTapEnd' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.LongTapEndHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapEndHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapEndHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_LongTapEnd += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.LongTapEndHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapEndHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_LongTapEnd");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapEndHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_LongTapEnd -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				// In every event setter here, op.func is disposed after a removal but not after an
				// add, because on an add DelegateFactory received it for the new wrapper.
				op.func.Dispose();
			}

			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Event setter for On_DragStart, which follows the same add and remove steps.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_DragStart(IntPtr L)
	{
		try
		{
			EventObject op = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_DragStart' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.DragStartHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.DragStartHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragStartHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_DragStart += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				// Reading the event by name through LuaMisc is needed because C# code outside the
				// declaring type can only add to an event or remove from it, not read it.
				HedgehogTeam.EasyTouch.EasyTouch.DragStartHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.DragStartHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_DragStart");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.DragStartHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						// Unsubscribes only the matched wrapper; other Lua handlers and C#
						// handlers on On_DragStart stay attached.
						HedgehogTeam.EasyTouch.EasyTouch.On_DragStart -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				op.func.Dispose();
			}

			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

    /// <summary>
    /// Builds a SimpleTap2FingersHandler from Lua and pushes it back, so that Lua can hold a typed
    /// delegate. With one argument, the wrapper holds the function alone. With any other count,
    /// slot 2 is also read as a table and passed along with the function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_SimpleTap2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // A count of exactly 1 selects the bare-function form. A count of 2 or more selects
            // function plus table, and any extra arguments are ignored. A count of 0 also reaches
            // the else branch, which still asks for a function in slot 1.
            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SimpleTap2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                // The second argument must be a table; it is handed to DelegateFactory together
                // with the function.
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SimpleTap2FingersHandler), func, self);
                ToLua.Push(L, d);
            }

            // Returns 1 because exactly one value, the new delegate, was pushed.
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Same constructor shape for TouchUp2FingersHandler: either the function alone or the function
    /// with a self table, pushed as one delegate.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_TouchUp2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchUp2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchUp2FingersHandler), func, self);
                ToLua.Push(L, d);
            }

            // One result for Lua, which is the delegate pushed in either branch.
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for TouchDown2FingersHandler. An exception from either check ends in the catch
    /// and reaches Lua through toluaL_exception.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_TouchDown2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchDown2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchDown2FingersHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for TouchStart2FingersHandler. A count of 1 selects the bare-function form, for
    /// example a single callback with no owner table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_TouchStart2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchStart2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchStart2FingersHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for SwipeEndHandler. The type passed to CreateDelegate decides the type of the
    /// delegate that is pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_SwipeEndHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeEndHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeEndHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for SwipeHandler, with the same two forms as the constructors above.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_SwipeHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                // With two arguments, for example a method and the table that owns it, the table
                // is passed to CreateDelegate alongside the function.
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for SwipeStartHandler, built like the other handler constructors.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_SwipeStartHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeStartHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeStartHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for DragEndHandler. Each call creates a new delegate, even for a function that
    /// was wrapped before.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_DragEndHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragEndHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragEndHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for DragHandler. Like every constructor here, it reads slot 1 as the function in
    /// both branches.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_DragHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for DragStartHandler, the same type that set_On_DragStart creates through
    /// DelegateFactory on an add.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_DragStartHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragStartHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragStartHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for LongTapEndHandler, matching the delegate type that set_On_LongTapEnd
    /// subscribes.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_LongTapEndHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapEndHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapEndHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for LongTapHandler. A call with no arguments goes to the two-argument branch,
    /// because only a count of exactly 1 selects the short form.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_LongTapHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for LongTapStartHandler, in the same one-or-two-argument shape.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_LongTapStartHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapStartHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapStartHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for DoubleTapHandler. The value pushed is the C# delegate itself, not the Lua
    /// function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_DoubleTapHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DoubleTapHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DoubleTapHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for SimpleTapHandler, the type that set_On_SimpleTap adds and removes.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_SimpleTapHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SimpleTapHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SimpleTapHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for TouchUpHandler. When a check fails, it returns the result of
    /// toluaL_exception instead of 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_TouchUpHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchUpHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchUpHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for TouchDownHandler, matching the delegate type of set_On_TouchDown.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_TouchDownHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchDownHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchDownHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for TouchStartHandler, matching the type used by set_On_TouchStart.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_TouchStartHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchStartHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchStartHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for Cancel2FingersHandler, the type that set_On_Cancel2Fingers builds and casts
    /// to.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_Cancel2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.Cancel2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.Cancel2FingersHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Constructor for TouchCancelHandler, the type behind On_Cancel. A delegate made here and one
    /// made by set_On_Cancel wrap the same function in separate objects.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_TouchCancelHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchCancelHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchCancelHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

}
