/*
 * Exposes MeshCombiner to Lua. Register declares the class and binds a one-argument New
 * constructor, Add, CombineTo and tostring. Each binding reads its arguments from the Lua stack,
 * checks their types, calls the matching C# member and passes any exception to toluaL_exception.
 */
using System;

public class MeshCombinerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MeshCombiner), typeof(System.Object));
		L.RegFunction("Add", new LuaInterface.LuaCSFunction(Add));
		L.RegFunction("CombineTo", new LuaInterface.LuaCSFunction(CombineTo));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateMeshCombiner));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMeshCombiner(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the argument count, and only exactly one is accepted: New(t) builds
			// an object, while New() or New(a, b) reach the error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			if (count == 1)
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
				MeshCombiner obj = new MeshCombiner(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				// Returns 1 because one value, the new object, was pushed for Lua.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MeshCombiner.New");
			}
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Add(System.IntPtr L)
	{
		try
		{
			// Slot 1 holds the receiver from a colon call such as c:Add(r), and slot 2 holds the
			// renderer; exactly two arguments are required.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MeshCombiner obj = (MeshCombiner)LuaInterface.ToLua.CheckObject(L, 1, typeof(MeshCombiner));
			UnityEngine.SkinnedMeshRenderer arg0 = (UnityEngine.SkinnedMeshRenderer)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.SkinnedMeshRenderer));
			obj.Add(arg0);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CombineTo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MeshCombiner obj = (MeshCombiner)LuaInterface.ToLua.CheckObject(L, 1, typeof(MeshCombiner));
			UnityEngine.SkinnedMeshRenderer arg0 = (UnityEngine.SkinnedMeshRenderer)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.SkinnedMeshRenderer));
			obj.CombineTo(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
