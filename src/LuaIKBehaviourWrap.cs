/// <summary>
/// Registers LuaIKBehaviour for Lua as a subclass of LuaFramework.LuaMonoBehaviour and adds only
/// equality and string conversion. op_Equality reads both operands as UnityEngine.Object and pushes
/// the boolean result.
/// </summary>
public class LuaIKBehaviourWrap
{
	public LuaIKBehaviourWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaIKBehaviour), typeof(LuaFramework.LuaMonoBehaviour), null);
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(LuaIKBehaviourWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object lhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == is used here, so a destroyed object compares equal to null
			// from Lua.
			bool flag = x == lhs;
			LuaInterface.LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
