/*
 * Exposes LuaFramework.LuaMonoBehaviour to Lua through ToLua. Register links it to MonoBehaviour's
 * registration and adds only equality and string conversion.
 */
using System;
using UnityEngine;
using LuaInterface;

public class LuaFramework_LuaMonoBehaviourWrap
{
	public LuaFramework_LuaMonoBehaviourWrap()
	{
	}
	
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaMonoBehaviour), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("__eq", new LuaCSFunction(LuaFramework_LuaMonoBehaviourWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == treats a destroyed object as null, not as a plain reference.
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
