/// <summary>
/// Exposes LuaFramework.WebPomeloClientEx to Lua through tolua. Register builds the Lua class table
/// and binds each Lua-visible name to a static callback. Each callback reads its arguments from the
/// Lua stack at L, calls the matching member on the C# object, pushes any result, and returns how
/// many values it left for Lua. Request, Notify and On choose a C# overload from the argument count
/// and runtime types, trying them in a fixed order. Every callback catches .NET exceptions and
/// turns them into Lua errors so they never cross the native boundary.
/// </summary>
public class LuaFramework_WebPomeloClientExWrap
{
	public LuaFramework_WebPomeloClientExWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass must come before the RegFunction and RegVar calls. Everything registered
		// before EndClass is attached to this class table, with object as its base.
		L.BeginClass(typeof(LuaFramework.WebPomeloClientEx), typeof(object), null);
		L.RegFunction("Create", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap.Create));
		L.RegFunction("CallMethod", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap.CallMethod));
		L.RegFunction("Connect", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap.Connect));
		L.RegFunction("Request", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap.Request));
		L.RegFunction("Notify", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap.Notify));
		L.RegFunction("On", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap.On));
		L.RegFunction("Disconnect", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap.Disconnect));
		// Lua can build an instance two ways: "New" maps to the constructor wrapper and "Create"
		// maps to the static factory.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap._CreateLuaFramework_WebPomeloClientEx));
		// tostring(obj) in Lua goes through the shared ToLua helper.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// A null setter makes Module read-only from Lua, and the same holds for Id, Host and Port
		// below.
		L.RegVar("Module", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap.get_Module), null);
		L.RegVar("Id", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap.get_Id), null);
		L.RegVar("Host", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap.get_Host), null);
		L.RegVar("Port", new LuaInterface.LuaCSFunction(LuaFramework_WebPomeloClientExWrap.get_Port), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLuaFramework_WebPomeloClientEx(System.IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the number of arguments Lua passed. Only exactly two, host and
			// port, are accepted; any other count falls to luaL_throw.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 2)
			{
				string host = LuaInterface.ToLua.CheckString(L, 1);
				// luaL_checknumber yields a double, and the cast truncates toward zero, so 8080.9
				// becomes port 8080.
				int port = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				LuaFramework.WebPomeloClientEx obj = new LuaFramework.WebPomeloClientEx(host, port);
				LuaInterface.ToLua.PushObject(L, obj);
				// One value, the new object, was pushed, so the callback reports 1 result.
				result = 1;
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.WebPomeloClientEx.New");
			}
		}
		catch (System.Exception e)
		{
			// The value returned by toluaL_exception is handed back as this callback's result, so
			// Lua sees an error instead of a .NET exception.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Create(System.IntPtr L)
	{
		int result;
		try
		{
			// Unlike the constructor wrapper, the argument count here is checked by CheckArgsCount
			// rather than by an explicit branch.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string host = LuaInterface.ToLua.CheckString(L, 1);
			int port = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.WebPomeloClientEx o = LuaFramework.WebPomeloClientEx.Create(host, port);
			LuaInterface.ToLua.PushObject(L, o);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CallMethod(System.IntPtr L)
	{
		int result;
		try
		{
			// Argument 1 is the client, argument 2 the method name, and every later argument is
			// forwarded as a parameter.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			LuaFramework.WebPomeloClientEx webPomeloClientEx = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.WebPomeloClientEx));
			string func = LuaInterface.ToLua.CheckString(L, 2);
			// Collects num - 2 values starting at stack index 3. For client:CallMethod("f", 1,
			// "a"), num is 4, so two values are collected; with no extra arguments the count is 0.
			object[] array = LuaInterface.ToLua.ToParamsObject(L, 3, num - 2);
			object[] array2 = webPomeloClientEx.CallMethod(func, array);
			// The whole returned array is pushed as one Lua value, which is why the result is 1.
			LuaInterface.ToLua.Push(L, (System.Array)array2);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Connect(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.WebPomeloClientEx webPomeloClientEx = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.WebPomeloClientEx));
			string host = LuaInterface.ToLua.CheckString(L, 2);
			int port = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int i = webPomeloClientEx.Connect(host, port);
			// The int returned by Connect reaches Lua as an integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Request(System.IntPtr L)
	{
		int result;
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// The three-argument form takes the client, route and message only. Each Request
			// branch pushes nothing, so the Lua call returns no values.
			if (num == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.WebPomeloClientEx), typeof(string), typeof(string)))
			{
				LuaFramework.WebPomeloClientEx webPomeloClientEx = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.ToObject(L, 1);
				string route = LuaInterface.ToLua.ToString(L, 2);
				string msg = LuaInterface.ToLua.ToString(L, 3);
				webPomeloClientEx.Request(route, msg);
				result = 0;
			}
			else if (num == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.WebPomeloClientEx), typeof(string), typeof(string), typeof(SimpleJson.JsonObject)))
			{
				// The three four-argument forms are tried in the order JsonObject, string,
				// delegate. A fourth argument that passes more than one type check goes to the
				// first branch that accepts it.
				LuaFramework.WebPomeloClientEx webPomeloClientEx2 = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.ToObject(L, 1);
				string route2 = LuaInterface.ToLua.ToString(L, 2);
				string msg2 = LuaInterface.ToLua.ToString(L, 3);
				SimpleJson.JsonObject obj = (SimpleJson.JsonObject)LuaInterface.ToLua.ToObject(L, 4);
				webPomeloClientEx2.Request(route2, msg2, obj);
				result = 0;
			}
			else if (num == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.WebPomeloClientEx), typeof(string), typeof(string), typeof(string)))
			{
				// Here the fourth argument is a string, which is passed as errorMsg.
				LuaFramework.WebPomeloClientEx webPomeloClientEx3 = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.ToObject(L, 1);
				string route3 = LuaInterface.ToLua.ToString(L, 2);
				string msg3 = LuaInterface.ToLua.ToString(L, 3);
				string errorMsg = LuaInterface.ToLua.ToString(L, 4);
				webPomeloClientEx3.Request(route3, msg3, errorMsg);
				result = 0;
			}
			else if (num == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.WebPomeloClientEx), typeof(string), typeof(string), typeof(System.Action<string, string>)))
			{
				LuaFramework.WebPomeloClientEx webPomeloClientEx4 = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.ToObject(L, 1);
				string route4 = LuaInterface.ToLua.ToString(L, 2);
				string msg4 = LuaInterface.ToLua.ToString(L, 3);
				System.Action<string, string> act = null;
				// A raw Lua function is wrapped into an Action<string, string> through
				// DelegateFactory. Any other value is assumed to already hold such a delegate and
				// is cast directly.
				LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 4);
				if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					act = (System.Action<string, string>)LuaInterface.ToLua.ToObject(L, 4);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
					// The as cast yields null rather than throwing if the created delegate is not
					// an Action<string, string>.
					act = (DelegateFactory.CreateDelegate(typeof(System.Action<string, string>), func) as System.Action<string, string>);
				}
				webPomeloClientEx4.Request(route4, msg4, act);
				result = 0;
			}
			else
			{
				// Reached when no overload matched on count and types. The Lua error names the
				// method.
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.WebPomeloClientEx.Request");
			}
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Notify(System.IntPtr L)
	{
		int result;
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// Two arguments means route only. With three arguments, the JsonObject overload is
			// checked before the string overload.
			if (num == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.WebPomeloClientEx), typeof(string)))
			{
				LuaFramework.WebPomeloClientEx webPomeloClientEx = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.ToObject(L, 1);
				string route = LuaInterface.ToLua.ToString(L, 2);
				webPomeloClientEx.Notify(route);
				result = 0;
			}
			else if (num == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.WebPomeloClientEx), typeof(string), typeof(SimpleJson.JsonObject)))
			{
				LuaFramework.WebPomeloClientEx webPomeloClientEx2 = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.ToObject(L, 1);
				string route2 = LuaInterface.ToLua.ToString(L, 2);
				SimpleJson.JsonObject obj = (SimpleJson.JsonObject)LuaInterface.ToLua.ToObject(L, 3);
				webPomeloClientEx2.Notify(route2, obj);
				result = 0;
			}
			else if (num == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.WebPomeloClientEx), typeof(string), typeof(string)))
			{
				LuaFramework.WebPomeloClientEx webPomeloClientEx3 = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.ToObject(L, 1);
				string route3 = LuaInterface.ToLua.ToString(L, 2);
				string msg = LuaInterface.ToLua.ToString(L, 3);
				webPomeloClientEx3.Notify(route3, msg);
				result = 0;
			}
			else
			{
				// Any other count or type mix raises a Lua error.
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.WebPomeloClientEx.Notify");
			}
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int On(System.IntPtr L)
	{
		int result;
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// The delegate form is checked before the string form, so a third argument accepted as
			// Action<string, string> never reaches the string overload.
			if (num == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.WebPomeloClientEx), typeof(string), typeof(System.Action<string, string>)))
			{
				LuaFramework.WebPomeloClientEx webPomeloClientEx = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.ToObject(L, 1);
				string eventType = LuaInterface.ToLua.ToString(L, 2);
				System.Action<string, string> act = null;
				// The same function-or-delegate conversion as in Request is used here.
				LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 3);
				if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					act = (System.Action<string, string>)LuaInterface.ToLua.ToObject(L, 3);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					act = (DelegateFactory.CreateDelegate(typeof(System.Action<string, string>), func) as System.Action<string, string>);
				}
				webPomeloClientEx.On(eventType, act);
				result = 0;
			}
			else if (num == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.WebPomeloClientEx), typeof(string), typeof(string)))
			{
				LuaFramework.WebPomeloClientEx webPomeloClientEx2 = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.ToObject(L, 1);
				string eventType2 = LuaInterface.ToLua.ToString(L, 2);
				string message = LuaInterface.ToLua.ToString(L, 3);
				// Passes a plain string message instead of a handler.
				webPomeloClientEx2.On(eventType2, message);
				result = 0;
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.WebPomeloClientEx.On");
			}
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Disconnect(System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument is allowed: the client itself.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.WebPomeloClientEx webPomeloClientEx = (LuaFramework.WebPomeloClientEx)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.WebPomeloClientEx));
			webPomeloClientEx.Disconnect();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Module(System.IntPtr L)
	{
		// obj is declared outside the try so the catch can tell whether the receiver was nil.
		object obj = null;
		try
		{
			// If argument 1 converts to null, reading Module throws, and the catch reports
			// "attempt to index Module on a nil value" instead of the raw exception text. A value
			// of another type fails at the cast and keeps the exception's own message.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.WebPomeloClientEx webPomeloClientEx = (LuaFramework.WebPomeloClientEx)obj;
			string module = webPomeloClientEx.Module;
			LuaInterface.LuaDLL.lua_pushstring(L, module);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Module on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Id(System.IntPtr L)
	{
		// Same nil-aware error reporting as get_Module, pushing the Id as a Lua integer.
		object obj = null;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.WebPomeloClientEx webPomeloClientEx = (LuaFramework.WebPomeloClientEx)obj;
			int id = webPomeloClientEx.Id;
			LuaInterface.LuaDLL.lua_pushinteger(L, id);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Id on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Host(System.IntPtr L)
	{
		// Same pattern as get_Module, pushing the Host string.
		object obj = null;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.WebPomeloClientEx webPomeloClientEx = (LuaFramework.WebPomeloClientEx)obj;
			string host = webPomeloClientEx.Host;
			LuaInterface.LuaDLL.lua_pushstring(L, host);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Host on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Port(System.IntPtr L)
	{
		// Same pattern as get_Module, pushing the Port as a Lua integer.
		object obj = null;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.WebPomeloClientEx webPomeloClientEx = (LuaFramework.WebPomeloClientEx)obj;
			int port = webPomeloClientEx.Port;
			LuaInterface.LuaDLL.lua_pushinteger(L, port);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index Port on a nil value");
		}
	}
}
