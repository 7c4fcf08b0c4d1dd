/*
 * Exposes PomeloManager to Lua through four registered functions, each a thin entry that hands
 * Create or Get a lambda picking the manager overload to call. Create requires exactly a manager
 * and a module string and pushes whatever the lambda returns. Get uses the second argument's Lua
 * type to choose between the module-string overload and the integer-id overload, and raises a Lua
 * error naming the method when neither fits. Each C# exception becomes a Lua error, and the int
 * each entry returns is the number of Lua results.
 */
using System;
using LuaFramework;
using LuaInterface;

/// <summary>
/// Exposes the PomeloManager client registry to Lua, so scripts make and find the clients that the
/// manager numbers and disposes. Every entry converts C# exceptions into Lua errors.
/// </summary>
public class LuaFramework_PomeloManagerWrap
{
	public static void Register(LuaState L)
	{
		// Passing Manager as the base type makes the Lua class table inherit from Manager's
		// registration.
		L.BeginClass(typeof(PomeloManager), typeof(Manager));
		L.RegFunction("CreatePomeloClient", new LuaCSFunction(LuaFramework_PomeloManagerWrap.CreatePomeloClient));
		L.RegFunction("GetPomeloClient", new LuaCSFunction(LuaFramework_PomeloManagerWrap.GetPomeloClient));
		L.RegFunction("CreateWebPomeloClient", new LuaCSFunction(LuaFramework_PomeloManagerWrap.CreateWebPomeloClient));
		L.RegFunction("GetWebPomeloClient", new LuaCSFunction(LuaFramework_PomeloManagerWrap.GetWebPomeloClient));
		// Makes tostring() in Lua go through ToLua's object string conversion.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Closes the class opened by BeginClass; functions registered after this would not belong
		// to PomeloManager.
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreatePomeloClient(IntPtr L)
	{
		return Create(L, (pomeloManager, module) => pomeloManager.CreatePomeloClient(module));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPomeloClient(IntPtr L)
	{
		// The method name string is used only to build the invalid-arguments message.
		return Get(L, "GetPomeloClient", (pomeloManager, module) => pomeloManager.GetPomeloClient(module), (pomeloManager, id) => pomeloManager.GetPomeloClient(id));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateWebPomeloClient(IntPtr L)
	{
		return Create(L, (pomeloManager, module) => pomeloManager.CreateWebPomeloClient(module));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetWebPomeloClient(IntPtr L)
	{
		return Get(L, "GetWebPomeloClient", (pomeloManager, module) => pomeloManager.GetWebPomeloClient(module), (pomeloManager, id) => pomeloManager.GetWebPomeloClient(id));
	}

	/// <summary>The manager and a module name; pushes the client that create makes.</summary>
	private static int Create(IntPtr L, Func<PomeloManager, string, object> create)
	{
		int result;
		try
		{
			// Any argument count other than two fails here, before any conversion, and lands in
			// the catch below.
			ToLua.CheckArgsCount(L, 2);
			PomeloManager pomeloManager = (PomeloManager)ToLua.CheckObject(L, 1, typeof(PomeloManager));
			string module = ToLua.CheckString(L, 2);
			ToLua.PushObject(L, create(pomeloManager, module));
			result = 1;
		}
		catch (Exception e)
		{
			// Raises the C# exception as a Lua error; the returned count is passed straight back
			// to Lua.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>The manager and a module name or an id; pushes the client found by that overload.</summary>
	private static int Get(IntPtr L, string method, Func<PomeloManager, string, object> byModule, Func<PomeloManager, int, object> byId)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The string test runs first, so arguments accepted by both checks always go to the
			// module overload.
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(PomeloManager), typeof(string)))
			{
				PomeloManager pomeloManager = (PomeloManager)ToLua.ToObject(L, 1);
				string module = ToLua.ToString(L, 2);
				ToLua.PushObject(L, byModule(pomeloManager, module));
				result = 1;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(PomeloManager), typeof(int)))
			{
				PomeloManager pomeloManager2 = (PomeloManager)ToLua.ToObject(L, 1);
				// lua_tonumber gives a double and the cast truncates toward zero, so an id of 3.7
				// from Lua looks up client 3.
				int id = (int)LuaDLL.lua_tonumber(L, 2);
				ToLua.PushObject(L, byId(pomeloManager2, id));
				result = 1;
			}
			else
			{
				// Raising the Lua error does not return normally to the script; its result is only
				// passed through.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.PomeloManager." + method);
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
