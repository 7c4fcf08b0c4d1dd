/*
 * Exposes the static FairyGUIHelper.getURLPrefix to Lua, inside a static library table named
 * FairyGUIHelper.
 */
using System;
using LuaInterface;

public class FairyGUI_FairyGUIHelperWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("FairyGUIHelper");
		L.RegFunction("getURLPrefix", new LuaCSFunction(getURLPrefix));
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getURLPrefix(IntPtr L)
	{
		try
		{
			// No arguments are accepted, and the returned string is pushed as the single result.
			ToLua.CheckArgsCount(L, 0);
			System.String o = FairyGUI.FairyGUIHelper.getURLPrefix();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
