/// <summary>
/// Exposes VersionConfig to Lua through the tolua binding. Register must run on a LuaState before
/// scripts can use these names, because BeginClass and EndClass bracket every entry. Each private
/// callback reads its arguments off the Lua stack, calls VersionConfig, pushes the results and
/// returns how many values it pushed. A C# exception is turned into a Lua error through
/// toluaL_exception instead of passing back into native Lua code.
/// </summary>
public class VersionConfigWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(VersionConfig), typeof(object), null);
		L.RegFunction("CheckURLPrefix", new LuaInterface.LuaCSFunction(VersionConfigWrap.CheckURLPrefix));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(VersionConfigWrap._CreateVersionConfig));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// PackageVersion is the only entry here with a setter; PatchVersion and
		// COMPRESSED_FILE_EXTENSION pass null, so scripts can read them but not assign them.
		L.RegVar("PackageVersion", new LuaInterface.LuaCSFunction(VersionConfigWrap.get_PackageVersion), new LuaInterface.LuaCSFunction(VersionConfigWrap.set_PackageVersion));
		L.RegVar("PatchVersion", new LuaInterface.LuaCSFunction(VersionConfigWrap.get_PatchVersion), null);
		L.RegVar("COMPRESSED_FILE_EXTENSION", new LuaInterface.LuaCSFunction(VersionConfigWrap.get_COMPRESSED_FILE_EXTENSION), null);
		// Constants are stored as plain Lua numbers at registration time, so reading them never
		// calls back into C#.
		L.RegConstant("DEFALUT_CONNECT_TIMEOUT", 1d);
		L.RegConstant("DEFALUT_REQUEST_TIMEOUT", 15d);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateVersionConfig(System.IntPtr L)
	{
		try
		{
			int message = LuaInterface.LuaDLL.lua_gettop(L);
			// Only a call with no arguments builds an object; New with any argument falls through
			// to luaL_throw.
			if (message == 0)
			{
				VersionConfig obj = new VersionConfig();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: VersionConfig.New");
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckURLPrefix(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string text = LuaInterface.ToLua.CheckString(L, 1);
			string text2 = LuaInterface.ToLua.CheckString(L, 2);
			// The third argument arrives as a Lua number and the cast truncates toward zero, so
			// 2.9 becomes 2.
			int message = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			string text3 = VersionConfig.CheckURLPrefix(text, text2, message);
			LuaInterface.LuaDLL.lua_pushstring(L, text3);
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PackageVersion(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushinteger(L, VersionConfig.PackageVersion);
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PatchVersion(System.IntPtr L)
	{
		try
		{
			// Pushes a fixed literal rather than a value read from VersionConfig.
			LuaInterface.LuaDLL.lua_pushstring(L, "4000");
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_COMPRESSED_FILE_EXTENSION(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, ".zip");
			return 1;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_PackageVersion(System.IntPtr L)
	{
		try
		{
			// The assigned value is read from index 2, and the cast truncates, so 7.8 stores 7;
			// nothing is pushed back, hence the return of 0.
			int packageVersion = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			VersionConfig.PackageVersion = packageVersion;
			return 0;
		}
		catch (System.Exception val)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, val, null);
		}
	}
}
