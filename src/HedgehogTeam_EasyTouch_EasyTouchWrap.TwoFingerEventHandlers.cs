/*
 * Lets Lua scripts subscribe to and unsubscribe from static EasyTouch events, and lets them build
 * typed EasyTouch handler delegates from Lua functions. The set_ functions read an EventObject
 * from Lua stack slot 2. On Add they subscribe a delegate built by DelegateFactory. On Sub they
 * search the event's current invocation list for the delegate wrapping the same LuaFunction and
 * remove it. The remaining functions each check a Lua function, optionally with a self table,
 * build one delegate type, and push it back to Lua. All are native Lua callbacks, and each one
 * turns a managed exception into a Lua error through toluaL_exception.
 */
using System;
using LuaInterface;

public partial class HedgehogTeam_EasyTouch_EasyTouchWrap
{
    /// <summary>
    /// Handles a Lua += or -= on the static On_SwipeEnd2Fingers event. Lua sends the operation as
    /// an EventObject in stack slot 2, and slot 1 is never read. It returns 0 because nothing is
    /// pushed back to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_On_SwipeEnd2Fingers(IntPtr L)
    {
        try
        {
            EventObject obj = null;

            // Slot 2 must be userdata holding an EventObject. A bare function or nil assigned with
            // plain "=" is not userdata, so it takes the else branch and raises the Lua error
            // below. Userdata of another type fails the cast, and the catch reports that failure
            // to Lua.
            if (LuaDLL.lua_isuserdata(L, 2) != 0) obj = (EventObject)ToLua.ToObject(L, 2);
            else return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_SwipeEnd2Fingers' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");

            // An op that is neither Add nor Sub matches neither branch, so the call returns 0 and
            // leaves the event unchanged.
            if (obj.op == EventOp.Add)
            {
                // The Add branch wraps obj.func in a typed delegate and does not dispose obj.func,
                // because the subscribed delegate keeps using that reference.
                HedgehogTeam.EasyTouch.EasyTouch.SwipeEnd2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeEnd2FingersHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeEnd2FingersHandler), obj.func);
                HedgehogTeam.EasyTouch.EasyTouch.On_SwipeEnd2Fingers += fn;
            }
            else if (obj.op == EventOp.Sub)
            {
                // Removal does not build a new delegate from obj.func. It reads the event's
                // current multicast value through LuaMisc.GetEventHandler and searches that value
                // for the subscriber that wraps the same Lua function.
                HedgehogTeam.EasyTouch.EasyTouch.SwipeEnd2FingersHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeEnd2FingersHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_SwipeEnd2Fingers");
                // The invocation list splits the multicast value into single delegates, so each
                // one's Target can be inspected separately.
                Delegate[] ds = fn.GetInvocationList();
                LuaState state = LuaState.Get(L);

                // Entries subscribed from C# have a Target that is not a LuaDelegate, so ld is
                // null and they are skipped. Only the first match is removed: with the list [A, B,
                // A2], where A and A2 wrap the same Lua function, one -= leaves [B, A2].
                for (int i = 0; i < ds.Length; i++)
                {
                    fn = (HedgehogTeam.EasyTouch.EasyTouch.SwipeEnd2FingersHandler)ds[i];
                    LuaDelegate ld = fn.Target as LuaDelegate;

                    if (ld != null && ld.func == obj.func)
                    {
                        HedgehogTeam.EasyTouch.EasyTouch.On_SwipeEnd2Fingers -= fn;
                        // The removed delegate's own LuaFunction reference is released through the
                        // state's DelayDispose rather than disposed on the spot.
                        state.DelayDispose(ld.func);
                        break;
                    }
                }

                // obj.func only identifies the handler to remove, so it is disposed in the Sub
                // branch whether or not a match was found.
                obj.func.Dispose();
            }

            return 0;
        }
        catch (Exception e)
        {
            // Exceptions thrown anywhere above, including failed casts, are converted into a Lua
            // error instead of propagating out of the native callback.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Applies the same add/remove protocol as the swipe-end setter to the static
    /// On_EasyTouchIsReady event, with the error text naming this event.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_On_EasyTouchIsReady(IntPtr L)
    {
        try
        {
            EventObject obj = null;

            if (LuaDLL.lua_isuserdata(L, 2) != 0) obj = (EventObject)ToLua.ToObject(L, 2);
            else return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_EasyTouchIsReady' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");

            // Add subscribes a new delegate that keeps obj.func alive, while Sub, below, disposes
            // obj.func after searching.
            if (obj.op == EventOp.Add)
            {
                HedgehogTeam.EasyTouch.EasyTouch.EasyTouchIsReadyHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.EasyTouchIsReadyHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.EasyTouchIsReadyHandler), obj.func);
                HedgehogTeam.EasyTouch.EasyTouch.On_EasyTouchIsReady += fn;
            }
            else if (obj.op == EventOp.Sub)
            {
                // The current handler chain is read through reflection-style lookup by the event
                // name "On_EasyTouchIsReady" on the EasyTouch type, with a null instance because
                // the event is static.
                HedgehogTeam.EasyTouch.EasyTouch.EasyTouchIsReadyHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.EasyTouchIsReadyHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_EasyTouchIsReady");
                Delegate[] ds = fn.GetInvocationList();
                LuaState state = LuaState.Get(L);

                for (int i = 0; i < ds.Length; i++)
                {
                    fn = (HedgehogTeam.EasyTouch.EasyTouch.EasyTouchIsReadyHandler)ds[i];
                    LuaDelegate ld = fn.Target as LuaDelegate;

                    // The match is decided by the == operator between the subscriber's stored
                    // LuaFunction and the one Lua passed in.
                    if (ld != null && ld.func == obj.func)
                    {
                        HedgehogTeam.EasyTouch.EasyTouch.On_EasyTouchIsReady -= fn;
                        state.DelayDispose(ld.func);
                        // Stopping at the first match means a function subscribed twice needs two
                        // -= operations to be fully removed.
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
    /// Applies the same add/remove protocol to the static On_OverUIElement event.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_On_OverUIElement(IntPtr L)
    {
        try
        {
            EventObject obj = null;

            // Only userdata is accepted in slot 2, so Lua code must use += or -= on this event and
            // cannot assign it directly.
            if (LuaDLL.lua_isuserdata(L, 2) != 0) obj = (EventObject)ToLua.ToObject(L, 2);
            else return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_OverUIElement' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");

            if (obj.op == EventOp.Add)
            {
                HedgehogTeam.EasyTouch.EasyTouch.OverUIElementHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.OverUIElementHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.OverUIElementHandler), obj.func);
                HedgehogTeam.EasyTouch.EasyTouch.On_OverUIElement += fn;
            }
            else if (obj.op == EventOp.Sub)
            {
                // The name string passed here must match the event's name exactly for the handler
                // lookup to target On_OverUIElement.
                HedgehogTeam.EasyTouch.EasyTouch.OverUIElementHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.OverUIElementHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_OverUIElement");
                Delegate[] ds = fn.GetInvocationList();
                LuaState state = LuaState.Get(L);

                for (int i = 0; i < ds.Length; i++)
                {
                    fn = (HedgehogTeam.EasyTouch.EasyTouch.OverUIElementHandler)ds[i];
                    LuaDelegate ld = fn.Target as LuaDelegate;

                    // A subscriber is removed only if it was created from Lua and wraps this exact
                    // function.
                    if (ld != null && ld.func == obj.func)
                    {
                        HedgehogTeam.EasyTouch.EasyTouch.On_OverUIElement -= fn;
                        state.DelayDispose(ld.func);
                        break;
                    }
                }

                // The identifying reference is released after the search, whether or not the loop
                // found a subscriber.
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
    /// Applies the same add/remove protocol to the static On_UIElementTouchUp event.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_On_UIElementTouchUp(IntPtr L)
    {
        try
        {
            EventObject obj = null;

            if (LuaDLL.lua_isuserdata(L, 2) != 0) obj = (EventObject)ToLua.ToObject(L, 2);
            else return LuaDLL.luaL_throw(L, "The event 'HedgehogTeam.EasyTouch.EasyTouch.On_UIElementTouchUp' can only appear on the left hand side of += or -= when used outside of the type 'HedgehogTeam.EasyTouch.EasyTouch'");

            // Add and Sub are the only handled operations; any other op returns 0 with no effect.
            if (obj.op == EventOp.Add)
            {
                HedgehogTeam.EasyTouch.EasyTouch.UIElementTouchUpHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.UIElementTouchUpHandler)DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.UIElementTouchUpHandler), obj.func);
                HedgehogTeam.EasyTouch.EasyTouch.On_UIElementTouchUp += fn;
            }
            else if (obj.op == EventOp.Sub)
            {
                // The current chain is fetched fresh on each -= call, so handlers added since the
                // last call are included in the search.
                HedgehogTeam.EasyTouch.EasyTouch.UIElementTouchUpHandler fn = (HedgehogTeam.EasyTouch.EasyTouch.UIElementTouchUpHandler)LuaMisc.GetEventHandler(null, typeof(HedgehogTeam.EasyTouch.EasyTouch), "On_UIElementTouchUp");
                Delegate[] ds = fn.GetInvocationList();
                LuaState state = LuaState.Get(L);

                for (int i = 0; i < ds.Length; i++)
                {
                    fn = (HedgehogTeam.EasyTouch.EasyTouch.UIElementTouchUpHandler)ds[i];
                    LuaDelegate ld = fn.Target as LuaDelegate;

                    // Delegates whose Target is not a LuaDelegate never match and stay subscribed.
                    if (ld != null && ld.func == obj.func)
                    {
                        HedgehogTeam.EasyTouch.EasyTouch.On_UIElementTouchUp -= fn;
                        state.DelayDispose(ld.func);
                        break;
                    }
                }

                // After this, only the subscribed delegates' own references keep the Lua function
                // referenced from C#.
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
    /// Builds a UIElementTouchUpHandler delegate from Lua. It takes a Lua function and, optionally,
    /// a self table, pushes the delegate and returns 1 for that one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_UIElementTouchUpHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Exactly one argument gives a delegate with no self table. Any other count, including
            // zero or three, takes the else branch, which checks slots 1 and 2 and ignores any
            // later slot.
            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.UIElementTouchUpHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                // The self table goes to DelegateFactory.CreateDelegate together with the
                // function, so the delegate carries both.
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.UIElementTouchUpHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            // A failed function or table check surfaces to Lua as an error through this catch.
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Builds an OverUIElementHandler delegate from a Lua function and an optional self table, in
    /// the same way as the touch-up constructor.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_OverUIElementHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // With a single argument no table is checked, so slot 2 is not read at all.
            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.OverUIElementHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                // On the two-argument path slot 1 must still be a function; the table in slot 2 is
                // checked after it.
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.OverUIElementHandler), func, self);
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
    /// Builds an EasyTouchIsReadyHandler delegate for Lua using the one-or-two-argument rule shared
    /// by the constructors in this file.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_EasyTouchIsReadyHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // The argument count alone chooses the overload: a call with a function and nil has a
            // count of 2, so it takes the table path and checks nil as a table.
            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.EasyTouchIsReadyHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.EasyTouchIsReadyHandler), func, self);
                ToLua.Push(L, d);
            }

            // The constructor returns 1 because exactly one value, the delegate, is left on the
            // Lua stack for the caller.
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Builds a SwipeEnd2FingersHandler delegate; a delegate pushed here can be wrapped for use
    /// with the swipe-end setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_SwipeEnd2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                // An argument count of 1 means no self table is involved.
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeEnd2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeEnd2FingersHandler), func, self);
                ToLua.Push(L, d);
            }

            // Both branches push exactly one delegate, so the single declared result always
            // matches what is on the stack.
            return 1;
        }
        catch (Exception ex)
        {
            return LuaDLL.toluaL_exception(L, ex);
        }
    }

    /// <summary>
    /// Builds a Swipe2FingersHandler delegate from a Lua function and an optional self table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_Swipe2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.Swipe2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                // Extra arguments beyond the second are never read.
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.Swipe2FingersHandler), func, self);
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
    /// Builds a SwipeStart2FingersHandler delegate following the same count rule.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_SwipeStart2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeStart2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                // Slot 2 is checked as a table only on this path.
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.SwipeStart2FingersHandler), func, self);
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
    /// Builds a DragEnd2FingersHandler delegate from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_DragEnd2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                // The requested delegate type is passed to DelegateFactory, so the pushed object
                // has exactly this handler type.
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragEnd2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragEnd2FingersHandler), func, self);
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
    /// Builds a Drag2FingersHandler delegate from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_Drag2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.Drag2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                // The function is checked before the table, so a bad slot 1 is reported before
                // slot 2 is looked at.
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.Drag2FingersHandler), func, self);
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
    /// Builds a DragStart2FingersHandler delegate from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_DragStart2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragStart2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DragStart2FingersHandler), func, self);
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
    /// Builds a PinchEndHandler delegate from a Lua function, with an optional self table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_PinchEndHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchEndHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchEndHandler), func, self);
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
    /// Builds a PinchOutHandler delegate from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_PinchOutHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchOutHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchOutHandler), func, self);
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
    /// Builds a PinchInHandler delegate from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_PinchInHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchInHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchInHandler), func, self);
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
    /// Builds a PinchHandler delegate from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_PinchHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.PinchHandler), func, self);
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
    /// Builds a TwistEndHandler delegate from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_TwistEndHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TwistEndHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TwistEndHandler), func, self);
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
    /// Builds a TwistHandler delegate from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_TwistHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TwistHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.TwistHandler), func, self);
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
    /// Builds a LongTapEnd2FingersHandler delegate from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_LongTapEnd2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapEnd2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapEnd2FingersHandler), func, self);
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
    /// Builds a LongTap2FingersHandler delegate from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_LongTap2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTap2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTap2FingersHandler), func, self);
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
    /// Builds a LongTapStart2FingersHandler delegate from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_LongTapStart2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapStart2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.LongTapStart2FingersHandler), func, self);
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
    /// Builds a DoubleTap2FingersHandler delegate from a Lua function and an optional self table,
    /// using the same one-or-two-argument rule as the other constructors.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HedgehogTeam_EasyTouch_EasyTouch_DoubleTap2FingersHandler(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 1)
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DoubleTap2FingersHandler), func);
                ToLua.Push(L, d);
            }
            else
            {
                LuaFunction func = ToLua.CheckLuaFunction(L, 1);
                LuaTable self = ToLua.CheckLuaTable(L, 2);
                Delegate d = DelegateFactory.CreateDelegate(typeof(HedgehogTeam.EasyTouch.EasyTouch.DoubleTap2FingersHandler), func, self);
                ToLua.Push(L, d);
            }

            return 1;
        }
        catch (Exception ex)
        {
            // As in every callback here, the exception is reported to Lua through
            // toluaL_exception, whose return value is handed back as the callback's result.
            return LuaDLL.toluaL_exception(L, ex);
        }
    }
}
