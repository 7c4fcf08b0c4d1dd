/*
 * Exposes the upload class to Lua as a class with a constructor that takes no arguments, a static
 * Upload call, a tostring handler and a helper that builds the upload-finished delegate from a Lua
 * function. Each callback reads its arguments from the Lua stack by position, calls into C#,
 * pushes any results and returns how many it pushed. A .NET exception in a callback is caught and
 * handed to toluaL_exception, so it surfaces as a Lua error. Register must run on the LuaState
 * before scripts use these names.
 */
using System;
using LuaInterface;

public class WebUploadToFileServerWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction between BeginClass and EndClass attaches to this class's Lua table.
		L.BeginClass(typeof(WebUploadToFileServer), typeof(object), (string)null);
		L.RegFunction("Upload", Upload);
		L.RegFunction("New", _CreateWebUploadToFileServer);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegFunction("UploadFinishDelegate", WebUploadToFileServer_UploadFinishDelegate);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateWebUploadToFileServer(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// New accepts exactly zero arguments: New(1) gives gettop 1 and raises the constructor
			// error. Returning 1 tells Lua that one value, the new object, was pushed.
			if (num == 0)
			{
				WebUploadToFileServer o2 = new WebUploadToFileServer();
				ToLua.PushObject(L, (object)o2);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: WebUploadToFileServer.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (string)null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Upload(IntPtr L)
	{
		try
		{
			// Upload needs exactly four arguments: a path string, a byte buffer, a numeric app id
			// and a callback in slot 4.
			ToLua.CheckArgsCount(L, 4);
			string filePath = ToLua.CheckString(L, 1);
			byte[] fileBytes = ToLua.CheckByteBuffer(L, 2);
			// The cast truncates toward zero, so a Lua number 3.9 becomes app id 3.
			int appId = (int)LuaDLL.luaL_checknumber(L, 3);
			WebUploadToFileServer.UploadFinishDelegate uploadFinishCallback = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 4);
			// A value in slot 4 that is not a Lua function must already be an
			// UploadFinishDelegate, for example one made by the helper below, or CheckObject
			// raises.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				uploadFinishCallback = (WebUploadToFileServer.UploadFinishDelegate)ToLua.CheckObject(L, 4, typeof(WebUploadToFileServer.UploadFinishDelegate));
			}
			else
			{
				// A plain Lua function is wrapped by DelegateFactory into the delegate type, so
				// the C# Upload always receives a delegate it can call.
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				uploadFinishCallback = (DelegateFactory.CreateDelegate(typeof(WebUploadToFileServer.UploadFinishDelegate), func) as WebUploadToFileServer.UploadFinishDelegate);
			}
			WebUploadToFileServer.Upload(filePath, fileBytes, appId, uploadFinishCallback);
			// Returns 0 because nothing is pushed, so the Lua caller gets no return value.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (string)null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WebUploadToFileServer_UploadFinishDelegate(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Slot 1 is checked as a function before the count is examined, so a wrong first
			// argument fails in both branches.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			// With one argument the delegate wraps only the function. With two, slot 2 must be a
			// table, and it is also passed to CreateDelegate as the function's target.
			if (num == 1)
			{
				Delegate d2 = DelegateFactory.CreateDelegate(typeof(WebUploadToFileServer.UploadFinishDelegate), func);
				ToLua.Push(L, d2);
			}
			else
			{
				LuaTable funcTarget = ToLua.CheckLuaTable(L, 2);
				Delegate d3 = DelegateFactory.CreateDelegate(typeof(WebUploadToFileServer.UploadFinishDelegate), func, funcTarget);
				ToLua.Push(L, d3);
			}
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (string)null);
		}
	}
}
