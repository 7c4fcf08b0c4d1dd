/*
 * Exposes FairyGUI.UIPainter to Lua through ToLua: Register binds each Lua-visible name to a
 * static callback here, and each callback reads its arguments off the Lua stack, calls the
 * matching UIPainter member and returns how many values it pushed. Method wrappers check the exact
 * argument count and the receiver's type before calling. Property getters and setters take the
 * receiver with ToObject and a plain cast instead. Every callback catches exceptions and hands
 * them to toluaL_exception, which turns them into Lua errors. Register must run against a LuaState
 * before scripts touch the class.
 */
using System;
using LuaInterface;

public class FairyGUI_UIPainterWrap
{
	public static void Register(LuaState L)
	{
		// Names UnityEngine.MonoBehaviour as the base type; every function and variable registered
		// before EndClass belongs to the UIPainter class table.
		L.BeginClass(typeof(FairyGUI.UIPainter), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("SetSortingOrder", new LuaCSFunction(FairyGUI_UIPainterWrap.SetSortingOrder));
		L.RegFunction("CreateUI", new LuaCSFunction(FairyGUI_UIPainterWrap.CreateUI));
		L.RegFunction("ApplyModifiedProperties", new LuaCSFunction(FairyGUI_UIPainterWrap.ApplyModifiedProperties));
		L.RegFunction("OnUpdateSource", new LuaCSFunction(FairyGUI_UIPainterWrap.OnUpdateSource));
		L.RegFunction("EM_BeforeUpdate", new LuaCSFunction(FairyGUI_UIPainterWrap.EM_BeforeUpdate));
		L.RegFunction("EM_Update", new LuaCSFunction(FairyGUI_UIPainterWrap.EM_Update));
		L.RegFunction("EM_Reload", new LuaCSFunction(FairyGUI_UIPainterWrap.EM_Reload));
		// Lua's __eq metamethod is routed to op_Equality, which compares with UnityEngine.Object
		// equality rather than plain reference identity.
		L.RegFunction("__eq", new LuaCSFunction(FairyGUI_UIPainterWrap.op_Equality));
		// __tostring uses the shared ToLua helper rather than a UIPainter-specific one.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("packageName", new LuaCSFunction(FairyGUI_UIPainterWrap.get_packageName), new LuaCSFunction(FairyGUI_UIPainterWrap.set_packageName));
		L.RegVar("componentName", new LuaCSFunction(FairyGUI_UIPainterWrap.get_componentName), new LuaCSFunction(FairyGUI_UIPainterWrap.set_componentName));
		L.RegVar("sortingOrder", new LuaCSFunction(FairyGUI_UIPainterWrap.get_sortingOrder), new LuaCSFunction(FairyGUI_UIPainterWrap.set_sortingOrder));
		// A null setter makes container read-only from Lua; ui and EM_sortingOrder below are
		// registered the same way.
		L.RegVar("container", new LuaCSFunction(FairyGUI_UIPainterWrap.get_container), null);
		L.RegVar("ui", new LuaCSFunction(FairyGUI_UIPainterWrap.get_ui), null);
		L.RegVar("EM_sortingOrder", new LuaCSFunction(FairyGUI_UIPainterWrap.get_EM_sortingOrder), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSortingOrder(IntPtr L)
	{
		int result;
		try
		{
			// The count includes the receiver, so a Lua call painter:SetSortingOrder(5, true)
			// supplies self plus two arguments, three in all; any other count raises an error
			// before anything runs.
			ToLua.CheckArgsCount(L, 3);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)ToLua.CheckObject(L, 1, typeof(FairyGUI.UIPainter));
			// luaL_checknumber yields a double and the cast truncates toward zero, so 2.7 becomes
			// 2 and -2.7 becomes -2.
			int sortingOrder = (int)LuaDLL.luaL_checknumber(L, 2);
			bool apply = LuaDLL.luaL_checkboolean(L, 3);
			uIPainter.SetSortingOrder(sortingOrder, apply);
			// Zero tells Lua the call returns no values.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateUI(IntPtr L)
	{
		int result;
		try
		{
			// Only the receiver is expected; any extra argument fails the count check.
			ToLua.CheckArgsCount(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)ToLua.CheckObject(L, 1, typeof(FairyGUI.UIPainter));
			uIPainter.CreateUI();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ApplyModifiedProperties(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)ToLua.CheckObject(L, 1, typeof(FairyGUI.UIPainter));
			// The flag must be a Lua boolean; luaL_checkboolean raises a Lua error for other
			// types.
			bool agentOnly = LuaDLL.luaL_checkboolean(L, 2);
			uIPainter.ApplyModifiedProperties(agentOnly);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnUpdateSource(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)ToLua.CheckObject(L, 1, typeof(FairyGUI.UIPainter));
			// Argument 2 is converted into an object array, which is passed straight to
			// UIPainter.OnUpdateSource.
			object[] texts = ToLua.CheckObjectArray(L, 2);
			uIPainter.OnUpdateSource(texts);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EM_BeforeUpdate(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the receiver, like EM_Reload below.
			ToLua.CheckArgsCount(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)ToLua.CheckObject(L, 1, typeof(FairyGUI.UIPainter));
			uIPainter.EM_BeforeUpdate();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EM_Update(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)ToLua.CheckObject(L, 1, typeof(FairyGUI.UIPainter));
			// The second argument must be an UpdateContext userdata; CheckObject rejects other
			// types before EM_Update is called.
			FairyGUI.UpdateContext context = (FairyGUI.UpdateContext)ToLua.CheckObject(L, 2, typeof(FairyGUI.UpdateContext));
			uIPainter.EM_Update(context);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EM_Reload(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)ToLua.CheckObject(L, 1, typeof(FairyGUI.UIPainter));
			uIPainter.EM_Reload();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a value that is not a UnityEngine.Object makes the
			// cast throw, and the catch turns that into a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses Unity's overloaded == operator, which also counts a destroyed object as equal
			// to null.
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			// One boolean is left on the stack as the comparison result.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_packageName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Getters skip the argument check: if self is nil, obj stays null, the cast gives null
			// and the member access throws NullReferenceException.
			obj = ToLua.ToObject(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)obj;
			string s = uIPainter.packageName;
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			// A null obj means self was nil, so a Lua-style "index on a nil value" message
			// replaces the exception text; otherwise the real exception message is kept.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index packageName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_componentName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)obj;
			string s = uIPainter.componentName;
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index componentName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sortingOrder(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)obj;
			int num = uIPainter.sortingOrder;
			// The int is pushed as a Lua integer, and the getter returns one value.
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index sortingOrder on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_container(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)obj;
			FairyGUI.Container container = uIPainter.container;
			// The Container is pushed as a ToLua object, so Lua receives a reference to that
			// Container rather than a table of its fields.
			ToLua.PushObject(L, container);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index container on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ui(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)obj;
			FairyGUI.GComponent ui = uIPainter.ui;
			// Pushed the same way as container, giving Lua the GComponent itself.
			ToLua.PushObject(L, ui);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index ui on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EM_sortingOrder(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)obj;
			// Read-only from Lua, so there is no matching setter below.
			int eM_sortingOrder = uIPainter.EM_sortingOrder;
			LuaDLL.lua_pushinteger(L, eM_sortingOrder);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index EM_sortingOrder on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_packageName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)obj;
			// The new value is read from argument 2; argument 1 is the receiver, as in the other
			// setters.
			string packageName = ToLua.CheckString(L, 2);
			uIPainter.packageName = packageName;
			result = 0;
		}
		catch (Exception e)
		{
			// Same nil-receiver message rule as the getters.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index packageName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_componentName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)obj;
			string componentName = ToLua.CheckString(L, 2);
			uIPainter.componentName = componentName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index componentName on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_sortingOrder(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.UIPainter uIPainter = (FairyGUI.UIPainter)obj;
			// Same double-to-int truncation as SetSortingOrder; this path assigns the property
			// directly and takes no apply flag.
			int sortingOrder = (int)LuaDLL.luaL_checknumber(L, 2);
			uIPainter.sortingOrder = sortingOrder;
			// Setters push nothing, so Lua gets no return values.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index sortingOrder on a nil value");
		}
		return result;
	}
}
