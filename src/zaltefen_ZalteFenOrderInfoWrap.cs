/*
 * Exposes the order type to Lua through the ToLua binding. Register declares the class, a
 * zero-argument constructor and three string properties, each tied to a getter and a setter
 * callback. Each callback reads its target object from Lua stack slot 1, and setters read the new
 * value from slot 2. Exceptions are turned into Lua errors instead of escaping into native code.
 * Register must run on the LuaState before scripts can call New or touch the properties.
 */
using System;
using LuaInterface;

public class zaltefen_ZalteFenOrderInfoWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(zaltefen.ZalteFenOrderInfo), typeof(System.Object), null);
		L.RegFunction("New", _Createzaltefen_ZalteFenOrderInfo);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("goodsId", get_goodsId, set_goodsId);
		L.RegVar("cpOrderId", get_cpOrderId, set_cpOrderId);
		L.RegVar("extraParams", get_extraParams, set_extraParams);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native-callable callback, as ahead-of-time compiled
	/// runtimes need for delegates handed to the Lua library.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createzaltefen_ZalteFenOrderInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New accepts no arguments at all: a call like New(x) gives a count of 1 and raises a
			// Lua error rather than ignoring the extra value.
			if (count == 0)
			{
				zaltefen.ZalteFenOrderInfo obj = new zaltefen.ZalteFenOrderInfo();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: zaltefen.ZalteFenOrderInfo.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_goodsId(IntPtr L)
	{
		// Declared outside the try block so the catch block can tell a nil receiver (o still null)
		// from other failures and word its message to match.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// A non-order value in slot 1 makes this cast throw, and the error then carries the
			// exception's own message.
			zaltefen.ZalteFenOrderInfo obj = (zaltefen.ZalteFenOrderInfo)o;
			string ret = obj.goodsId;
			LuaDLL.lua_pushstring(L, ret);
			// The return value is the number of results left on the Lua stack.
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goodsId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cpOrderId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			zaltefen.ZalteFenOrderInfo obj = (zaltefen.ZalteFenOrderInfo)o;
			string ret = obj.cpOrderId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cpOrderId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_extraParams(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			zaltefen.ZalteFenOrderInfo obj = (zaltefen.ZalteFenOrderInfo)o;
			string ret = obj.extraParams;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extraParams on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_goodsId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			zaltefen.ZalteFenOrderInfo obj = (zaltefen.ZalteFenOrderInfo)o;
			// The value is checked as a string before the field is written, so a bad argument
			// leaves the object unchanged.
			string arg0 = ToLua.CheckString(L, 2);
			obj.goodsId = arg0;
			// Setters push nothing, so they report zero results.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index goodsId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cpOrderId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			zaltefen.ZalteFenOrderInfo obj = (zaltefen.ZalteFenOrderInfo)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.cpOrderId = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index cpOrderId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_extraParams(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			zaltefen.ZalteFenOrderInfo obj = (zaltefen.ZalteFenOrderInfo)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.extraParams = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extraParams on a nil value" : e.Message);
		}
	}
}
