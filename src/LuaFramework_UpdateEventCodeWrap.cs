/*
 * Makes the LuaFramework.UpdateEventCode enum readable from Lua through the ToLua binding layer.
 * Register opens an enum table on the given LuaState, binds each listed member name to a getter,
 * adds an IntToEnum function and then closes the table. Each getter is a native-callable function
 * that pushes its fixed enum value onto the Lua stack and reports one result. IntToEnum lets Lua
 * turn a plain number back into the enum type, so numeric values can be handled the same way as
 * the named members.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state. All members are static and only Register is public, so Lua reaches the getters
/// only through the functions Register installs.
/// </summary>
public class LuaFramework_UpdateEventCodeWrap
{
	/// <summary>
	/// Must run against a LuaState before Lua code reads UpdateEventCode. It only registers
	/// functions and reads nothing from the Lua stack itself.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the enum table. Every RegVar and RegFunction below attaches to it, so new
		// registrations must stay between this call and EndEnum.
		L.BeginEnum(typeof(LuaFramework.UpdateEventCode));
		// Passing null as the setter makes each member read-only from Lua. Scripts look members up
		// by this string, which matches the C# member name it is paired with.
		L.RegVar("NotFindLocalVersion", get_NotFindLocalVersion, null);
		L.RegVar("URLRequreFail", get_URLRequreFail, null);
		L.RegVar("VersionAnalyseFail", get_VersionAnalyseFail, null);
		// The Lua key is the enum member name exactly as it is written, so a lookup from Lua must
		// use that same spelling.
		L.RegVar("Invaild", get_Invaild, null);
		L.RegVar("DownloadFail", get_DownloadFail, null);
		L.RegVar("CheckFail", get_CheckFail, null);
		L.RegVar("NotEnoughSpace", get_NotEnoughSpace, null);
		L.RegVar("CreateFileFail", get_CreateFileFail, null);
		L.RegVar("UnzipFail", get_UnzipFail, null);
		L.RegVar("VersionAnalyseSuccess", get_VersionAnalyseSuccess, null);
		L.RegVar("ConfigVersionGeted", get_ConfigVersionGeted, null);
		L.RegVar("ResVersionGeted", get_ResVersionGeted, null);
		L.RegVar("UnzipStart", get_UnzipStart, null);
		L.RegVar("UnzipFinish", get_UnzipFinish, null);
		L.RegVar("PkgUpdateTips", get_PkgUpdateTips, null);
		L.RegVar("PkgOpenURL", get_PkgOpenURL, null);
		L.RegVar("PkgDownload", get_PkgDownload, null);
		L.RegVar("PkgJumpNotice", get_PkgJumpNotice, null);
		L.RegVar("PkgUpdateStart", get_PkgUpdateStart, null);
		L.RegVar("PkgUpdateFail", get_PkgUpdateFail, null);
		L.RegVar("PkgUpdateFinish", get_PkgUpdateFinish, null);
		L.RegVar("ConfigTabelUpdateStart", get_ConfigTabelUpdateStart, null);
		L.RegVar("ConfigTabelUpdateFail", get_ConfigTabelUpdateFail, null);
		L.RegVar("ConfigTableUpdateFinish", get_ConfigTableUpdateFinish, null);
		L.RegVar("ConfigTableUnzipStart", get_ConfigTableUnzipStart, null);
		L.RegVar("ConfigTableUnzipFinish", get_ConfigTableUnzipFinish, null);
		L.RegVar("NewResFound", get_NewResFound, null);
		L.RegVar("ResUpdateStart", get_ResUpdateStart, null);
		L.RegVar("ResUpdateFail", get_ResUpdateFail, null);
		L.RegVar("ResUpdateFinish", get_ResUpdateFinish, null);
		L.RegVar("ResUnzipStart", get_ResUnzipStart, null);
		L.RegVar("ResUnzipFinish", get_ResUnzipFinish, null);
		L.RegVar("OBBUpdateStart", get_OBBUpdateStart, null);
		L.RegVar("OBBUpdateFinish", get_OBBUpdateFinish, null);
		L.RegVar("NewConfigFound", get_NewConfigFound, null);
		L.RegVar("AllStepFinish", get_AllStepFinish, null);
		// Registered as a function rather than a variable, so Lua calls it with a number argument,
		// for example IntToEnum(3), and gets an UpdateEventCode value back.
		L.RegFunction("IntToEnum", IntToEnum);
		// Closes the enum table opened by BeginEnum, so nothing registered after this call goes
		// into it.
		L.EndEnum();
	}

	/// <summary>
	/// The attribute marks the static method as a LuaCSFunction callback that native code may
	/// invoke. Ahead-of-time platforms need this marking to hand the method to the Lua runtime, and
	/// every getter below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotFindLocalVersion(IntPtr L)
	{
		// Pushes the enum value itself rather than its integer, so Lua receives a value of the
		// enum type.
		ToLua.Push(L, LuaFramework.UpdateEventCode.NotFindLocalVersion);
		// The return value is the number of results left on the Lua stack, and 1 matches the
		// single push above. Every getter follows this push-then-return-1 pattern.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_URLRequreFail(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.URLRequreFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionAnalyseFail(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.VersionAnalyseFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Invaild(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.Invaild);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DownloadFail(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.DownloadFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CheckFail(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.CheckFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotEnoughSpace(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.NotEnoughSpace);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CreateFileFail(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.CreateFileFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnzipFail(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.UnzipFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VersionAnalyseSuccess(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.VersionAnalyseSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfigVersionGeted(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ConfigVersionGeted);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResVersionGeted(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ResVersionGeted);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnzipStart(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.UnzipStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnzipFinish(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.UnzipFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PkgUpdateTips(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.PkgUpdateTips);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PkgOpenURL(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.PkgOpenURL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PkgDownload(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.PkgDownload);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PkgJumpNotice(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.PkgJumpNotice);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PkgUpdateStart(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.PkgUpdateStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PkgUpdateFail(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.PkgUpdateFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PkgUpdateFinish(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.PkgUpdateFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfigTabelUpdateStart(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ConfigTabelUpdateStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfigTabelUpdateFail(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ConfigTabelUpdateFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfigTableUpdateFinish(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ConfigTableUpdateFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfigTableUnzipStart(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ConfigTableUnzipStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConfigTableUnzipFinish(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ConfigTableUnzipFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NewResFound(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.NewResFound);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResUpdateStart(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ResUpdateStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResUpdateFail(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ResUpdateFail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResUpdateFinish(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ResUpdateFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResUnzipStart(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ResUnzipStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResUnzipFinish(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.ResUnzipFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OBBUpdateStart(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.OBBUpdateStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OBBUpdateFinish(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.OBBUpdateFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NewConfigFound(IntPtr L)
	{
		ToLua.Push(L, LuaFramework.UpdateEventCode.NewConfigFound);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllStepFinish(IntPtr L)
	{
		// Registration order has no effect on the value each getter returns, because each getter
		// pushes its own fixed member.
		ToLua.Push(L, LuaFramework.UpdateEventCode.AllStepFinish);
		return 1;
	}

	/// <summary>
	/// Reads one argument at stack index 1 and leaves one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, and the cast to int truncates toward zero, so 2.9 becomes
		// 2 and -1.5 becomes -1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# cast to an enum does not check that the number matches a declared member, so an
		// argument of 99 gives an UpdateEventCode holding 99 even if no member has that value.
		LuaFramework.UpdateEventCode o = (LuaFramework.UpdateEventCode)arg0;
		// Pushes the converted enum, which is the same kind of value the getters push.
		ToLua.Push(L, o);
		return 1;
	}
}
