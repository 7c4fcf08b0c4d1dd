/*
 * Lets Lua scripts add and remove their own functions on twelve static two-finger gesture events
 * of HedgehogTeam.EasyTouch.EasyTouch: the twist, pinch and two-finger long-tap, drag and swipe
 * events. Every setter has the same shape. It reads an EventObject from Lua stack slot 2, which
 * carries an operation and a Lua function. On Add it wraps the function in a delegate of the
 * event's handler type and subscribes it. On Sub it walks the event's current invocation list,
 * unsubscribes the first entry whose LuaDelegate target holds that function, and disposes the
 * function references. The only shared state is the static events, and any exception is turned
 * into a Lua error instead of escaping into native code.
 */
using System;
using LuaInterface;

public partial class HedgehogTeam_EasyTouch_EasyTouchWrap
{
	/// <summary>
	/// Runs when a Lua script writes to On_LongTapEnd2Fingers. The attribute marks it as a
	/// LuaCSFunction callback the native Lua side may invoke, and the int it returns is the count
	/// of values pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_LongTapEnd2Fingers(IntPtr L)
	{
		// The whole body is inside try so that no managed exception crosses back into native Lua
		// code; the catch turns any failure into a Lua error instead.
		try
		{
			EventObject obj = null;
			// Slot 2 holds the value being assigned. A bare function or any other non-userdata
			// there means the script wrote a plain assignment rather than += or -=, so the call is
			// rejected with the message below.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				// If the userdata is some other object, this cast throws InvalidCastException,
				// which the catch reports as a Lua error.
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_LongTapEnd2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			// An op that is neither Add nor Sub falls through both branches, leaves the event
			// unchanged and still returns 0.
			if (obj.op == EventOp.Add)
			{
				// DelegateFactory builds a wrapper of the event's exact handler type that calls
				// obj.func; the cast holds because the requested type matches the one cast to.
				HedgehogTeam.EasyTouch.EasyTouch.LongTapEnd2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.LongTapEnd2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapEnd2FingersHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_LongTapEnd2Fingers += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				// The current combined handler is fetched by event name through LuaMisc rather
				// than read directly. If the event has no subscribers and this yields null,
				// GetInvocationList throws and the failure comes back to Lua as an error.
				HedgehogTeam.EasyTouch.EasyTouch.LongTapEnd2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.LongTapEnd2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_LongTapEnd2Fingers");
				// The invocation list is a separate array, so unsubscribing inside the loop does
				// not change what is being iterated.
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.LongTapEnd2FingersHandler)(traverser[i]);
					// Only wrappers created for Lua have a LuaDelegate target; C# subscribers give
					// null here and are skipped. A match needs the stored function to equal, by
					// ==, the one passed in from Lua.
					LuaDelegate ld = ev.Target as LuaDelegate;
					// The break stops at the first match. If the same function was added twice,
					// one -= removes a single entry and the second stays subscribed until another
					// -=.
					if (ld != null && ld.func == obj.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_LongTapEnd2Fingers -= ev;
						// The removed wrapper's own function reference is handed to the state's
						// DelayDispose instead of being disposed here.
						state.DelayDispose(ld.func);
						break;
					}
				}

				// The reference that arrived with the EventObject is disposed whether or not a
				// match was found, because it is used only for the comparison above.
				obj.func.Dispose();
			}

			// Zero tells Lua that nothing was pushed as a return value.
			return 0;
		}
		catch (Exception e)
		{
			// The caught exception is raised as a Lua error, and the result of that call is
			// returned to the runtime unchanged.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles += and -= on On_Twist from Lua, following the same protocol as the long-tap setter
	/// but with TwistHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Twist(IntPtr L)
	{
		try
		{
			EventObject obj = null;
			// Direct assignment from Lua arrives as a non-userdata value and is refused here,
			// which keeps a script from replacing every existing subscriber at once.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_Twist' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			if (obj.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TwistHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.TwistHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TwistHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_Twist += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				// Removal can only see subscribers that are on On_Twist at this moment; a function
				// that was never added finds no match and is only disposed.
				HedgehogTeam.EasyTouch.EasyTouch.TwistHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.TwistHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_Twist");
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				// Worked case: with subscribers [C# handler, Lua f, Lua g] and a -= g, index 0 has
				// no LuaDelegate target, index 1 holds f and does not match, and index 2 matches,
				// so g is unsubscribed and the loop stops.
				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.TwistHandler)(traverser[i]);
					LuaDelegate ld = ev.Target as LuaDelegate;
					if (ld != null && ld.func == obj.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_Twist -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				obj.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles += and -= on On_TwistEnd from Lua with TwistEndHandler wrappers, so Lua code can
	/// react when a twist gesture finishes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_TwistEnd(IntPtr L)
	{
		try
		{
			EventObject obj = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_TwistEnd' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			if (obj.op == EventOp.Add)
			{
				// Each += creates a new wrapper, so adding the same function twice gives two
				// entries and two calls each time the event fires.
				HedgehogTeam.EasyTouch.EasyTouch.TwistEndHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.TwistEndHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TwistEndHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_TwistEnd += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TwistEndHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.TwistEndHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_TwistEnd");
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.TwistEndHandler)(traverser[i]);
					LuaDelegate ld = ev.Target as LuaDelegate;
					if (ld != null && ld.func == obj.func)
					{
						// Removing uses the exact wrapper instance taken from the invocation list,
						// because a freshly built wrapper would not equal the one already
						// subscribed.
						HedgehogTeam.EasyTouch.EasyTouch.On_TwistEnd -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				obj.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles += and -= on On_Pinch from Lua with PinchHandler wrappers; the add and remove logic
	/// is unchanged from the other setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Pinch(IntPtr L)
	{
		try
		{
			EventObject obj = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_Pinch' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			if (obj.op == EventOp.Add)
			{
				// Only the delegate type and the event name differ from the other setters; a
				// change to one of these protocol steps has to be repeated in every setter to keep
				// them consistent.
				HedgehogTeam.EasyTouch.EasyTouch.PinchHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_Pinch += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.PinchHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_Pinch");
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchHandler)(traverser[i]);
					LuaDelegate ld = ev.Target as LuaDelegate;
					// Both parts of the test are needed: without the null check, a C# subscriber
					// would raise NullReferenceException on ld.func.
					if (ld != null && ld.func == obj.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_Pinch -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				obj.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles += and -= on On_PinchIn from Lua with PinchInHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_PinchIn(IntPtr L)
	{
		try
		{
			EventObject obj = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_PinchIn' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			if (obj.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.PinchInHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchInHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchInHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_PinchIn += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				// The name string has to match the event's declared name exactly, or the lookup
				// finds a different handler or none.
				HedgehogTeam.EasyTouch.EasyTouch.PinchInHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchInHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_PinchIn");
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchInHandler)(traverser[i]);
					LuaDelegate ld = ev.Target as LuaDelegate;
					if (ld != null && ld.func == obj.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_PinchIn -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				obj.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles += and -= on On_PinchOut from Lua with PinchOutHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_PinchOut(IntPtr L)
	{
		try
		{
			EventObject obj = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_PinchOut' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			if (obj.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.PinchOutHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchOutHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchOutHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_PinchOut += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.PinchOutHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchOutHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_PinchOut");
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchOutHandler)(traverser[i]);
					LuaDelegate ld = ev.Target as LuaDelegate;
					if (ld != null && ld.func == obj.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_PinchOut -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				// After a -=, the function passed in by the script is no longer usable from C#,
				// whichever branch of the loop ran.
				obj.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles += and -= on On_PinchEnd from Lua with PinchEndHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_PinchEnd(IntPtr L)
	{
		try
		{
			EventObject obj = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_PinchEnd' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			if (obj.op == EventOp.Add)
			{
				// On Add nothing is disposed: obj.func stays held by the new wrapper for as long
				// as the subscription lasts.
				HedgehogTeam.EasyTouch.EasyTouch.PinchEndHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchEndHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchEndHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_PinchEnd += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.PinchEndHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchEndHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_PinchEnd");
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.PinchEndHandler)(traverser[i]);
					LuaDelegate ld = ev.Target as LuaDelegate;
					if (ld != null && ld.func == obj.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_PinchEnd -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				obj.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles += and -= on On_DragStart2Fingers from Lua with DragStart2FingersHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_DragStart2Fingers(IntPtr L)
	{
		try
		{
			EventObject obj = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_DragStart2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			if (obj.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.DragStart2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.DragStart2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragStart2FingersHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_DragStart2Fingers += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				// A failed lookup or a bad cast here is caught below and surfaces in Lua as an
				// error, not as a crash in native code.
				HedgehogTeam.EasyTouch.EasyTouch.DragStart2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.DragStart2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_DragStart2Fingers");
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.DragStart2FingersHandler)(traverser[i]);
					LuaDelegate ld = ev.Target as LuaDelegate;
					if (ld != null && ld.func == obj.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_DragStart2Fingers -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				obj.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles += and -= on On_Drag2Fingers from Lua with Drag2FingersHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Drag2Fingers(IntPtr L)
	{
		try
		{
			EventObject obj = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_Drag2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			// Because the events are static, a subscription made here stays attached across all
			// callers until a matching -= removes it.
			if (obj.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.Drag2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.Drag2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.Drag2FingersHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_Drag2Fingers += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.Drag2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.Drag2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_Drag2Fingers");
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.Drag2FingersHandler)(traverser[i]);
					LuaDelegate ld = ev.Target as LuaDelegate;
					if (ld != null && ld.func == obj.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_Drag2Fingers -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				obj.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles += and -= on On_DragEnd2Fingers from Lua with DragEnd2FingersHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_DragEnd2Fingers(IntPtr L)
	{
		try
		{
			EventObject obj = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_DragEnd2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			if (obj.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.DragEnd2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.DragEnd2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragEnd2FingersHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_DragEnd2Fingers += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.DragEnd2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.DragEnd2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_DragEnd2Fingers");
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.DragEnd2FingersHandler)(traverser[i]);
					LuaDelegate ld = ev.Target as LuaDelegate;
					// Equality is tested on the function references, so a different Lua function
					// with identical code does not match and is not removed.
					if (ld != null && ld.func == obj.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_DragEnd2Fingers -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				obj.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles += and -= on On_SwipeStart2Fingers from Lua with SwipeStart2FingersHandler wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_SwipeStart2Fingers(IntPtr L)
	{
		try
		{
			EventObject obj = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_SwipeStart2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			if (obj.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.SwipeStart2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.SwipeStart2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeStart2FingersHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_SwipeStart2Fingers += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.SwipeStart2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.SwipeStart2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_SwipeStart2Fingers");
				// The snapshot is taken once; any subscriber added or removed elsewhere after this
				// point is not seen by the loop.
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.SwipeStart2FingersHandler)(traverser[i]);
					LuaDelegate ld = ev.Target as LuaDelegate;
					if (ld != null && ld.func == obj.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_SwipeStart2Fingers -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				obj.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles += and -= on On_Swipe2Fingers from Lua with Swipe2FingersHandler wrappers; it is the
	/// last of the twelve setters that share this protocol.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Swipe2Fingers(IntPtr L)
	{
		try
		{
			EventObject obj = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				obj = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_Swipe2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}
			if (obj.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.Swipe2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.Swipe2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.Swipe2FingersHandler), obj.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_Swipe2Fingers += ev;
			}
			else if (obj.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.Swipe2FingersHandler ev = (HedgehogTeam.EasyTouch.EasyTouch.Swipe2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_Swipe2Fingers");
				var traverser = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < traverser.Length; i++)
				{
					ev = (HedgehogTeam.EasyTouch.EasyTouch.Swipe2FingersHandler)(traverser[i]);
					LuaDelegate ld = ev.Target as LuaDelegate;
					if (ld != null && ld.func == obj.func)
					{
						// Only the single matched entry is removed, and other Lua and C#
						// subscribers to On_Swipe2Fingers keep receiving the event.
						HedgehogTeam.EasyTouch.EasyTouch.On_Swipe2Fingers -= ev;
						state.DelayDispose(ld.func);
						break;
					}
				}

				obj.func.Dispose();
			}

			// Returning 0 on both the Add and Sub paths means a Lua += or -= statement never
			// leaves a value on the stack.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
