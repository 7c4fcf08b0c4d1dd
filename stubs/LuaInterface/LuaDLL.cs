// Stand-in for the ToLua runtime (LuaInterface), written over the KeraLua package (Lua 5.4): the
// LuaDLL calls that the project's wraps make. None of these raise a Lua error from C#: a failed
// check throws a LuaException that the wrap's catch turns into toluaL_exception, and luaL_throw /
// toluaL_exception leave the message for the dispatcher, which hands it to a Lua-side trampoline
// that calls error() (no longjmp across managed frames).
using System;
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);

    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8,
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public struct Lua_Debug
    {
        public int eventcode;
        public string name;
        public string namewhat;
        public string what;
        public string source;
        public int currentline;
        public int linedefined;
        public int lastlinedefined;
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public static class LuaDLL
    {
        static readonly Dictionary<IntPtr, Lua> states = new Dictionary<IntPtr, Lua>();
        [ThreadStatic] internal static string pendingError;

        /// <summary>The KeraLua view of a state or thread pointer.</summary>
        internal static Lua Of(IntPtr L)
        {
            lock (states)
            {
                if (!states.TryGetValue(L, out Lua lua))
                {
                    lua = Lua.FromIntPtr(L);
                    lua.Encoding = System.Text.Encoding.UTF8;
                    states[L] = lua;
                }
                return lua;
            }
        }
        internal static void Add(Lua lua) { lock (states) states[lua.Handle] = lua; }
        internal static void Forget(IntPtr L) { lock (states) states.Remove(L); }

        public static int lua_gettop(IntPtr L) { return Of(L).GetTop(); }
        public static void lua_settop(IntPtr L, int index) { Of(L).SetTop(index); }
        public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)(int)Of(L).Type(index); }
        public static double lua_tonumber(IntPtr L, int index) { return Of(L).ToNumberX(index) ?? 0; }
        public static bool lua_toboolean(IntPtr L, int index) { return Of(L).ToBoolean(index); }
        public static int lua_isuserdata(IntPtr L, int index)
        {
            LuaType t = Of(L).Type(index);
            return t == LuaType.UserData || t == LuaType.LightUserData ? 1 : 0;
        }
        public static void lua_pushboolean(IntPtr L, bool value) { Of(L).PushBoolean(value); }
        public static void lua_pushnumber(IntPtr L, double value) { Of(L).PushNumber(value); }
        public static void lua_pushinteger(IntPtr L, long value) { Of(L).PushInteger(value); }
        public static void lua_pushnil(IntPtr L) { Of(L).PushNil(); }
        public static void lua_pushstring(IntPtr L, string value)
        {
            if (value == null) Of(L).PushNil(); else Of(L).PushString(value);
        }

        public static double luaL_checknumber(IntPtr L, int index)
        {
            double? d = Of(L).ToNumberX(index);
            if (d == null) throw ArgError(L, index, "number");
            return d.Value;
        }
        /// <summary>ToLua's strict boolean check: only a Lua boolean passes.</summary>
        public static bool luaL_checkboolean(IntPtr L, int index)
        {
            if (Of(L).Type(index) != LuaType.Boolean) throw ArgError(L, index, "boolean");
            return Of(L).ToBoolean(index);
        }
        public static void tolua_pushint64(IntPtr L, long value) { Of(L).PushInteger(value); }
        public static long tolua_checkint64(IntPtr L, int index)
        {
            Lua lua = Of(L);
            long? i = lua.ToIntegerX(index);
            if (i != null) return i.Value;
            double? d = lua.ToNumberX(index);
            if (d != null) return (long)d.Value;
            if (lua.Type(index) == LuaType.String && long.TryParse(lua.ToString(index, false), out long p)) return p;
            throw ArgError(L, index, "long");
        }

        internal static LuaException ArgError(IntPtr L, int index, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", index, expected, TypeName(L, index)));
        }
        internal static string TypeName(IntPtr L, int index)
        {
            LuaType t = Of(L).Type(index);
            if (t == LuaType.UserData) { object o = ToLua.ToObject(L, index); if (o != null) return o.GetType().FullName; }
            return t == LuaType.None ? "no value" : Of(L).TypeName(t);
        }

        /// <summary>Raises a Lua error with this message once the wrap returns.</summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            pendingError = message;
            return 0;
        }
        /// <summary>Raises the exception as a Lua error (with msg in place of its message when given) once the wrap returns.</summary>
        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            Exception inner = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
            pendingError = msg ?? (inner is LuaException ? inner.Message : inner.GetType().Name + ": " + inner.Message);
            return 0;
        }
    }
}
