/*
 * Exposes twelve of EasyTouch's static gesture events to Lua as setters that accept only += and
 * -=: Lua code assigns an event object, and each setter applies it to the matching C# event. Every
 * setter takes the same path. It reads the value at stack slot 2 and rejects anything that is not
 * userdata. It then either wraps the Lua function in a typed delegate and subscribes it, or scans
 * the event's current invocation list for a delegate whose LuaDelegate target holds that same
 * function and unsubscribes it. The setters keep no state of their own, since subscriptions live
 * in the static events. Exceptions raised inside are turned into Lua errors rather than crossing
 * the native boundary.
 */
using System;
using LuaInterface;

public partial class HedgehogTeam_EasyTouch_EasyTouchWrap
{
	/// <summary>
	/// Lua setter for On_Drag. It reads the EventObject at slot 2, adds or removes one Lua-backed
	/// handler, and returns 0 because nothing is pushed back to Lua. The attribute lets native Lua
	/// code call this static method as a callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Drag(IntPtr L)
	{
		try
		{
			EventObject op = null;

			// A plain Lua value such as a function or nil is not userdata, so writing On_Drag = f
			// instead of += f stops here with the Lua error below. Other userdata passes this
			// check but fails the cast and ends in the catch block.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_Drag' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				// The factory wraps op.func in a DragHandler whose Target is a LuaDelegate holding
				// that function. The Sub branch compares against exactly that func, which is how a
				// removal finds the entry an add created.
				HedgehogTeam.EasyTouch.EasyTouch.DragHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.DragHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_Drag += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				// Reads the event's current combined delegate through the helper, passing null as
				// the instance because the event is static.
				HedgehogTeam.EasyTouch.EasyTouch.DragHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.DragHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_Drag");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				// Only the first matching entry is removed. If the same Lua function was added
				// twice, two entries exist and one -= detaches just one of them. Entries whose
				// target is not a LuaDelegate, such as handlers added from C#, are passed over.
				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.DragHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_Drag -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				// op.func served only as the search key, so it is released whether or not a match
				// was found. The matched handler's own function went to DelayDispose instead, for
				// deferred release.
				op.func.Dispose();
			}

			return 0;
		}
		catch(Exception e)
		{
			// Any exception, including a failed cast of the slot 2 value, is reported to Lua as an
			// error instead of escaping into native code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same contract for On_DragEnd with DragEndHandler. A function added through On_Drag cannot be
	/// removed here, because the search walks only this event's invocation list.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_DragEnd(IntPtr L)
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
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_DragEnd' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			// An op value that is neither Add nor Sub falls through both branches, and the call
			// returns 0 without changing the event.
			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.DragEndHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.DragEndHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragEndHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_DragEnd += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.DragEndHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.DragEndHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_DragEnd");
				// GetInvocationList returns a separate array, so unsubscribing inside the loop
				// does not shift the entries being walked, and the break ends the walk right
				// after.
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.DragEndHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						// Subtracting the instance taken from the invocation list detaches exactly
						// that one entry from On_DragEnd.
						HedgehogTeam.EasyTouch.EasyTouch.On_DragEnd -= fn;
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
	/// Setter for On_SwipeStart. As an example, Lua code that adds f and later removes f leaves the
	/// event with one fewer entry. The stored handler's function is queued through DelayDispose,
	/// and the function carried by the -= is disposed directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_SwipeStart(IntPtr L)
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
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_SwipeStart' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.SwipeStartHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeStartHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeStartHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_SwipeStart += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.SwipeStartHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeStartHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_SwipeStart");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeStartHandler)ds[i];
					// The as cast gives null for handlers that are not LuaDelegate-backed, and the
					// null check below keeps the comparison from reading func on them.
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_SwipeStart -= fn;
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
	/// Setter for On_Swipe, with SwipeHandler as the delegate type that both branches cast to.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_Swipe(IntPtr L)
	{
		try
		{
			EventObject op = null;

			// The EventObject in slot 2 carries both the operation (Add or Sub) and the Lua
			// function the operation applies to.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				op = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_Swipe' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.SwipeHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_Swipe += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.SwipeHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_Swipe");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						// The event is changed only after a match is found, so a failed search
						// leaves On_Swipe exactly as it was.
						HedgehogTeam.EasyTouch.EasyTouch.On_Swipe -= fn;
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
	/// Setter for On_SwipeEnd. If no entry's function matches, the loop ends without a change, and
	/// only op.func is disposed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_SwipeEnd(IntPtr L)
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
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_SwipeEnd' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.SwipeEndHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeEndHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeEndHandler), op.func);
				// Nothing checks for an existing subscription, so adding the same function twice
				// makes it run twice per On_SwipeEnd event.
				HedgehogTeam.EasyTouch.EasyTouch.On_SwipeEnd += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.SwipeEndHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeEndHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_SwipeEnd");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeEndHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_SwipeEnd -= fn;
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
	/// Setter for On_TouchStart2Fingers, built on the same add-or-search-and-remove pattern with
	/// TouchStart2FingersHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_TouchStart2Fingers(IntPtr L)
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
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchStart2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchStart2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchStart2FingersHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart2Fingers += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchStart2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchStart2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_TouchStart2Fingers");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchStart2FingersHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						// Removal and deferred release happen together, so the function is queued
						// for release only once it is no longer subscribed.
						HedgehogTeam.EasyTouch.EasyTouch.On_TouchStart2Fingers -= fn;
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
	/// Setter for On_TouchDown2Fingers, using TouchDown2FingersHandler for both creation and the
	/// per-entry casts.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_TouchDown2Fingers(IntPtr L)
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
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_TouchDown2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchDown2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchDown2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchDown2FingersHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_TouchDown2Fingers += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				// The result is cast to the handler type so each invocation-list entry can be cast
				// back and compared the same way.
				HedgehogTeam.EasyTouch.EasyTouch.TouchDown2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchDown2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_TouchDown2Fingers");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchDown2FingersHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_TouchDown2Fingers -= fn;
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
	/// Setter for On_TouchUp2Fingers, using TouchUp2FingersHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_TouchUp2Fingers(IntPtr L)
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
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_TouchUp2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchUp2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchUp2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TouchUp2FingersHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_TouchUp2Fingers += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.TouchUp2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchUp2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_TouchUp2Fingers");
				Delegate[] ds = fn.GetInvocationList();
				// The LuaState is looked up from the native pointer, so the matched function is
				// queued for deferred release on the state that belongs to this call.
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.TouchUp2FingersHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_TouchUp2Fingers -= fn;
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
	/// Setter for On_SimpleTap2Fingers, using SimpleTap2FingersHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_SimpleTap2Fingers(IntPtr L)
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
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_SimpleTap2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				// Every += creates a new wrapper, so each Lua subscription becomes its own entry
				// in the invocation list.
				HedgehogTeam.EasyTouch.EasyTouch.SimpleTap2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SimpleTap2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SimpleTap2FingersHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_SimpleTap2Fingers += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.SimpleTap2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SimpleTap2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_SimpleTap2Fingers");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.SimpleTap2FingersHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_SimpleTap2Fingers -= fn;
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
	/// Setter for On_DoubleTap2Fingers, using DoubleTap2FingersHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_DoubleTap2Fingers(IntPtr L)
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
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_DoubleTap2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.DoubleTap2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.DoubleTap2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DoubleTap2FingersHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_DoubleTap2Fingers += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.DoubleTap2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.DoubleTap2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_DoubleTap2Fingers");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.DoubleTap2FingersHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_DoubleTap2Fingers -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				// This disposal runs only on the Sub path. On the Add path the function stays
				// referenced by the new delegate.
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
	/// Setter for On_LongTapStart2Fingers, using LongTapStart2FingersHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_LongTapStart2Fingers(IntPtr L)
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
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_LongTapStart2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.LongTapStart2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapStart2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapStart2FingersHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_LongTapStart2Fingers += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.LongTapStart2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapStart2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_LongTapStart2Fingers");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTapStart2FingersHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					// Matching is by the wrapped Lua function, not by delegate identity, because
					// Lua code never holds the C# delegate that += created.
					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_LongTapStart2Fingers -= fn;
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
	/// Setter for On_LongTap2Fingers, using LongTap2FingersHandler. It follows the same slot 2
	/// check, branch on op, and exception handling as the setters above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_On_LongTap2Fingers(IntPtr L)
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
				return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_LongTap2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");
			}

			if (op.op == EventOp.Add)
			{
				HedgehogTeam.EasyTouch.EasyTouch.LongTap2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTap2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTap2FingersHandler), op.func);
				HedgehogTeam.EasyTouch.EasyTouch.On_LongTap2Fingers += fn;
			}
			else if (op.op == EventOp.Sub)
			{
				HedgehogTeam.EasyTouch.EasyTouch.LongTap2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTap2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_LongTap2Fingers");
				Delegate[] ds = fn.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < ds.Length; i++)
				{
					fn = (HedgehogTeam.EasyTouch.EasyTouch.LongTap2FingersHandler)ds[i];
					LuaDelegate ld = fn.Target as LuaDelegate;

					if (ld != null && ld.func == op.func)
					{
						HedgehogTeam.EasyTouch.EasyTouch.On_LongTap2Fingers -= fn;
						state.DelayDispose(ld.func);
						break;
					}
				}

				op.func.Dispose();
			}

			// Returning 0 tells Lua that this setter pushes no results; failures go through the
			// throw or exception paths instead.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
