/*
 * Exposes the OverlayBlendMode enum to Lua as read-only named constants plus an IntToEnum
 * converter. Register must place its RegVar and RegFunction calls between BeginEnum and EndEnum.
 * Each getter pushes one fixed enum value and returns 1.
 */
using System;
using LuaInterface;

public class UnityStandardAssets_ImageEffects_ScreenOverlay_OverlayBlendModeWrap
{
	public UnityStandardAssets_ImageEffects_ScreenOverlay_OverlayBlendModeWrap()
	{
	}

	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode));
		// The setter slot is null, so each constant has only a getter, and Lua code can read it
		// but not assign it.
		L.RegVar("Additive", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlay_OverlayBlendModeWrap.get_Additive), null);
		L.RegVar("ScreenBlend", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlay_OverlayBlendModeWrap.get_ScreenBlend), null);
		L.RegVar("Multiply", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlay_OverlayBlendModeWrap.get_Multiply), null);
		L.RegVar("Overlay", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlay_OverlayBlendModeWrap.get_Overlay), null);
		L.RegVar("AlphaBlend", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlay_OverlayBlendModeWrap.get_AlphaBlend), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(UnityStandardAssets_ImageEffects_ScreenOverlay_OverlayBlendModeWrap.IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Additive(IntPtr L)
	{
		ToLua.Push(L, UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode.Additive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ScreenBlend(IntPtr L)
	{
		ToLua.Push(L, UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode.ScreenBlend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Multiply(IntPtr L)
	{
		ToLua.Push(L, UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode.Multiply);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Overlay(IntPtr L)
	{
		ToLua.Push(L, UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode.Overlay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AlphaBlend(IntPtr L)
	{
		ToLua.Push(L, UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode.AlphaBlend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber gives 0 for a value that is not a number, and the int cast truncates toward
		// zero, so 2.9 becomes 2. The enum cast does no range check, so a number that matches no
		// member still yields an OverlayBlendMode with no name.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode e = (UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode)num;
		ToLua.Push(L, e);
		return 1;
	}
}
