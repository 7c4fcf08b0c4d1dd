/*
 * Exposes Unity's LocationInfo struct to Lua as a class with a zero-argument constructor, a string
 * conversion and six read-only numeric fields. Register must be called with the LuaState so the
 * getters below are bound to Lua names. Each getter takes stack slot 1 as the receiver, unboxes it
 * to LocationInfo, pushes the field as a Lua number and reports one result. Any exception inside a
 * getter becomes a Lua error through toluaL_exception instead of escaping into native code.
 */
using System;
using LuaInterface;


public class UnityEngine_LocationInfoWrap
{
	public UnityEngine_LocationInfoWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar call below attaches to this class table, so they must stay
		// between BeginClass and EndClass.
		L.BeginClass(typeof(UnityEngine.LocationInfo), null, null);
		L.RegFunction("New", _CreateUnityEngine_LocationInfo);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// No setter is passed for any field, so Lua scripts can read these values but get no
		// registered way to assign them.
		L.RegVar("latitude", get_latitude, null);
		L.RegVar("longitude", get_longitude, null);
		L.RegVar("altitude", get_altitude, null);
		L.RegVar("horizontalAccuracy", get_horizontalAccuracy, null);
		L.RegVar("verticalAccuracy", get_verticalAccuracy, null);
		L.RegVar("timestamp", get_timestamp, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateUnityEngine_LocationInfo(IntPtr L)
	{
		// Any arguments from Lua are ignored; the pushed struct is default, so every field starts
		// at zero.
		ToLua.PushValue(L, default(UnityEngine.LocationInfo));
		// The return value tells Lua how many results were pushed, here the one new struct.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_latitude(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// If slot 1 holds nil, obj stays null and the unboxing cast on the next line throws,
			// which the catch turns into the nil-index message.
			obj = ToLua.ToObject(L, 1);
			UnityEngine.LocationInfo locationInfo = (UnityEngine.LocationInfo)obj;
			float latitude = locationInfo.latitude;
			// Lua numbers are doubles, so the float is widened; the pushed value keeps float
			// precision and gains no accuracy.
			LuaDLL.lua_pushnumber(L, (double)latitude);
			result = 1;
		}
		catch (Exception e)
		{
			// A non-null obj of another type fails the cast with an InvalidCastException, whose
			// own message is reported instead.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index latitude on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_longitude(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.LocationInfo locationInfo = (UnityEngine.LocationInfo)obj;
			float longitude = locationInfo.longitude;
			LuaDLL.lua_pushnumber(L, (double)longitude);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index longitude on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_altitude(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.LocationInfo locationInfo = (UnityEngine.LocationInfo)obj;
			float altitude = locationInfo.altitude;
			LuaDLL.lua_pushnumber(L, (double)altitude);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index altitude on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_horizontalAccuracy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.LocationInfo locationInfo = (UnityEngine.LocationInfo)obj;
			float horizontalAccuracy = locationInfo.horizontalAccuracy;
			LuaDLL.lua_pushnumber(L, (double)horizontalAccuracy);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index horizontalAccuracy on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_verticalAccuracy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.LocationInfo locationInfo = (UnityEngine.LocationInfo)obj;
			float verticalAccuracy = locationInfo.verticalAccuracy;
			LuaDLL.lua_pushnumber(L, (double)verticalAccuracy);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index verticalAccuracy on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_timestamp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.LocationInfo locationInfo = (UnityEngine.LocationInfo)obj;
			// Unlike the other fields, timestamp is already a double and is pushed without
			// widening.
			double timestamp = locationInfo.timestamp;
			LuaDLL.lua_pushnumber(L, timestamp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index timestamp on a nil value" : e.Message);
		}
		return result;
	}
}
