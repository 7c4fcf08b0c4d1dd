/*
 * Exposes ParticleManager to Lua through ToLua. Register declares the class and binds Lua names to
 * static callbacks. Each callback reads its arguments from the Lua stack by index, calls the C#
 * object, pushes any result and returns the number of values it pushed. Each callback defined here
 * turns a thrown exception into a Lua error instead of letting it propagate out of the callback.
 */
using System;
using LuaInterface;

public class ParticleManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ParticleManager), typeof(object), null);
		L.RegFunction("Play", Play);
		L.RegFunction("Stop", Stop);
		// Binding the constructor wrapper as "New" lets Lua create instances with
		// ParticleManager.New().
		L.RegFunction("New", _CreateParticleManager);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("prefab", get_prefab, set_prefab);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateParticleManager(IntPtr L)
	{

		int count;
		try
		{
			count = LuaDLL.lua_gettop(L);
			// The constructor is chosen by argument count. Zero arguments use the parameterless
			// constructor, and one GetComponentsType argument uses the other. Anything else, such
			// as two arguments, falls through to the throw below.
			if (count == 0)
			{
				ParticleManager manager = new ParticleManager();
				ToLua.PushObject(L, manager);
				return 1;
			}
			else
			{
				if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(GetComponentsType)))
				{
					GetComponentsType componentsType = (GetComponentsType)ToLua.CheckObject(L, 1, typeof(GetComponentsType));
					ParticleManager manager = new ParticleManager(componentsType);
					ToLua.PushObject(L, manager);
					return 1;
				}
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ParticleManager.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Play(IntPtr L)
	{
		try
		{
			// Lua method-call syntax passes the instance as argument 1, so Play takes exactly one
			// argument and Stop takes two.
			ToLua.CheckArgsCount(L, 1);
			ParticleManager manager = (ParticleManager)ToLua.CheckObject(L, 1, typeof(ParticleManager));
			manager.Play();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Stop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ParticleManager manager = (ParticleManager)ToLua.CheckObject(L, 1, typeof(ParticleManager));
			bool flag = LuaDLL.luaL_checkboolean(L, 2);
			manager.Stop(flag);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_prefab(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ParticleManager manager = (ParticleManager)o;
			UnityEngine.GameObject prefab = manager.prefab;
			ToLua.Push(L, (UnityEngine.Object)prefab);
			return 1;
		}
		catch (Exception e)
		{
			// If argument 1 is nil, o stays null and the member access throws. The error then
			// reports indexing a nil value instead of the raw exception text.
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index prefab on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_prefab(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ParticleManager manager = (ParticleManager)o;
			UnityEngine.GameObject prefab = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			manager.prefab = prefab;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index prefab on a nil value" : e.Message);
		}
	}
}
