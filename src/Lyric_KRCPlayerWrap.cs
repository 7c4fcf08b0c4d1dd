/*
 * Exposes Lyric.KRCPlayer to Lua through ToLua. Register builds the Lua class table, and each
 * table entry routes to one of the static callbacks below. Each callback reads its arguments from
 * the Lua stack, calls the matching C# member and pushes any result back. The constructor callback
 * picks a KRCPlayer overload from the argument count and types, and it turns Lua functions into
 * Action delegates through DelegateFactory. Every callback catches C# exceptions and reports them
 * as Lua errors, so Lua code sees an error instead of a managed exception.
 */
using System;
using LuaInterface;

public class Lyric_KRCPlayerWrap
{
	/// <summary>
	/// BeginClass opens the class table with System.Object as its base. Every RegFunction and
	/// RegVar call between it and EndClass attaches to that table, so these calls must stay between
	/// the two.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(global::Lyric.KRCPlayer), typeof(System.Object), null);
		L.RegFunction("Start", (LuaInterface.LuaCSFunction)Start);
		L.RegFunction("OnUpdate", (LuaInterface.LuaCSFunction)OnUpdate);
		L.RegFunction("H2V", (LuaInterface.LuaCSFunction)H2V);
		// Lua builds instances by calling KRCPlayer.New, and __tostring sends Lua's tostring to
		// ToLua's shared ToString helper.
		L.RegFunction("New", (LuaInterface.LuaCSFunction)_CreateLyric_KRCPlayer);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		// RegVar pairs a getter with a setter, so Lua can both read and assign the two callback
		// fields as plain properties.
		L.RegVar("KLyricChanged", (LuaInterface.LuaCSFunction)get_KLyricChanged, (LuaInterface.LuaCSFunction)set_KLyricChanged);
		L.RegVar("KWordChanged", (LuaInterface.LuaCSFunction)get_KWordChanged, (LuaInterface.LuaCSFunction)set_KWordChanged);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback that the Lua C library can invoke on AOT
	/// builds. Each callback returns the number of values it left on the Lua stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLyric_KRCPlayer(System.IntPtr L)
	{
		try
		{
			// The argument count is checked first and the exact slot types second, and the first
			// branch that matches wins. For example, New(krc, 0, f, g) has count 4 with a KRC in
			// slot 1, so it takes the first four-argument branch; a string in slot 1 takes the
			// next one.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(global::Lyric.KRC)))
			{
				global::Lyric.KRC arg0 = (global::Lyric.KRC)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::Lyric.KRC));
				global::Lyric.KRCPlayer obj = new global::Lyric.KRCPlayer(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				global::Lyric.KRCPlayer obj = new global::Lyric.KRCPlayer(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(global::Lyric.KRC), typeof(System.Action<global::Lyric.KLyricData>), typeof(System.Action<global::Lyric.KWordData>)))
			{
				global::Lyric.KRC arg0 = (global::Lyric.KRC)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::Lyric.KRC));
				// If slot 2 holds a Lua function, DelegateFactory wraps it in an Action that calls
				// back into Lua. Otherwise the slot must already hold a delegate object, which
				// CheckObject type-checks and returns.
				System.Action<global::Lyric.KLyricData> arg1 = null;

				LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.Action<global::Lyric.KLyricData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<global::Lyric.KLyricData>));
				}
				else
				{
					LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
					arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<global::Lyric.KLyricData>), func) as System.Action<global::Lyric.KLyricData>;
				}

				// Slot 3 is converted the same way as slot 2, but into the word-level callback
				// type.
				System.Action<global::Lyric.KWordData> arg2 = null;

				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.Action<global::Lyric.KWordData>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Action<global::Lyric.KWordData>));
				}
				else
				{
					LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					arg2 = DelegateFactory.CreateDelegate(typeof(System.Action<global::Lyric.KWordData>), func) as System.Action<global::Lyric.KWordData>;
				}

				// The new player is pushed as userdata, and returning 1 hands it back to Lua as
				// the result of New.
				global::Lyric.KRCPlayer obj = new global::Lyric.KRCPlayer(arg0, arg1, arg2);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(System.Action<global::Lyric.KLyricData>), typeof(System.Action<global::Lyric.KWordData>)))
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				System.Action<global::Lyric.KLyricData> arg1 = null;

				LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

				if (funcType2 != LuaTypes.LUA_TFUNCTION)
				{
					 arg1 = (System.Action<global::Lyric.KLyricData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<global::Lyric.KLyricData>));
				}
				else
				{
					LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
					arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<global::Lyric.KLyricData>), func) as System.Action<global::Lyric.KLyricData>;
				}

				System.Action<global::Lyric.KWordData> arg2 = null;

				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.Action<global::Lyric.KWordData>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Action<global::Lyric.KWordData>));
				}
				else
				{
					LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					arg2 = DelegateFactory.CreateDelegate(typeof(System.Action<global::Lyric.KWordData>), func) as System.Action<global::Lyric.KWordData>;
				}

				global::Lyric.KRCPlayer obj = new global::Lyric.KRCPlayer(arg0, arg1, arg2);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(global::Lyric.KRC), typeof(System.Int32), typeof(System.Action<global::Lyric.KLyricData>), typeof(System.Action<global::Lyric.KWordData>)))
			{
				global::Lyric.KRC arg0 = (global::Lyric.KRC)LuaInterface.ToLua.CheckObject(L, 1, typeof(global::Lyric.KRC));
				// luaL_checknumber yields a double, and the int cast truncates it toward zero, so
				// 2.7 becomes 2.
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				System.Action<global::Lyric.KLyricData> arg2 = null;

				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.Action<global::Lyric.KLyricData>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Action<global::Lyric.KLyricData>));
				}
				else
				{
					LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					arg2 = DelegateFactory.CreateDelegate(typeof(System.Action<global::Lyric.KLyricData>), func) as System.Action<global::Lyric.KLyricData>;
				}

				System.Action<global::Lyric.KWordData> arg3 = null;

				LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

				if (funcType4 != LuaTypes.LUA_TFUNCTION)
				{
					 arg3 = (System.Action<global::Lyric.KWordData>)LuaInterface.ToLua.CheckObject(L, 4, typeof(System.Action<global::Lyric.KWordData>));
				}
				else
				{
					LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
					arg3 = DelegateFactory.CreateDelegate(typeof(System.Action<global::Lyric.KWordData>), func) as System.Action<global::Lyric.KWordData>;
				}

				global::Lyric.KRCPlayer obj = new global::Lyric.KRCPlayer(arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string), typeof(System.Int32), typeof(System.Action<global::Lyric.KLyricData>), typeof(System.Action<global::Lyric.KWordData>)))
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
				System.Action<global::Lyric.KLyricData> arg2 = null;

				LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

				if (funcType3 != LuaTypes.LUA_TFUNCTION)
				{
					 arg2 = (System.Action<global::Lyric.KLyricData>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Action<global::Lyric.KLyricData>));
				}
				else
				{
					LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					arg2 = DelegateFactory.CreateDelegate(typeof(System.Action<global::Lyric.KLyricData>), func) as System.Action<global::Lyric.KLyricData>;
				}

				System.Action<global::Lyric.KWordData> arg3 = null;

				LuaTypes funcType4 = LuaDLL.lua_type(L, 4);

				if (funcType4 != LuaTypes.LUA_TFUNCTION)
				{
					 arg3 = (System.Action<global::Lyric.KWordData>)LuaInterface.ToLua.CheckObject(L, 4, typeof(System.Action<global::Lyric.KWordData>));
				}
				else
				{
					LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
					arg3 = DelegateFactory.CreateDelegate(typeof(System.Action<global::Lyric.KWordData>), func) as System.Action<global::Lyric.KWordData>;
				}

				global::Lyric.KRCPlayer obj = new global::Lyric.KRCPlayer(arg0, arg1, arg2, arg3);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// This branch runs when nothing matched, for example two arguments or a number in
				// slot 1. luaL_throw raises a Lua error carrying this message.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Lyric.KRCPlayer.New");
			}
		}
		catch(Exception e)
		{
			// Exceptions thrown by the KRCPlayer constructors or by the conversions end up here
			// and are raised as Lua errors.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Start(System.IntPtr L)
	{
		try
		{
			// A call with one argument invokes the parameterless Start, and a call with two passes
			// the integer on. ToObject is enough here because CheckTypes has already confirmed the
			// player type.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(global::Lyric.KRCPlayer)))
			{
				global::Lyric.KRCPlayer obj = (global::Lyric.KRCPlayer)LuaInterface.ToLua.ToObject(L, 1);
				obj.Start();
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(global::Lyric.KRCPlayer), typeof(System.Int32)))
			{
				global::Lyric.KRCPlayer obj = (global::Lyric.KRCPlayer)LuaInterface.ToLua.ToObject(L, 1);
				// lua_tonumber returns a double, which is truncated to an int before Start
				// receives it.
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				obj.Start(arg0);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: Lyric.KRCPlayer.Start");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnUpdate(System.IntPtr L)
	{
		try
		{
			// Exactly two stack values are required: the player, which is self in a colon call,
			// and an integer. CheckArgsCount raises a Lua error for any other count.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Lyric.KRCPlayer obj = (Lyric.KRCPlayer)LuaInterface.ToLua.CheckObject(L, 1, typeof(Lyric.KRCPlayer));
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.OnUpdate(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int H2V(System.IntPtr L)
	{
		try
		{
			// H2V is static, so there is no self slot. It takes one string and returns one string
			// pushed as a Lua string.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = global::Lyric.KRCPlayer.H2V(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_KLyricChanged(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver from other failures.
		// For a nil receiver, ToObject gives null, reading the field throws, and Lua gets an
		// "attempt to index" message instead of the raw exception text.
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Lyric.KRCPlayer obj = (Lyric.KRCPlayer)o;
			System.Action<Lyric.KLyricData> ret = obj.KLyricChanged;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index KLyricChanged on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_KWordChanged(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Lyric.KRCPlayer obj = (Lyric.KRCPlayer)o;
			System.Action<Lyric.KWordData> ret = obj.KWordChanged;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index KWordChanged on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_KLyricChanged(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Lyric.KRCPlayer obj = (Lyric.KRCPlayer)o;
			// Slot 2 is converted with the same function-or-delegate rule the constructor uses.
			System.Action<Lyric.KLyricData> arg0 = null;

			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action<Lyric.KLyricData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<Lyric.KLyricData>));
			}
			else
			{
				LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<Lyric.KLyricData>), func) as System.Action<Lyric.KLyricData>;
			}

			// Plain field assignment replaces the whole delegate, so assigning from Lua drops any
			// handler set earlier instead of adding to it.
			obj.KLyricChanged = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index KLyricChanged on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_KWordChanged(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Lyric.KRCPlayer obj = (Lyric.KRCPlayer)o;
			System.Action<Lyric.KWordData> arg0 = null;

			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action<Lyric.KWordData>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<Lyric.KWordData>));
			}
			else
			{
				LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<Lyric.KWordData>), func) as System.Action<Lyric.KWordData>;
			}

			// As with KLyricChanged, the new word handler replaces the previous one.
			obj.KWordChanged = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index KWordChanged on a nil value" : e.Message);
		}
	}
}
