/// <summary>
/// Exposes the static FileUtils file and path helpers to Lua scripts as a library table named
/// FileUtils. Register binds each Lua name to a static callback. When a script calls one, the
/// callback checks the argument count and types on the Lua stack, passes the converted values to
/// the matching FileUtils method, pushes any result back, and returns how many values it pushed.
/// Any C# exception thrown along the way is caught and handed to toluaL_exception, so failures
/// reach the script as Lua errors. Register must run on a LuaState before scripts can use these
/// names, and the callbacks keep no state of their own.
/// </summary>
public class FileUtilsWrap
{
	/// <summary>
	/// Holds no state, since every callback is static. This constructor is not registered with Lua,
	/// so scripts never create instances.
	/// </summary>
	public FileUtilsWrap()
	{
	}

	/// <summary>
	/// Must be called once the LuaState is ready and before any script uses FileUtils. The string
	/// passed to each RegFunction is the name Lua sees, so renaming one changes the script-facing
	/// name even though the C# side still compiles.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the FileUtils table, and every RegFunction call up to EndStaticLibs adds a field
		// to it. New registrations therefore belong between this call and the closing one.
		L.BeginStaticLibs("FileUtils");
		// Each Lua name here matches its C# method name, including the mixed casing of
		// GetDirectoryName, GetFileNameWithoutExtension and GetFileNames, so scripts must use
		// exactly this spelling.
		L.RegFunction("exists", exists);
		L.RegFunction("readAllText", readAllText);
		L.RegFunction("setValue", setValue);
		L.RegFunction("getValue", getValue);
		L.RegFunction("readPath", readPath);
		L.RegFunction("deleteFile", deleteFile);
		L.RegFunction("deleteFolder", deleteFolder);
		L.RegFunction("deleteAllFile", deleteAllFile);
		L.RegFunction("savePath", savePath);
		L.RegFunction("readAllBytes", readAllBytes);
		L.RegFunction("readBytes", readBytes);
		L.RegFunction("writeAllText", writeAllText);
		L.RegFunction("appendAllText", appendAllText);
		L.RegFunction("writeAllBytes", writeAllBytes);
		L.RegFunction("makeSureFileFolderExist", makeSureFileFolderExist);
		L.RegFunction("makeSurePathExist", makeSurePathExist);
		L.RegFunction("createFile", createFile);
		L.RegFunction("getLastIndex", getLastIndex);
		L.RegFunction("searchFolders", searchFolders);
		L.RegFunction("getFolderName", getFolderName);
		L.RegFunction("getFileName", getFileName);
		L.RegFunction("searchFiles", searchFiles);
		L.RegFunction("getAssetBoundlePath", getAssetBoundlePath);
		L.RegFunction("searchAllFiles", searchAllFiles);
		L.RegFunction("getProjectRootPath", getProjectRootPath);
		L.RegFunction("GetDirectoryName", GetDirectoryName);
		L.RegFunction("GetFileNameWithoutExtension", GetFileNameWithoutExtension);
		L.RegFunction("deleteOverLimitFiles", deleteOverLimitFiles);
		L.RegFunction("renameFile", renameFile);
		L.RegFunction("hasDirectory", hasDirectory);
		L.RegFunction("GetFileNames", GetFileNames);
		// Closes the table opened by BeginStaticLibs, so registrations placed after this line
		// would not belong to FileUtils.
		L.EndStaticLibs();
	}

	/// <summary>
	/// Marks the static method as a native callback of the LuaCSFunction delegate type, which
	/// ahead-of-time compiled platforms need for methods handed to the native Lua runtime.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int exists(System.IntPtr L)
	{
		// The try covers every step, including the argument checks. An exception from a check or
		// from the FileUtils call takes the same catch path.
		try
		{
			// Exactly one argument must be on the Lua stack. Calling exists() or exists(a, b) from
			// Lua fails here, before any file access.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Lua stack arguments are numbered from 1, so index 1 is the first value the script
			// passed.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			bool o = FileUtils.exists(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// A LuaCSFunction returns how many values it left on the Lua stack. Returning 1 means
			// the script receives the boolean pushed above.
			return 1;
		}
		catch (System.Exception e)
		{
			// Turns the caught exception into a Lua error and returns its result, so the C#
			// exception does not unwind into native Lua code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int readAllText(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = FileUtils.readAllText(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setValue(System.IntPtr L)
	{
		try
		{
			// setValue takes two strings in order: stack index 1 becomes the first
			// FileUtils.setValue parameter and index 2 the second.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			FileUtils.setValue(arg0, arg1);
			// Returning 0 means nothing was pushed, so the Lua call yields no values.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = FileUtils.getValue(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int readPath(System.IntPtr L)
	{
		try
		{
			// Both arguments are strings and are passed on in script order. The single string
			// result goes back through lua_pushstring.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string o = FileUtils.readPath(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int deleteFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			FileUtils.deleteFile(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int deleteFolder(System.IntPtr L)
	{
		try
		{
			// Like deleteFile and deleteAllFile, this pushes no result, so a script learns of a
			// failure only if FileUtils.deleteFolder throws.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			FileUtils.deleteFolder(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int deleteAllFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			FileUtils.deleteAllFile(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int savePath(System.IntPtr L)
	{
		try
		{
			// Three string arguments are required, in the same order FileUtils.savePath takes
			// them. Because all three are plain strings, a script that swaps them passes every
			// check here.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			FileUtils.savePath(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int readAllBytes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The result is a ByteBuffer rather than a string, so it is pushed with PushObject and
			// the script receives a ByteBuffer object.
			LuaFramework.ByteBuffer o = FileUtils.readAllBytes(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int readBytes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Unlike the other callbacks, this one reads its argument as a byte array through
			// CheckByteBuffer. It then returns the FileUtils.readBytes result to the script as a
			// ByteBuffer object.
			byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 1);
			LuaFramework.ByteBuffer o = FileUtils.readBytes(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int writeAllText(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// The bool from FileUtils goes back to the script unchanged. A write that reports
			// false raises no Lua error, so scripts must check the returned value themselves.
			bool o = FileUtils.writeAllText(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int appendAllText(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// Mirrors writeAllText in argument order and result. Only the FileUtils method
			// differs.
			bool o = FileUtils.appendAllText(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int writeAllBytes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The second argument must be a ByteBuffer object, checked against that type before
			// the cast, so a plain Lua string fails here. A buffer such as the one readAllBytes
			// returns satisfies the check.
			LuaFramework.ByteBuffer arg1 = (LuaFramework.ByteBuffer)LuaInterface.ToLua.CheckObject(L, 2, typeof(LuaFramework.ByteBuffer));
			bool o = FileUtils.writeAllBytes(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int makeSureFileFolderExist(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			bool o = FileUtils.makeSureFileFolderExist(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int makeSurePathExist(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The second argument is read with luaL_checkboolean, so it must be a Lua boolean
			// rather than a string like the first.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			bool o = FileUtils.makeSurePathExist(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int createFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			bool o = FileUtils.createFile(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getLastIndex(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			int o = FileUtils.getLastIndex(arg0, arg1);
			// The int index is pushed as a Lua integer exactly as FileUtils.getLastIndex returned
			// it, with no shift to Lua's 1-based convention.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int searchFolders(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string[] o = FileUtils.searchFolders(arg0);
			// The string array goes back through the array overload of Push, the same path
			// searchFiles and searchAllFiles use.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getFolderName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = FileUtils.getFolderName(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getFileName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = FileUtils.getFileName(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int searchFiles(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// The two strings are passed to FileUtils.searchFiles in script order. Whatever
			// matching the second one controls is decided there, not in this callback.
			string[] o = FileUtils.searchFiles(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getAssetBoundlePath(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = FileUtils.getAssetBoundlePath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int searchAllFiles(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// Same argument order and result handling as searchFiles, but forwarded to
			// FileUtils.searchAllFiles.
			string[] o = FileUtils.searchAllFiles(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getProjectRootPath(System.IntPtr L)
	{
		try
		{
			// Zero arguments are expected, so getProjectRootPath("x") from Lua fails the count
			// check even though the extra value would go unused.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = FileUtils.getProjectRootPath();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetDirectoryName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = FileUtils.GetDirectoryName(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetFileNameWithoutExtension(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = FileUtils.GetFileNameWithoutExtension(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int deleteOverLimitFiles(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// luaL_checknumber returns a double and the cast truncates toward zero. A script
			// passing 10.7 gets a limit of 10, and -0.5 becomes 0.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			FileUtils.deleteOverLimitFiles(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int renameFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// Nothing is pushed back, so a script cannot read success from the call. It sees a
			// problem only as a Lua error if FileUtils.renameFile throws.
			FileUtils.renameFile(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int hasDirectory(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// Returns a plain boolean like exists, but from FileUtils.hasDirectory.
			bool o = FileUtils.hasDirectory(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetFileNames(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.Collections.Generic.List<string> o = FileUtils.GetFileNames(arg0);
			// The List<string> is pushed with PushObject as a C# object, unlike the string[]
			// results of the search callbacks. Lua code therefore works with the list object's own
			// members.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
