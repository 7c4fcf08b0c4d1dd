using System;
using LuaInterface;

/// <summary>
/// Exposes FairyGUI.Utils.HtmlParseOptions to Lua: the per-object fields and the Default* values
/// that live on the type itself. Every callback returns how many values it left on the Lua stack.
/// </summary>
public class FairyGUI_Utils_HtmlParseOptionsWrap
{
	/// <summary>
	/// Call once per LuaState before any script uses HtmlParseOptions. The names passed to RegVar
	/// and RegFunction are the exact keys Lua code indexes, so renaming one breaks every script
	/// that reads it.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Base type object means this class inherits no members from any other wrapped type.
		L.BeginClass(typeof(FairyGUI.Utils.HtmlParseOptions), typeof(object));
		L.RegFunction("New", new LuaCSFunction(_CreateFairyGUI_Utils_HtmlParseOptions));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("linkUnderline", new LuaCSFunction(get_linkUnderline), new LuaCSFunction(set_linkUnderline));
		L.RegVar("linkColor", new LuaCSFunction(get_linkColor), new LuaCSFunction(set_linkColor));
		L.RegVar("linkBgColor", new LuaCSFunction(get_linkBgColor), new LuaCSFunction(set_linkBgColor));
		L.RegVar("linkHoverBgColor", new LuaCSFunction(get_linkHoverBgColor), new LuaCSFunction(set_linkHoverBgColor));
		L.RegVar("ignoreWhiteSpace", new LuaCSFunction(get_ignoreWhiteSpace), new LuaCSFunction(set_ignoreWhiteSpace));
		L.RegVar("DefaultLinkUnderline", new LuaCSFunction(get_DefaultLinkUnderline), new LuaCSFunction(set_DefaultLinkUnderline));
		L.RegVar("DefaultLinkColor", new LuaCSFunction(get_DefaultLinkColor), new LuaCSFunction(set_DefaultLinkColor));
		L.RegVar("DefaultLinkBgColor", new LuaCSFunction(get_DefaultLinkBgColor), new LuaCSFunction(set_DefaultLinkBgColor));
		L.RegVar("DefaultLinkHoverBgColor", new LuaCSFunction(get_DefaultLinkHoverBgColor), new LuaCSFunction(set_DefaultLinkHoverBgColor));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua call this static method under ahead-of-time compilation. Every
	/// callback in this class carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFairyGUI_Utils_HtmlParseOptions(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Only the no-argument form exists. New with any argument raises a Lua error rather
			// than ignoring the extras.
			if (num == 0)
			{
				FairyGUI.Utils.HtmlParseOptions obj = new FairyGUI.Utils.HtmlParseOptions();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FairyGUI.Utils.HtmlParseOptions.New");
			}
		}
		catch (Exception e)
		{
			// The C# exception becomes a Lua error here instead of being left to cross the native
			// boundary.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_linkUnderline(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Slot 1 is the object being read (self). If it is nil, obj stays null and the catch
			// reports a nil index. If it is some other type, the cast throws and the catch passes
			// on that exception's message.
			obj = ToLua.ToObject(L, 1);
			FairyGUI.Utils.HtmlParseOptions htmlParseOptions = (FairyGUI.Utils.HtmlParseOptions)obj;
			bool linkUnderline = htmlParseOptions.linkUnderline;
			LuaDLL.lua_pushboolean(L, linkUnderline);
			result = 1;
		}
		catch (Exception e)
		{
			// The nil-index text is used only when ToObject gave null. Any other failure keeps the
			// exception's own message.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index linkUnderline on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_linkColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.Utils.HtmlParseOptions htmlParseOptions = (FairyGUI.Utils.HtmlParseOptions)obj;
			UnityEngine.Color linkColor = htmlParseOptions.linkColor;
			ToLua.Push(L, linkColor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index linkColor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_linkBgColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.Utils.HtmlParseOptions htmlParseOptions = (FairyGUI.Utils.HtmlParseOptions)obj;
			UnityEngine.Color linkBgColor = htmlParseOptions.linkBgColor;
			ToLua.Push(L, linkBgColor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index linkBgColor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_linkHoverBgColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.Utils.HtmlParseOptions htmlParseOptions = (FairyGUI.Utils.HtmlParseOptions)obj;
			UnityEngine.Color linkHoverBgColor = htmlParseOptions.linkHoverBgColor;
			ToLua.Push(L, linkHoverBgColor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index linkHoverBgColor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ignoreWhiteSpace(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.Utils.HtmlParseOptions htmlParseOptions = (FairyGUI.Utils.HtmlParseOptions)obj;
			bool ignoreWhiteSpace = htmlParseOptions.ignoreWhiteSpace;
			LuaDLL.lua_pushboolean(L, ignoreWhiteSpace);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index ignoreWhiteSpace on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Static getters read no stack slot, because the value comes from the type and not from an
	/// object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DefaultLinkUnderline(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, FairyGUI.Utils.HtmlParseOptions.DefaultLinkUnderline);
			result = 1;
		}
		catch (Exception e)
		{
			// No object is involved, so no nil-index message is substituted.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DefaultLinkColor(IntPtr L)
	{
		int result;
		try
		{
			ToLua.Push(L, FairyGUI.Utils.HtmlParseOptions.DefaultLinkColor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DefaultLinkBgColor(IntPtr L)
	{
		int result;
		try
		{
			ToLua.Push(L, FairyGUI.Utils.HtmlParseOptions.DefaultLinkBgColor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DefaultLinkHoverBgColor(IntPtr L)
	{
		int result;
		try
		{
			ToLua.Push(L, FairyGUI.Utils.HtmlParseOptions.DefaultLinkHoverBgColor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_linkUnderline(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.Utils.HtmlParseOptions htmlParseOptions = (FairyGUI.Utils.HtmlParseOptions)obj;
			// Slot 2 holds the new value and slot 1 the object being changed. The object is
			// fetched first so that a nil target still produces the nil-index message.
			bool linkUnderline = LuaDLL.luaL_checkboolean(L, 2);
			htmlParseOptions.linkUnderline = linkUnderline;
			// Zero results, because an assignment in Lua yields nothing.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index linkUnderline on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_linkColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.Utils.HtmlParseOptions htmlParseOptions = (FairyGUI.Utils.HtmlParseOptions)obj;
			UnityEngine.Color linkColor = ToLua.ToColor(L, 2);
			htmlParseOptions.linkColor = linkColor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index linkColor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_linkBgColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.Utils.HtmlParseOptions htmlParseOptions = (FairyGUI.Utils.HtmlParseOptions)obj;
			UnityEngine.Color linkBgColor = ToLua.ToColor(L, 2);
			htmlParseOptions.linkBgColor = linkBgColor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index linkBgColor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_linkHoverBgColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.Utils.HtmlParseOptions htmlParseOptions = (FairyGUI.Utils.HtmlParseOptions)obj;
			UnityEngine.Color linkHoverBgColor = ToLua.ToColor(L, 2);
			htmlParseOptions.linkHoverBgColor = linkHoverBgColor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index linkHoverBgColor on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ignoreWhiteSpace(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FairyGUI.Utils.HtmlParseOptions htmlParseOptions = (FairyGUI.Utils.HtmlParseOptions)obj;
			bool ignoreWhiteSpace = LuaDLL.luaL_checkboolean(L, 2);
			htmlParseOptions.ignoreWhiteSpace = ignoreWhiteSpace;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index ignoreWhiteSpace on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_DefaultLinkUnderline(IntPtr L)
	{
		int result;
		try
		{
			// Slot 1 is never read here. The value sits in slot 2, the same position the instance
			// setters use, so only its position matters.
			bool defaultLinkUnderline = LuaDLL.luaL_checkboolean(L, 2);
			// The value lives on the type, so one write is seen by every script and every LuaState
			// in the process.
			FairyGUI.Utils.HtmlParseOptions.DefaultLinkUnderline = defaultLinkUnderline;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_DefaultLinkColor(IntPtr L)
	{
		int result;
		try
		{
			// The same slot rule as the other static setters applies: the colour is taken from
			// slot 2.
			UnityEngine.Color defaultLinkColor = ToLua.ToColor(L, 2);
			FairyGUI.Utils.HtmlParseOptions.DefaultLinkColor = defaultLinkColor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_DefaultLinkBgColor(IntPtr L)
	{
		int result;
		try
		{
			UnityEngine.Color defaultLinkBgColor = ToLua.ToColor(L, 2);
			FairyGUI.Utils.HtmlParseOptions.DefaultLinkBgColor = defaultLinkBgColor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_DefaultLinkHoverBgColor(IntPtr L)
	{
		int result;
		try
		{
			UnityEngine.Color defaultLinkHoverBgColor = ToLua.ToColor(L, 2);
			FairyGUI.Utils.HtmlParseOptions.DefaultLinkHoverBgColor = defaultLinkHoverBgColor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
