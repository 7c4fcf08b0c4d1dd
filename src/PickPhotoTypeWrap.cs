/*
 * Exposes the PickPhotoType enum to Lua. Register builds an enum table whose two read-only fields
 * push the matching values, and whose IntToEnum function converts numbers to the enum.
 */
using LuaInterface;
using System;

public class PickPhotoTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(PickPhotoType));
		L.RegVar("OPEN_ALBUM", PickPhotoTypeWrap.get_OPEN_ALBUM, null);
		L.RegVar("TAKE_PHOTO", PickPhotoTypeWrap.get_TAKE_PHOTO, null);
		L.RegFunction("IntToEnum", new LuaCSFunction(PickPhotoTypeWrap.IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OPEN_ALBUM(IntPtr L)
	{
		ToLua.Push(L, PickPhotoType.OPEN_ALBUM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TAKE_PHOTO(IntPtr L)
	{
		ToLua.Push(L, PickPhotoType.TAKE_PHOTO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// The Lua number is truncated toward zero, so 1.7 becomes 1, and any integer is cast as
		// is, even one that matches no named member.
		int intValue = (int)LuaDLL.lua_tonumber(L, 1);
		PickPhotoType o = (PickPhotoType)intValue;
		ToLua.Push(L, o);
		return 1;
	}
}
