/// <summary>
/// Publishes the ERROR_CODE enum to Lua. Register opens an enum table, adds one read-only field per
/// value, each backed by a getter that pushes that constant, and adds IntToEnum for turning a
/// number back into the enum. These are the same values get_ErrorCode in WebFileDownloadToFileWrap
/// pushes, so scripts can compare a download's ErrorCode against these fields.
/// </summary>
public class WebFileDownloadToFile_ERROR_CODEWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(WebFileDownloadToFile.ERROR_CODE));
		L.RegVar("OK", new LuaInterface.LuaCSFunction(WebFileDownloadToFile_ERROR_CODEWrap.get_OK), null);
		L.RegVar("FAIL", new LuaInterface.LuaCSFunction(WebFileDownloadToFile_ERROR_CODEWrap.get_FAIL), null);
		L.RegVar("ABORT", new LuaInterface.LuaCSFunction(WebFileDownloadToFile_ERROR_CODEWrap.get_ABORT), null);
		L.RegVar("FAIL_CHECKCODE", new LuaInterface.LuaCSFunction(WebFileDownloadToFile_ERROR_CODEWrap.get_FAIL_CHECKCODE), null);
		L.RegVar("FAIL_CREATE_FILE", new LuaInterface.LuaCSFunction(WebFileDownloadToFile_ERROR_CODEWrap.get_FAIL_CREATE_FILE), null);
		L.RegVar("FAIL_SET_LENGTH", new LuaInterface.LuaCSFunction(WebFileDownloadToFile_ERROR_CODEWrap.get_FAIL_SET_LENGTH), null);
		// IntToEnum lets Lua turn a stored number back into an ERROR_CODE value.
		L.RegFunction("IntToEnum", new LuaInterface.LuaCSFunction(WebFileDownloadToFile_ERROR_CODEWrap.IntToEnum));
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OK(System.IntPtr L)
	{
		// The getters have no try block, because each one only pushes a fixed constant.
		LuaInterface.ToLua.Push(L, (System.Enum)WebFileDownloadToFile.ERROR_CODE.OK);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_FAIL(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)WebFileDownloadToFile.ERROR_CODE.FAIL);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ABORT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)WebFileDownloadToFile.ERROR_CODE.ABORT);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_FAIL_CHECKCODE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)WebFileDownloadToFile.ERROR_CODE.FAIL_CHECKCODE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_FAIL_CREATE_FILE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)WebFileDownloadToFile.ERROR_CODE.FAIL_CREATE_FILE);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_FAIL_SET_LENGTH(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)WebFileDownloadToFile.ERROR_CODE.FAIL_SET_LENGTH);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber raises no error on a non-number and returns 0 instead, and the cast
		// truncates, so 2.7 becomes 2.
		int argIndex = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The cast does not check that the integer names a defined member, so an unlisted number
		// is pushed with its raw value.
		WebFileDownloadToFile.ERROR_CODE arg = (WebFileDownloadToFile.ERROR_CODE)argIndex;
		LuaInterface.ToLua.Push(L, (System.Enum)arg);
		return 1;
	}
}
