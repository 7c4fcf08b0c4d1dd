/*
 * Exposes PomeloClientEx to Lua scripts through ToLua bindings. Register declares the class and
 * maps each Lua-visible name to a static callback. Each callback reads its arguments from the Lua
 * stack, with the instance at index 1 for instance members, calls the C# member, pushes any result
 * and returns how many values it pushed. Request, Notify and On are overloaded, so they pick a
 * branch by argument count and runtime types, tried in order. Every callback turns a thrown
 * exception into a Lua error through toluaL_exception, and Register must run on a LuaState before
 * scripts use these names.
 */
using System;
using LuaFramework;
using LuaInterface;
using SimpleJson;
using UnityEngine;
using Object = UnityEngine.Object;

public class LuaFramework_PomeloClientExWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar call between BeginClass and EndClass attaches to this
		// class, so EndClass has to come after the last registration.
		L.BeginClass(typeof(PomeloClientEx), typeof(System.Object), null);
		L.RegFunction("Create", new LuaCSFunction(LuaFramework_PomeloClientExWrap.Create));
		L.RegFunction("CallMethod", new LuaCSFunction(LuaFramework_PomeloClientExWrap.CallMethod));
		L.RegFunction("Connect", new LuaCSFunction(LuaFramework_PomeloClientExWrap.Connect));
		L.RegFunction("Request", new LuaCSFunction(LuaFramework_PomeloClientExWrap.Request));
		L.RegFunction("Notify", new LuaCSFunction(LuaFramework_PomeloClientExWrap.Notify));
		L.RegFunction("On", new LuaCSFunction(LuaFramework_PomeloClientExWrap.On));
		L.RegFunction("Disconnect", new LuaCSFunction(LuaFramework_PomeloClientExWrap.Disconnect));
		// Lua "New" runs the constructor wrapper, while "Create" calls the static factory on
		// PomeloClientEx; the two are separate entry points.
		L.RegFunction("New", new LuaCSFunction(LuaFramework_PomeloClientExWrap._CreateLuaFramework_PomeloClientEx));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// The setter argument is null, so these four properties are read-only from Lua.
		L.RegVar("Module", new LuaCSFunction(LuaFramework_PomeloClientExWrap.get_Module), null);
		L.RegVar("Id", new LuaCSFunction(LuaFramework_PomeloClientExWrap.get_Id), null);
		L.RegVar("Host", new LuaCSFunction(LuaFramework_PomeloClientExWrap.get_Host), null);
		L.RegVar("Port", new LuaCSFunction(LuaFramework_PomeloClientExWrap.get_Port), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLuaFramework_PomeloClientEx(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Only exactly two arguments are accepted, as in New(url, 5000); any other count
			// raises the Lua error below.
			if (num == 2)
			{
				string serverURL = ToLua.CheckString(L, 1);
				// luaL_checknumber returns a double and the cast truncates toward zero, so 1500.9
				// becomes 1500.
				int connectTimeoutMS = (int)LuaDLL.luaL_checknumber(L, 2);
				PomeloClientEx obj = new PomeloClientEx(serverURL, connectTimeoutMS);
				ToLua.PushObject(L, obj);
				// The return value tells Lua how many results were pushed, here the new object.
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.PomeloClientEx.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Create(IntPtr L)
	{
		int result;
		try
		{
			// Unlike New, a wrong count is rejected by CheckArgsCount, which raises inside the try
			// and so reaches the catch.
			ToLua.CheckArgsCount(L, 2);
			string serverURL = ToLua.CheckString(L, 1);
			int connectTimeoutMS = (int)LuaDLL.luaL_checknumber(L, 2);
			PomeloClientEx o = PomeloClientEx.Create(serverURL, connectTimeoutMS);
			ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CallMethod(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			PomeloClientEx o = (PomeloClientEx)ToLua.CheckObject(L, 1, typeof(PomeloClientEx));
			string method = ToLua.CheckString(L, 2);
			// Everything after the method name becomes the params array: o:CallMethod("x", 1, 2)
			// gives num = 4, so two values are read starting at index 3; with no extras num - 2 is
			// 0.
			object[] args = ToLua.ToParamsObject(L, 3, num - 2);
			object[] array = o.CallMethod(method, args);
			// The returned array goes back as one Lua value, hence a result count of 1.
			ToLua.Push(L, (Array)array);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Connect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			PomeloClientEx pomeloClientEx = (PomeloClientEx)ToLua.CheckObject(L, 1, typeof(PomeloClientEx));
			string host = ToLua.CheckString(L, 2);
			int port = (int)LuaDLL.luaL_checknumber(L, 3);
			int num = pomeloClientEx.Connect(host, port);
			// The int returned by Connect is passed back to Lua unchanged.
			LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Request(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// CheckTypes has already verified each slot, so the branches read values with ToObject
			// and ToString instead of the Check variants.
			if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(PomeloClientEx), typeof(string), typeof(string)))
			{
				PomeloClientEx pomeloClientEx = (PomeloClientEx)ToLua.ToObject(L, 1);
				string route = ToLua.ToString(L, 2);
				string jsonMessage = ToLua.ToString(L, 3);
				pomeloClientEx.Request(route, jsonMessage);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(PomeloClientEx), typeof(string), typeof(string), typeof(JsonObject)))
			{
				PomeloClientEx pomeloClientEx2 = (PomeloClientEx)ToLua.ToObject(L, 1);
				string route2 = ToLua.ToString(L, 2);
				string jsonMessage2 = ToLua.ToString(L, 3);
				JsonObject param = (JsonObject)ToLua.ToObject(L, 4);
				pomeloClientEx2.Request(route2, jsonMessage2, param);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(PomeloClientEx), typeof(string), typeof(string), typeof(string)))
			{
				PomeloClientEx pomeloClientEx3 = (PomeloClientEx)ToLua.ToObject(L, 1);
				string route3 = ToLua.ToString(L, 2);
				string jsonMessage3 = ToLua.ToString(L, 3);
				string jsonParam = ToLua.ToString(L, 4);
				pomeloClientEx3.Request(route3, jsonMessage3, jsonParam);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(PomeloClientEx), typeof(string), typeof(string), typeof(Action<string, string>)))
			{
				PomeloClientEx pomeloClientEx4 = (PomeloClientEx)ToLua.ToObject(L, 1);
				string route4 = ToLua.ToString(L, 2);
				string jsonMessage4 = ToLua.ToString(L, 3);
				LuaTypes luaTypes = LuaDLL.lua_type(L, 4);
				Action<string, string> onComplete;
				// The callback may arrive as a C# delegate already on the stack, or as a plain Lua
				// function that DelegateFactory wraps as an Action<string, string>.
				if (luaTypes != LuaTypes.LUA_TFUNCTION)
				{
					onComplete = (Action<string, string>)ToLua.ToObject(L, 4);
				}
				else
				{
					LuaFunction luaFunction = ToLua.ToLuaFunction(L, 4);
					onComplete = (DelegateFactory.CreateDelegate(typeof(Action<string, string>), luaFunction) as Action<string, string>);
				}
				pomeloClientEx4.Request(route4, jsonMessage4, onComplete);
				result = 0;
			}
			else
			{
				// Reached when no count and type combination above matched.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.PomeloClientEx.Request");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Notify(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(PomeloClientEx), typeof(string)))
			{
				PomeloClientEx pomeloClientEx = (PomeloClientEx)ToLua.ToObject(L, 1);
				string route = ToLua.ToString(L, 2);
				pomeloClientEx.Notify(route);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(PomeloClientEx), typeof(string), typeof(JsonObject)))
			{
				PomeloClientEx pomeloClientEx2 = (PomeloClientEx)ToLua.ToObject(L, 1);
				string route2 = ToLua.ToString(L, 2);
				JsonObject param = (JsonObject)ToLua.ToObject(L, 3);
				pomeloClientEx2.Notify(route2, param);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(PomeloClientEx), typeof(string), typeof(string)))
			{
				PomeloClientEx pomeloClientEx3 = (PomeloClientEx)ToLua.ToObject(L, 1);
				string route3 = ToLua.ToString(L, 2);
				string jsonParam = ToLua.ToString(L, 3);
				pomeloClientEx3.Notify(route3, jsonParam);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.PomeloClientEx.Notify");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int On(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The delegate overload is tested first, so a third argument is treated as a message
			// string only when that check fails.
			if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(PomeloClientEx), typeof(string), typeof(Action<string, string>)))
			{
				PomeloClientEx pomeloClientEx = (PomeloClientEx)ToLua.ToObject(L, 1);
				string eventName = ToLua.ToString(L, 2);
				LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
				Action<string, string> onEvent;
				if (luaTypes != LuaTypes.LUA_TFUNCTION)
				{
					// Same two callback forms as in Request: a delegate object is cast directly
					// and a Lua function is wrapped.
					onEvent = (Action<string, string>)ToLua.ToObject(L, 3);
				}
				else
				{
					LuaFunction luaFunction = ToLua.ToLuaFunction(L, 3);
					onEvent = (DelegateFactory.CreateDelegate(typeof(Action<string, string>), luaFunction) as Action<string, string>);
				}
				pomeloClientEx.On(eventName, onEvent);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(PomeloClientEx), typeof(string), typeof(string)))
			{
				PomeloClientEx pomeloClientEx2 = (PomeloClientEx)ToLua.ToObject(L, 1);
				string eventName2 = ToLua.ToString(L, 2);
				string message = ToLua.ToString(L, 3);
				pomeloClientEx2.On(eventName2, message);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.PomeloClientEx.On");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Disconnect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PomeloClientEx pomeloClientEx = (PomeloClientEx)ToLua.CheckObject(L, 1, typeof(PomeloClientEx));
			pomeloClientEx.Disconnect();
			// Zero results: Disconnect returns nothing to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Module(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Getters read index 1 without a type check; a nil receiver casts to null and the
			// member access then throws, while a wrong type throws InvalidCastException.
			obj = ToLua.ToObject(L, 1);
			PomeloClientEx pomeloClientEx = (PomeloClientEx)obj;
			string module = pomeloClientEx.Module;
			LuaDLL.lua_pushstring(L, module);
			result = 1;
		}
		catch (Exception e)
		{
			// The null case gets a Lua-style indexing message; any other failure keeps the
			// exception's own message.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Module on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Id(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PomeloClientEx pomeloClientEx = (PomeloClientEx)obj;
			int id = pomeloClientEx.Id;
			// Id is an int and goes back as a Lua integer, like Port below.
			LuaDLL.lua_pushinteger(L, id);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Id on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Host(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PomeloClientEx pomeloClientEx = (PomeloClientEx)obj;
			string host = pomeloClientEx.Host;
			LuaDLL.lua_pushstring(L, host);
			result = 1;
		}
		catch (Exception e)
		{
			// Same message rule as the other getters, naming Host.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Host on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Port(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PomeloClientEx pomeloClientEx = (PomeloClientEx)obj;
			int port = pomeloClientEx.Port;
			LuaDLL.lua_pushinteger(L, port);
			result = 1;
		}
		catch (Exception e)
		{
			// Same message rule as the other getters, naming Port.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Port on a nil value" : e.Message);
		}
		return result;
	}
}
