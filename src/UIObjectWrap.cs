/// <summary>
/// Exposes UIObject to Lua scripts through ToLua, registering it as a class whose only base is
/// object. Each callback follows one pattern: check the exact number of stack values, take the
/// UIObject from slot 1, convert slot 2 or 3 into a float, Vector2, bool or string as needed, call
/// the matching UIObject method, and report how many results it pushed. Setters and actions return
/// 0, while getSize, getVisible and getUIPosition each push one value and return 1. Exceptions
/// thrown by any step become Lua errors rather than crossing into native code.
/// </summary>
public class UIObjectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// With typeof(object) as the base, Lua sees no inherited members, so every callable name
		// comes from the RegFunction list that ends at EndClass.
		L.BeginClass(typeof(UIObject), typeof(object), null);
		L.RegFunction("createUI", new LuaInterface.LuaCSFunction(UIObjectWrap.createUI));
		L.RegFunction("setUIPosition", new LuaInterface.LuaCSFunction(UIObjectWrap.setUIPosition));
		L.RegFunction("setWidth", new LuaInterface.LuaCSFunction(UIObjectWrap.setWidth));
		L.RegFunction("setHeight", new LuaInterface.LuaCSFunction(UIObjectWrap.setHeight));
		L.RegFunction("scale", new LuaInterface.LuaCSFunction(UIObjectWrap.scale));
		L.RegFunction("getSize", new LuaInterface.LuaCSFunction(UIObjectWrap.getSize));
		// The Lua-visible name is registered with the spelling destory, matching the C# method, so
		// scripts must call it by that exact string.
		L.RegFunction("destory", new LuaInterface.LuaCSFunction(UIObjectWrap.destory));
		L.RegFunction("setVisible", new LuaInterface.LuaCSFunction(UIObjectWrap.setVisible));
		L.RegFunction("getVisible", new LuaInterface.LuaCSFunction(UIObjectWrap.getVisible));
		L.RegFunction("getUIPosition", new LuaInterface.LuaCSFunction(UIObjectWrap.getUIPosition));
		L.RegFunction("setText", new LuaInterface.LuaCSFunction(UIObjectWrap.setText));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int createUI(System.IntPtr L)
	{
		int result;
		try
		{
			// Self is the only argument, so scripts call it as ui:createUI() with nothing after
			// it.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIObject uIObject = (UIObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIObject));
			uIObject.createUI();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setUIPosition(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIObject uIObject = (UIObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIObject));
			// Slot 2 is converted by the ToLua helper into a Unity Vector2 before it is passed on
			// as the new position.
			UnityEngine.Vector2 position = LuaInterface.ToLua.ToVector2(L, 2);
			uIObject.setUIPosition(position);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setWidth(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIObject uIObject = (UIObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIObject));
			// The Lua number arrives as a double and is narrowed to float here; setHeight and
			// scale apply the same conversion to their numbers.
			float width = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			uIObject.setWidth(width);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setHeight(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIObject uIObject = (UIObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIObject));
			float num = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			uIObject.setHeight(num);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int scale(System.IntPtr L)
	{
		int result;
		try
		{
			// Three stack values are expected: the UIObject, then the from number, then the to
			// number, in that order.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIObject uIObject = (UIObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIObject));
			float from = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float to = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			uIObject.scale(from, to);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getSize(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIObject uIObject = (UIObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIObject));
			// The Vector2 goes back to Lua as a single value, so the return count is 1 rather than
			// one count per component.
			UnityEngine.Vector2 size = uIObject.getSize();
			LuaInterface.ToLua.Push(L, size);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int destory(System.IntPtr L)
	{
		int result;
		try
		{
			// Only the UIObject itself is passed, and nothing is pushed back to Lua, hence the
			// result of 0.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIObject uIObject = (UIObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIObject));
			uIObject.destory();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setVisible(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIObject uIObject = (UIObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIObject));
			bool visible = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			uIObject.setVisible(visible);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getVisible(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIObject uIObject = (UIObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIObject));
			bool value = uIObject.getVisible();
			// The value is pushed as a native Lua boolean, and the 1 returned tells Lua to take it
			// as the call's single result.
			LuaInterface.LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getUIPosition(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIObject uIObject = (UIObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIObject));
			UnityEngine.Vector2 uIPosition = uIObject.getUIPosition();
			// Like getSize, the position is pushed as one Vector2 value and the count of 1 reports
			// it.
			LuaInterface.ToLua.Push(L, uIPosition);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setText(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIObject uIObject = (UIObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIObject));
			// Slot 2 is read as a string and passed unchanged as the text content.
			string content = LuaInterface.ToLua.CheckString(L, 2);
			uIObject.setText(content);
			result = 0;
		}
		catch (System.Exception e)
		{
			// Failures in setText are routed through toluaL_exception like every other callback,
			// so they surface as a Lua error in the calling script.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
