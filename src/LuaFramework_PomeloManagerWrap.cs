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
		L.BeginClass(typeof(PomeloManager), typeof(Manager));
		L.RegFunction("CreatePomeloClient", new LuaCSFunction(LuaFramework_PomeloManagerWrap.CreatePomeloClient));
		L.RegFunction("GetPomeloClient", new LuaCSFunction(LuaFramework_PomeloManagerWrap.GetPomeloClient));
		L.RegFunction("CreateWebPomeloClient", new LuaCSFunction(LuaFramework_PomeloManagerWrap.CreateWebPomeloClient));
		L.RegFunction("GetWebPomeloClient", new LuaCSFunction(LuaFramework_PomeloManagerWrap.GetWebPomeloClient));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreatePomeloClient(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PomeloManager pomeloManager = (PomeloManager)ToLua.CheckObject(L, 1, typeof(PomeloManager));
			string module = ToLua.CheckString(L, 2);
			PomeloClientEx o = pomeloManager.CreatePomeloClient(module);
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
	private static int GetPomeloClient(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(PomeloManager), typeof(string)))
			{
				PomeloManager pomeloManager = (PomeloManager)ToLua.ToObject(L, 1);
				string module = ToLua.ToString(L, 2);
				ToLua.PushObject(L, pomeloManager.GetPomeloClient(module));
				result = 1;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(PomeloManager), typeof(int)))
			{
				PomeloManager pomeloManager2 = (PomeloManager)ToLua.ToObject(L, 1);
				int id = (int)LuaDLL.lua_tonumber(L, 2);
				ToLua.PushObject(L, pomeloManager2.GetPomeloClient(id));
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.PomeloManager.GetPomeloClient");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateWebPomeloClient(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PomeloManager pomeloManager = (PomeloManager)ToLua.CheckObject(L, 1, typeof(PomeloManager));
			string module = ToLua.CheckString(L, 2);
			WebPomeloClientEx o = pomeloManager.CreateWebPomeloClient(module);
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
	private static int GetWebPomeloClient(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(PomeloManager), typeof(string)))
			{
				PomeloManager pomeloManager = (PomeloManager)ToLua.ToObject(L, 1);
				string module = ToLua.ToString(L, 2);
				ToLua.PushObject(L, pomeloManager.GetWebPomeloClient(module));
				result = 1;
			}
			else if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(PomeloManager), typeof(int)))
			{
				PomeloManager pomeloManager2 = (PomeloManager)ToLua.ToObject(L, 1);
				int id = (int)LuaDLL.lua_tonumber(L, 2);
				ToLua.PushObject(L, pomeloManager2.GetWebPomeloClient(id));
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.PomeloManager.GetWebPomeloClient");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
