/*
 * Exposes LuaWindow to Lua through the ToLua binding layer. Register builds a Lua class that
 * derives from FairyGUI.Window and adds a constructor "New", a tostring hook and five properties,
 * one for each Action<LuaWindow> callback field. Each static callback gets the raw Lua state,
 * reads its arguments by stack index and returns how many values it pushed. Getters and setters
 * expect the window at index 1, and setters also expect the new value at index 2. Exceptions are
 * caught inside each callback and turned into Lua errors instead of escaping into native code.
 */
using System;
using LuaInterface;

public class LuaWindowWrap
{
	public static void Register(LuaState L)
	{
		// Registrations between BeginClass and EndClass attach to the LuaWindow class. Naming
		// FairyGUI.Window as the base links it to the parent type's bindings.
		L.BeginClass(typeof(LuaWindow), typeof(FairyGUI.Window));
		L.RegFunction("New", _CreateLuaWindow);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each name matches a LuaWindow field, so Lua code that reads or assigns
		// window.Window_OnInit_Action is routed to the getter or setter given here.
		L.RegVar("Window_OnInit_Action", get_Window_OnInit_Action, set_Window_OnInit_Action);
		L.RegVar("Window_OnShown_Action", get_Window_OnShown_Action, set_Window_OnShown_Action);
		L.RegVar("Window_OnHide_Action", get_Window_OnHide_Action, set_Window_OnHide_Action);
		L.RegVar("Window_OnShowAnimation_Action", get_Window_OnShowAnimation_Action, set_Window_OnShowAnimation_Action);
		L.RegVar("Window_OnHideAnimation_Action", get_Window_OnHideAnimation_Action, set_Window_OnHideAnimation_Action);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets native Lua code call this static method under AOT compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaWindow(IntPtr L)
	{
		try
		{
			// lua_gettop returns the argument count. LuaWindow.New() has count 0 and builds a
			// window, while LuaWindow.New(1) has count 1 and raises the ctor error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LuaWindow obj = new LuaWindow();
				ToLua.PushObject(L, obj);
				// One value, the new window, is left on the stack for the caller.
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaWindow.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Window_OnInit_Action(IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver from other failures.
		// A nil receiver gets the "attempt to index" text, and any other error uses the
		// exception's own message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// If index 1 holds an object of another type, this cast throws, and the catch reports
			// it with e.Message.
			LuaWindow obj = (LuaWindow)o;
			System.Action<LuaWindow> ret = obj.Window_OnInit_Action;
			ToLua.Push(L, ret);
			// Returning 1 tells Lua that the single pushed delegate is the property value.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Window_OnInit_Action on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Window_OnShown_Action(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaWindow obj = (LuaWindow)o;
			System.Action<LuaWindow> ret = obj.Window_OnShown_Action;
			// Same pattern as the other getters: the field's current delegate is handed back to
			// Lua as is.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Window_OnShown_Action on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Window_OnHide_Action(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaWindow obj = (LuaWindow)o;
			System.Action<LuaWindow> ret = obj.Window_OnHide_Action;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Window_OnHide_Action on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Window_OnShowAnimation_Action(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaWindow obj = (LuaWindow)o;
			System.Action<LuaWindow> ret = obj.Window_OnShowAnimation_Action;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Window_OnShowAnimation_Action on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Window_OnHideAnimation_Action(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaWindow obj = (LuaWindow)o;
			System.Action<LuaWindow> ret = obj.Window_OnHideAnimation_Action;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Window_OnHideAnimation_Action on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Window_OnInit_Action(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaWindow obj = (LuaWindow)o;
			// A setter accepts either a Lua function or a value already usable as
			// Action<LuaWindow>, and lua_type picks the route.
			System.Action<LuaWindow> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				// Non-function values are checked by CheckObject against Action<LuaWindow> and
				// cast to it.
				arg0 = (System.Action<LuaWindow>)ToLua.CheckObject(L, 2, typeof(System.Action<LuaWindow>));
			}
			else
			{
				// A Lua function is taken as a LuaFunction handle, and DelegateFactory wraps it in
				// an Action<LuaWindow> that calls back into Lua when the window invokes it.
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<LuaWindow>), func) as System.Action<LuaWindow>;
			}

			// Plain assignment replaces any earlier callback rather than adding to it.
			obj.Window_OnInit_Action = arg0;
			// Setters push nothing, so they return 0 results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Window_OnInit_Action on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Window_OnShown_Action(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaWindow obj = (LuaWindow)o;
			System.Action<LuaWindow> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<LuaWindow>)ToLua.CheckObject(L, 2, typeof(System.Action<LuaWindow>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<LuaWindow>), func) as System.Action<LuaWindow>;
			}

			// As with OnInit, the new delegate overwrites the shown callback outright.
			obj.Window_OnShown_Action = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Window_OnShown_Action on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Window_OnHide_Action(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaWindow obj = (LuaWindow)o;
			System.Action<LuaWindow> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<LuaWindow>)ToLua.CheckObject(L, 2, typeof(System.Action<LuaWindow>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<LuaWindow>), func) as System.Action<LuaWindow>;
			}

			// The hide callback is replaced in the same way.
			obj.Window_OnHide_Action = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Window_OnHide_Action on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Window_OnShowAnimation_Action(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaWindow obj = (LuaWindow)o;
			System.Action<LuaWindow> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<LuaWindow>)ToLua.CheckObject(L, 2, typeof(System.Action<LuaWindow>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<LuaWindow>), func) as System.Action<LuaWindow>;
			}

			// The same function-or-delegate handling applies to the show-animation callback.
			obj.Window_OnShowAnimation_Action = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Window_OnShowAnimation_Action on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Window_OnHideAnimation_Action(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			LuaWindow obj = (LuaWindow)o;
			System.Action<LuaWindow> arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<LuaWindow>)ToLua.CheckObject(L, 2, typeof(System.Action<LuaWindow>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<LuaWindow>), func) as System.Action<LuaWindow>;
			}

			// The hide-animation callback is overwritten like the others.
			obj.Window_OnHideAnimation_Action = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// A nil window at index 1 is reported as an indexing failure on this property's name,
			// as in every accessor above.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Window_OnHideAnimation_Action on a nil value" : e.Message);
		}
	}
}
