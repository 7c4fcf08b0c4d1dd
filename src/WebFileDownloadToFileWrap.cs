/// <summary>
/// Lets Lua scripts create and drive WebFileDownloadToFile objects through tolua callbacks
/// registered on a LuaState. Instance methods fetch the receiver from stack index 1 with
/// CheckObject. Property accessors use ToObject and remember the result, so a nil receiver yields
/// an "attempt to index ... on a nil value" error. Init and DownloadFile take their two callbacks
/// either as plain Lua functions, wrapped on the spot by DelegateFactory, or as delegate objects
/// already built by the OnFinishCallback and OnProgressCallback entries. Every callback reports
/// failures to Lua through toluaL_exception and returns the count of values it pushed.
/// </summary>
public class WebFileDownloadToFileWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(WebFileDownloadToFile), typeof(object), null);
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.Init));
		L.RegFunction("CheckTimeout", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.CheckTimeout));
		L.RegFunction("DownloadFile", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.DownloadFile));
		L.RegFunction("Begin", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.Begin));
		L.RegFunction("AbortDownloading", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.AbortDownloading));
		L.RegFunction("CheckFile", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.CheckFile));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap._CreateWebFileDownloadToFile));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// IsDone is the only property with a setter; Progress, Speed and ErrorCode pass null and
		// are read-only from Lua.
		L.RegVar("IsDone", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.get_IsDone), new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.set_IsDone));
		L.RegVar("Progress", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.get_Progress), null);
		L.RegVar("Speed", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.get_Speed), null);
		L.RegVar("ErrorCode", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.get_ErrorCode), null);
		// These two entries act as delegate constructors: Lua calls them with a function, and
		// optionally a self table, and gets back a C# delegate that it can store and later pass to
		// Init or DownloadFile.
		L.RegFunction("OnFinishCallback", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.WebFileDownloadToFile_OnFinishCallback));
		L.RegFunction("OnProgressCallback", new LuaInterface.LuaCSFunction(WebFileDownloadToFileWrap.WebFileDownloadToFile_OnProgressCallback));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateWebFileDownloadToFile(System.IntPtr L)
	{
		try
		{
			int message = LuaInterface.LuaDLL.lua_gettop(L);
			// As with other tolua constructors, only a call with zero arguments creates an
			// instance; any argument leads to luaL_throw.
			if (message == 0)
			{
				WebFileDownloadToFile webFileDownloadToFile = new WebFileDownloadToFile();
				LuaInterface.ToLua.PushObject(L, webFileDownloadToFile);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: WebFileDownloadToFile.New");
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Init(System.IntPtr L)
	{
		try
		{
			// The count includes the receiver, so 8 means the object plus seven parameters: root
			// URL, short URL, save path, task-info array, finish callback, progress callback and
			// timeout.
			LuaInterface.ToLua.CheckArgsCount(L, 8);
			WebFileDownloadToFile webFileDownloadToFile = (WebFileDownloadToFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(WebFileDownloadToFile));
			string serverURLRoot = LuaInterface.ToLua.CheckString(L, 2);
			string fileShortURL = LuaInterface.ToLua.CheckString(L, 3);
			string fileSavePath = LuaInterface.ToLua.CheckString(L, 4);
			// Argument 5 is read as a WebFileDownloadTaskInfo array and is passed on unchanged to
			// Init.
			WebFileDownloadToFile.WebFileDownloadTaskInfo[] webFileDownloadTaskInfos = LuaInterface.ToLua.CheckObjectArray<WebFileDownloadToFile.WebFileDownloadTaskInfo>(L, 5);
			WebFileDownloadToFile.OnFinishCallback onFinishCallback = null;
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 6);
			// Anything other than a Lua function must already be an OnFinishCallback object, such
			// as the one the OnFinishCallback entry returns; it then goes through CheckObject with
			// that delegate type.
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				onFinishCallback = (WebFileDownloadToFile.OnFinishCallback)LuaInterface.ToLua.CheckObject(L, 6, typeof(WebFileDownloadToFile.OnFinishCallback));
			}
			else
			{
				// A bare Lua function gets a new delegate wrapper here, so calling Init twice with
				// the same function produces two separate wrappers.
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 6);
				onFinishCallback = DelegateFactory.CreateDelegate(typeof(WebFileDownloadToFile.OnFinishCallback), func) as WebFileDownloadToFile.OnFinishCallback;
			}
			WebFileDownloadToFile.OnProgressCallback onProgressCallback = null;
			LuaInterface.LuaTypes luaTypes2 = LuaInterface.LuaDLL.lua_type(L, 7);
			// The progress callback at index 7 follows the same two-way rule as the finish
			// callback at index 6.
			if (luaTypes2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				onProgressCallback = (WebFileDownloadToFile.OnProgressCallback)LuaInterface.ToLua.CheckObject(L, 7, typeof(WebFileDownloadToFile.OnProgressCallback));
			}
			else
			{
				LuaInterface.LuaFunction func2 = LuaInterface.ToLua.ToLuaFunction(L, 7);
				onProgressCallback = DelegateFactory.CreateDelegate(typeof(WebFileDownloadToFile.OnProgressCallback), func2) as WebFileDownloadToFile.OnProgressCallback;
			}
			// The timeout arrives as a Lua number and is narrowed to float, and it reaches Init
			// with no range check in this wrapper.
			float timeout = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 8);
			// The boolean result of Init is pushed as the single return value, so Lua receives
			// true or false directly.
			bool message = webFileDownloadToFile.Init(serverURLRoot, fileShortURL, fileSavePath, webFileDownloadTaskInfos, onFinishCallback, onProgressCallback, timeout);
			LuaInterface.LuaDLL.lua_pushboolean(L, message);
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckTimeout(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			WebFileDownloadToFile webFileDownloadToFile = (WebFileDownloadToFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(WebFileDownloadToFile));
			// CheckTimeout returns nothing, so the wrapper pushes no result and returns 0.
			webFileDownloadToFile.CheckTimeout();
			return 0;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DownloadFile(System.IntPtr L)
	{
		try
		{
			// Same layout as Init without the trailing timeout: seven slots including the
			// receiver, so passing a timeout here fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			WebFileDownloadToFile webFileDownloadToFile = (WebFileDownloadToFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(WebFileDownloadToFile));
			string serverURLRoot = LuaInterface.ToLua.CheckString(L, 2);
			string fileShortURL = LuaInterface.ToLua.CheckString(L, 3);
			string fileSavePath = LuaInterface.ToLua.CheckString(L, 4);
			WebFileDownloadToFile.WebFileDownloadTaskInfo[] webFileDownloadTaskInfos = LuaInterface.ToLua.CheckObjectArray<WebFileDownloadToFile.WebFileDownloadTaskInfo>(L, 5);
			WebFileDownloadToFile.OnFinishCallback onFinishCallback = null;
			// Callback resolution is the same as in Init: a Lua function gets wrapped by
			// DelegateFactory, and anything else must already be an OnFinishCallback object.
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 6);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				onFinishCallback = (WebFileDownloadToFile.OnFinishCallback)LuaInterface.ToLua.CheckObject(L, 6, typeof(WebFileDownloadToFile.OnFinishCallback));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 6);
				onFinishCallback = DelegateFactory.CreateDelegate(typeof(WebFileDownloadToFile.OnFinishCallback), func) as WebFileDownloadToFile.OnFinishCallback;
			}
			WebFileDownloadToFile.OnProgressCallback onProgressCallback = null;
			LuaInterface.LuaTypes luaTypes2 = LuaInterface.LuaDLL.lua_type(L, 7);
			if (luaTypes2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				onProgressCallback = (WebFileDownloadToFile.OnProgressCallback)LuaInterface.ToLua.CheckObject(L, 7, typeof(WebFileDownloadToFile.OnProgressCallback));
			}
			else
			{
				LuaInterface.LuaFunction func2 = LuaInterface.ToLua.ToLuaFunction(L, 7);
				onProgressCallback = DelegateFactory.CreateDelegate(typeof(WebFileDownloadToFile.OnProgressCallback), func2) as WebFileDownloadToFile.OnProgressCallback;
			}
			// Unlike Init, no timeout is passed; the call's boolean becomes the one value returned
			// to Lua.
			bool message = webFileDownloadToFile.DownloadFile(serverURLRoot, fileShortURL, fileSavePath, webFileDownloadTaskInfos, onFinishCallback, onProgressCallback);
			LuaInterface.LuaDLL.lua_pushboolean(L, message);
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Begin(System.IntPtr L)
	{
		try
		{
			// Begin, CheckTimeout, AbortDownloading and CheckFile take only the receiver, so any
			// extra argument fails CheckArgsCount.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			WebFileDownloadToFile webFileDownloadToFile = (WebFileDownloadToFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(WebFileDownloadToFile));
			bool message = webFileDownloadToFile.Begin();
			LuaInterface.LuaDLL.lua_pushboolean(L, message);
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int AbortDownloading(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			WebFileDownloadToFile webFileDownloadToFile = (WebFileDownloadToFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(WebFileDownloadToFile));
			webFileDownloadToFile.AbortDownloading();
			return 0;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			WebFileDownloadToFile webFileDownloadToFile = (WebFileDownloadToFile)LuaInterface.ToLua.CheckObject(L, 1, typeof(WebFileDownloadToFile));
			bool message = webFileDownloadToFile.CheckFile();
			LuaInterface.LuaDLL.lua_pushboolean(L, message);
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsDone(System.IntPtr L)
	{
		// obj is declared outside the try so the catch block can tell whether the receiver itself
		// was nil.
		object obj = null;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			WebFileDownloadToFile webFileDownloadToFile = (WebFileDownloadToFile)obj;
			bool message = webFileDownloadToFile.IsDone;
			LuaInterface.LuaDLL.lua_pushboolean(L, message);
			return 1;
		}
		catch (System.Exception val)
		{
			// A nil receiver casts to null and reading IsDone then throws; the catch swaps in the
			// Lua-style index message, while a non-null receiver keeps the original exception
			// text.
			return LuaInterface.LuaDLL.toluaL_exception(L, val, obj == null ? "attempt to index IsDone on a nil value" : val.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Progress(System.IntPtr L)
	{
		object obj = null;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			WebFileDownloadToFile webFileDownloadToFile = (WebFileDownloadToFile)obj;
			float message = webFileDownloadToFile.Progress;
			// The float progress value is widened to a Lua number when pushed.
			LuaInterface.LuaDLL.lua_pushnumber(L, message);
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, obj == null ? "attempt to index Progress on a nil value" : val.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Speed(System.IntPtr L)
	{
		object obj = null;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			WebFileDownloadToFile webFileDownloadToFile = (WebFileDownloadToFile)obj;
			float message = webFileDownloadToFile.Speed;
			LuaInterface.LuaDLL.lua_pushnumber(L, message);
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, obj == null ? "attempt to index Speed on a nil value" : val.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ErrorCode(System.IntPtr L)
	{
		object obj = null;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			WebFileDownloadToFile webFileDownloadToFile = (WebFileDownloadToFile)obj;
			WebFileDownloadToFile.ERROR_CODE message = webFileDownloadToFile.ErrorCode;
			// The enum is pushed through the System.Enum overload of Push, the same one the
			// ERROR_CODE wrapper uses for its constants, so both hand Lua the same kind of value.
			LuaInterface.ToLua.Push(L, (System.Enum)message);
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, obj == null ? "attempt to index ErrorCode on a nil value" : val.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_IsDone(System.IntPtr L)
	{
		object obj = null;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			WebFileDownloadToFile webFileDownloadToFile = (WebFileDownloadToFile)obj;
			// The new value sits at index 2 after the receiver; the setter pushes nothing, hence
			// the return of 0.
			bool done = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			webFileDownloadToFile.IsDone = done;
			return 0;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, obj == null ? "attempt to index IsDone on a nil value" : val.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WebFileDownloadToFile_OnFinishCallback(System.IntPtr L)
	{
		try
		{
			// The argument count selects the form: one argument means a bare function, and more
			// means a function plus a self table at index 2, which DelegateFactory binds into the
			// delegate as well.
			int message = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			if (message == 1)
			{
				System.Delegate message2 = DelegateFactory.CreateDelegate(typeof(WebFileDownloadToFile.OnFinishCallback), func);
				LuaInterface.ToLua.Push(L, message2);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate message3 = DelegateFactory.CreateDelegate(typeof(WebFileDownloadToFile.OnFinishCallback), func, self);
				LuaInterface.ToLua.Push(L, message3);
			}
			// Both branches push exactly one delegate, so the result count is always 1.
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int WebFileDownloadToFile_OnProgressCallback(System.IntPtr L)
	{
		try
		{
			// Builds delegates the same way as the OnFinishCallback entry, using
			// OnProgressCallback as the delegate type.
			int message = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			if (message == 1)
			{
				System.Delegate message2 = DelegateFactory.CreateDelegate(typeof(WebFileDownloadToFile.OnProgressCallback), func);
				LuaInterface.ToLua.Push(L, message2);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate message3 = DelegateFactory.CreateDelegate(typeof(WebFileDownloadToFile.OnProgressCallback), func, self);
				LuaInterface.ToLua.Push(L, message3);
			}
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}
}
