/*
 * Exposes the nested WebFileDownloadToFile.WebFileDownloadTaskInfo type to Lua scripts through
 * ToLua. Register declares the class, its New constructor, a __tostring handler and four fields,
 * each bound to a getter and setter callback. Each callback reads its target object from Lua stack
 * slot 1, works on it, and returns how many values it pushed back. Exceptions are caught and
 * passed to toluaL_exception, which turns them into Lua errors instead of letting them unwind
 * through native code.
 */
using System;
using LuaInterface;

public class WebFileDownloadToFile_WebFileDownloadTaskInfoWrap {
	public static void Register(LuaState L) {
		// BeginClass and EndClass must bracket the registrations so that the functions and fields
		// attach to this class table; System.Object is given as the base.
		L.BeginClass(typeof(WebFileDownloadToFile.WebFileDownloadTaskInfo), typeof(System.Object), null);
		L.RegFunction("New", _CreateWebFileDownloadToFile_WebFileDownloadTaskInfo);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("StartPos", get_StartPos, set_StartPos);
		L.RegVar("EndPos", get_EndPos, set_EndPos);
		L.RegVar("Sum", get_Sum, set_Sum);
		L.RegVar("Xor", get_Xor, set_Xor);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateWebFileDownloadToFile_WebFileDownloadTaskInfo(IntPtr L) {
		try {
			// lua_gettop gives the argument count, and only the no-argument form New() is
			// accepted, so New(x) raises the error below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0) {
				WebFileDownloadToFile.WebFileDownloadTaskInfo obj = new WebFileDownloadToFile.WebFileDownloadTaskInfo();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else {
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: WebFileDownloadToFile.WebFileDownloadTaskInfo.New");
			}
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_StartPos(IntPtr L) {
		object o = null;

		try {
			// A nil receiver yields null here, so the field read throws and the catch reports
			// indexing on a nil value. A non-null object of another type fails the cast instead,
			// and its own message is passed on.
			o = ToLua.ToObject(L, 1);
			WebFileDownloadToFile.WebFileDownloadTaskInfo obj = (WebFileDownloadToFile.WebFileDownloadTaskInfo)o;
			int ret = obj.StartPos;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index StartPos on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EndPos(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			WebFileDownloadToFile.WebFileDownloadTaskInfo obj = (WebFileDownloadToFile.WebFileDownloadTaskInfo)o;
			int ret = obj.EndPos;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EndPos on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Sum(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			WebFileDownloadToFile.WebFileDownloadTaskInfo obj = (WebFileDownloadToFile.WebFileDownloadTaskInfo)o;
			uint ret = obj.Sum;
			// The uint goes through lua_pushnumber, whose double holds every uint value exactly,
			// including those above int's maximum.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Sum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Xor(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			WebFileDownloadToFile.WebFileDownloadTaskInfo obj = (WebFileDownloadToFile.WebFileDownloadTaskInfo)o;
			byte ret = obj.Xor;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Xor on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_StartPos(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			WebFileDownloadToFile.WebFileDownloadTaskInfo obj = (WebFileDownloadToFile.WebFileDownloadTaskInfo)o;
			// luaL_checknumber raises a Lua error when slot 2 is not a number, and the cast drops
			// any fraction, so 7.9 becomes 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.StartPos = arg0;
			// Setters push nothing, so they report zero results.
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index StartPos on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EndPos(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			WebFileDownloadToFile.WebFileDownloadTaskInfo obj = (WebFileDownloadToFile.WebFileDownloadTaskInfo)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EndPos = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EndPos on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Sum(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			WebFileDownloadToFile.WebFileDownloadTaskInfo obj = (WebFileDownloadToFile.WebFileDownloadTaskInfo)o;
			// The same truncation applies here, so 42.8 stores 42.
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			obj.Sum = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Sum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Xor(IntPtr L) {
		object o = null;

		try {
			o = ToLua.ToObject(L, 1);
			WebFileDownloadToFile.WebFileDownloadTaskInfo obj = (WebFileDownloadToFile.WebFileDownloadTaskInfo)o;
			// The byte cast also drops the fraction, so 5.6 stores 5.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.Xor = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Xor on a nil value" : e.Message);
		}
	}
}
