// Stand-in for the ToLua runtime (LuaInterface), written over the KeraLua package (Lua 5.4): moving
// values between the Lua stack and C# (ToLua) and the overload checks of the wraps (TypeChecker).
// C# objects are userdata; strings, numbers and booleans are Lua values; Vector2, Vector3 and Color
// are Lua tables with x, y, z (r, g, b, a) fields.
using System;
using System.Collections;
using System.Collections.Generic;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        static LuaState State(IntPtr L) { return LuaState.Get(L); }

        public static void Push(IntPtr L, object o)
        {
            Lua lua = LuaDLL.Of(L);
            switch (o)
            {
                case null: lua.PushNil(); return;
                case string s: lua.PushString(s); return;
                case bool b: lua.PushBoolean(b); return;
                case int or long or short or byte or sbyte or ushort or uint: lua.PushInteger(Convert.ToInt64(o)); return;
                case float or double or ulong or decimal: lua.PushNumber(Convert.ToDouble(o)); return;
                case LuaBaseRef r: r.Push(); return;
                case Vector2 v: PushTable(L, State(L).vector2Ref, v.x, v.y); return;
                case Vector3 v: PushTable(L, State(L).vector3Ref, v.x, v.y, v.z); return;
                case Color c: PushTable(L, State(L).colorRef, c.r, c.g, c.b, c.a); return;
                case LayerMask m: lua.PushInteger(m.value); return;
                default: State(L).PushUserData(o); return;
            }
        }

        static void PushTable(IntPtr L, int metaRef, params float[] values)
        {
            Lua lua = LuaDLL.Of(L);
            string fields = metaRef == State(L).colorRef ? "rgba" : "xyz";
            lua.CreateTable(0, values.Length);
            for (int i = 0; i < values.Length; i++) { lua.PushNumber(values[i]); lua.SetField(-2, fields[i].ToString()); }
            State(L).PushRef(metaRef);
            lua.SetMetaTable(-2);
        }

        public static void PushObject(IntPtr L, object o) { Push(L, o); }
        public static void PushValue<T>(IntPtr L, T value) where T : struct { Push(L, value); }
        public static void PushLayerMask(IntPtr L, LayerMask mask) { LuaDLL.Of(L).PushInteger(mask.value); }

        /// <summary>The value as C#: nil is null, numbers are double, userdata the object, tables LuaTable (or a vector).</summary>
        public static object ToObject(IntPtr L, int index) { return ToVarObject(L, index); }

        public static object ToVarObject(IntPtr L, int index)
        {
            Lua lua = LuaDLL.Of(L);
            switch (lua.Type(index))
            {
                case LuaType.Nil: case LuaType.None: return null;
                case LuaType.Boolean: return lua.ToBoolean(index);
                case LuaType.Number: return lua.ToNumberX(index).Value;
                case LuaType.String: return lua.ToString(index, false);
                case LuaType.UserData: return State(L).ToUserData(index);
                case LuaType.LightUserData: return lua.ToUserData(index);
                case LuaType.Function: return new LuaFunction(State(L), index);
                case LuaType.Table:
                    object v = ToValueTable(L, index);
                    return v ?? new LuaTable(State(L), index);
                default: return null;
            }
        }

        /// <summary>A Vector2, Vector3 or Color when the table carries one of their metatables.</summary>
        internal static object ToValueTable(IntPtr L, int index)
        {
            Lua lua = LuaDLL.Of(L);
            index = lua.AbsIndex(index);
            if (!lua.GetMetaTable(index)) return null;
            LuaState s = State(L);
            object r = null;
            if (Is(lua, s, s.vector3Ref)) r = ToVector3(L, index);
            else if (Is(lua, s, s.vector2Ref)) r = ToVector2(L, index);
            else if (Is(lua, s, s.colorRef)) r = ToColor(L, index);
            lua.Pop(1);
            return r;
        }
        static bool Is(Lua lua, LuaState s, int metaRef)
        {
            s.PushRef(metaRef);
            bool same = lua.RawEqual(-1, -2);
            lua.Pop(1);
            return same;
        }

        /// <summary>The absolute index of the table there, or the wrap's argument error naming the expected type.</summary>
        static int Table(IntPtr L, int index, string type)
        {
            Lua lua = LuaDLL.Of(L);
            if (lua.Type(index) != LuaType.Table) throw LuaDLL.ArgError(L, index, type);
            return lua.AbsIndex(index);
        }
        static float Field(IntPtr L, int index, string name, float fallback)
        {
            Lua lua = LuaDLL.Of(L);
            lua.PushString(name);
            lua.RawGet(index);
            float f = (float)(lua.ToNumberX(-1) ?? fallback);
            lua.Pop(1);
            return f;
        }
        public static Vector2 ToVector2(IntPtr L, int index) { index = Table(L, index, "Vector2"); return new Vector2(Field(L, index, "x", 0), Field(L, index, "y", 0)); }
        public static Vector3 ToVector3(IntPtr L, int index) { index = Table(L, index, "Vector3"); return new Vector3(Field(L, index, "x", 0), Field(L, index, "y", 0), Field(L, index, "z", 0)); }
        public static Color ToColor(IntPtr L, int index) { index = Table(L, index, "Color"); return new Color(Field(L, index, "r", 0), Field(L, index, "g", 0), Field(L, index, "b", 0), Field(L, index, "a", 1)); }
        public static LayerMask ToLayerMask(IntPtr L, int index)
        {
            object o = ToObject(L, index);
            return o is LayerMask m ? m : (LayerMask)Convert.ToInt32(o ?? 0);
        }

        /// <summary>The value converted to the type, or a LuaException naming what was expected.</summary>
        public static object CheckObject(IntPtr L, int index, Type t)
        {
            object o = ToObject(L, index);
            if (o == null)
            {
                if (t.IsValueType && Nullable.GetUnderlyingType(t) == null) throw LuaDLL.ArgError(L, index, t.FullName);
                return null;
            }
            if (t.IsInstanceOfType(o)) return o;
            if (o is double d)
            {
                if (t.IsEnum) return Enum.ToObject(t, (long)d);
                if (t.IsPrimitive || t == typeof(decimal)) return Convert.ChangeType(d, t);
            }
            if (o is string s && t == typeof(byte[])) return System.Text.Encoding.UTF8.GetBytes(s);
            if (o is LuaTable table && t.IsArray) return ToArray(L, table, t.GetElementType());
            throw LuaDLL.ArgError(L, index, t.FullName);
        }

        public static object CheckUnityObject(IntPtr L, int index, Type t) { return CheckObject(L, index, t); }
        public static object CheckVarObject(IntPtr L, int index, Type t) { return CheckObject(L, index, t); }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        public static string CheckString(IntPtr L, int index)
        {
            Lua lua = LuaDLL.Of(L);
            switch (lua.Type(index))
            {
                case LuaType.Nil: return null;
                case LuaType.String: case LuaType.Number: return lua.ToString(index, false);
                default: throw LuaDLL.ArgError(L, index, "string");
            }
        }

        /// <summary>Strings and numbers as text, other values as tostring shows them, nil as null.</summary>
        public static string ToString(IntPtr L, int index)
        {
            Lua lua = LuaDLL.Of(L);
            LuaType t = lua.Type(index);
            if (t == LuaType.Nil || t == LuaType.None) return null;
            return ToDisplayString(L, index);
        }

        internal static string ToDisplayString(IntPtr L, int index)
        {
            Lua lua = LuaDLL.Of(L);
            switch (lua.Type(index))
            {
                case LuaType.Nil: case LuaType.None: return "nil";
                case LuaType.Boolean: return lua.ToBoolean(index) ? "true" : "false";
                case LuaType.Number:
                    if (lua.IsInteger(index)) return lua.ToIntegerX(index).Value.ToString();
                    return lua.ToNumberX(index).Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case LuaType.String: return lua.ToString(index, false);
                case LuaType.UserData: object o = ToObject(L, index); return o != null ? o.ToString() : "userdata";
                case LuaType.Table: object v = ToValueTable(L, index); return v != null ? v.ToString() : "table: " + lua.ToPointer(index).ToString("x");
                default: return lua.TypeName(lua.Type(index)) + ": " + lua.ToPointer(index).ToString("x");
            }
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int index)
        {
            return LuaDLL.Of(L).Type(index) == LuaType.Function ? new LuaFunction(State(L), index) : null;
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int index)
        {
            LuaType t = LuaDLL.Of(L).Type(index);
            if (t == LuaType.Nil) return null;
            if (t != LuaType.Function) throw LuaDLL.ArgError(L, index, "function");
            return new LuaFunction(State(L), index);
        }

        public static LuaTable CheckLuaTable(IntPtr L, int index)
        {
            LuaType t = LuaDLL.Of(L).Type(index);
            if (t == LuaType.Nil) return null;
            if (t != LuaType.Table) throw LuaDLL.ArgError(L, index, "table");
            return new LuaTable(State(L), index);
        }

        public static object[] CheckObjectArray(IntPtr L, int index) { return CheckObjectArray<object>(L, index); }
        public static T[] CheckObjectArray<T>(IntPtr L, int index)
        {
            object o = ToObject(L, index);
            if (o == null) return null;
            if (o is T[] a) return a;
            if (o is LuaTable t) return (T[])ToArray(L, t, typeof(T));
            throw LuaDLL.ArgError(L, index, typeof(T).Name + "[]");
        }

        static Array ToArray(IntPtr L, LuaTable table, Type element)
        {
            object[] items = table.ToArray();
            Array r = Array.CreateInstance(element, items.Length);
            for (int i = 0; i < items.Length; i++)
            {
                object v = items[i];
                if (v is double d && element != typeof(object)) v = element.IsEnum ? Enum.ToObject(element, (long)d) : Convert.ChangeType(d, element);
                r.SetValue(v, i);
            }
            return r;
        }

        public static object[] ToParamsObject(IntPtr L, int start, int count)
        {
            if (count <= 0) return new object[0];
            object[] r = new object[count];
            for (int i = 0; i < count; i++) r[i] = ToVarObject(L, start + i);
            return r;
        }

        public static byte[] CheckByteBuffer(IntPtr L, int index)
        {
            Lua lua = LuaDLL.Of(L);
            switch (lua.Type(index))
            {
                case LuaType.Nil: return null;
                case LuaType.String: return lua.ToBuffer(index, false);
                case LuaType.UserData: if (ToObject(L, index) is byte[] b) return b; break;
            }
            throw LuaDLL.ArgError(L, index, "byte[]");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o != null ? o.ToString() : "null");
            return 1;
        }
    }

    public static class TypeChecker
    {
        /// <summary>True when each argument from begin on fits its type: nil fits reference and delegate types, a
        /// Lua function fits a delegate, a number fits numbers and enums, a table fits LuaTable, vectors and arrays.</summary>
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
                if (!CheckType(L, begin + i, types[i])) return false;
            return true;
        }

        public static bool CheckType(IntPtr L, int index, Type t)
        {
            Lua lua = LuaDLL.Of(L);
            if (t == typeof(object)) return lua.Type(index) != LuaType.None;
            switch (lua.Type(index))
            {
                case LuaType.Nil: return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
                case LuaType.Boolean: return t == typeof(bool);
                case LuaType.Number: return (t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr)) || t == typeof(decimal) || t.IsEnum || t == typeof(LayerMask);
                case LuaType.String: return t == typeof(string) || t == typeof(byte[]);
                case LuaType.Function: return typeof(Delegate).IsAssignableFrom(t) || t == typeof(LuaFunction);
                case LuaType.LightUserData: return t == typeof(IntPtr);
                case LuaType.Table:
                    object v = ToLua.ToValueTable(L, index);
                    return v != null ? t.IsInstanceOfType(v) : t == typeof(LuaTable) || t.IsArray || typeof(IList).IsAssignableFrom(t);
                case LuaType.UserData:
                    object o = ToLua.ToObject(L, index);
                    return o != null && t.IsInstanceOfType(o);
                default: return false;
            }
        }
    }
}
