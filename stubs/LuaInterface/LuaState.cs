// Stand-in for the ToLua runtime (LuaInterface), written over the KeraLua package (Lua 5.4): the Lua
// state, module/class/enum registration for the project's *Wrap classes, and the table of C#
// objects that Lua holds as userdata.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        /// <summary>
        /// Vector2, Vector3 and Color built at the end of this script have only New, tostring and
        /// field-by-field equality, so Lua code in this stub that adds or scales them, or calls
        /// methods such as Normalize, fails. ToLua's own Lua-side Vector2, Vector3 and Color define
        /// those operators and methods.
        /// </summary>
        const string Bootstrap = @"
local ERR, gc, print = ...
local rawget, rawset, rawequal, setmetatable, error, tostring = rawget, rawset, rawequal, setmetatable, error, tostring
local pack, unpack = table.pack, table.unpack
local tolua = {}
local classes = {}
_G.print = print
function tolua.wrap(f)
  return function(...)
    local r = pack(f(...))
    if r.n > 0 and rawequal(r[1], ERR) then error(r[2], 2) end
    return unpack(r, 1, r.n)
  end
end
local function lookup(c, k, obj)
  while c do
    local v = rawget(c, k)
    if v ~= nil then return v end
    local i = classes[c]
    if not i then return nil end
    local g = i.get[k]
    if g then return g(obj) end
    c = i.base
  end
end
local function assign(c, k, obj, v)
  while c do
    local i = classes[c]
    if not i then return false end
    local s = i.set[k]
    if s then s(obj, v) return true end
    c = i.base
  end
  return false
end
function tolua.module(parent, name)
  local m = rawget(parent, name)
  if m == nil then m = {} rawset(parent, name, m) end
  return m
end
function tolua.class(module, name)
  local cls = tolua.module(module, name)
  local info = {get = {}, set = {}, name = name}
  classes[cls] = info
  cls.__index = function(obj, k) return lookup(cls, k, obj) end
  cls.__newindex = function(obj, k, v)
    if not assign(cls, k, obj, v) then error(""field or property '"" .. tostring(k) .. ""' does not exist in "" .. name, 2) end
  end
  cls.__gc = gc
  setmetatable(cls, {
    __index = function(t, k) return lookup(t, k, t) end,
    __newindex = function(t, k, v) if not assign(t, k, t, v) then rawset(t, k, v) end end,
  })
  return cls, info.get, info.set
end
function tolua.setbase(cls, base) classes[cls].base = base end
function tolua.indexer(cls, f)
  local index = cls.__index
  cls.__index = function(obj, k) if type(k) == 'number' then return f(obj, k) end return index(obj, k) end
end
function tolua.readonly(name)
  return function() error(""property '"" .. name .. ""' is read-only"", 2) end
end
local function value(mt, fields)
  mt.__index = mt
  mt.__tostring = function(v) local s = {} for i, f in ipairs(fields) do s[i] = tostring(v[f]) end return '(' .. table.concat(s, ', ') .. ')' end
  mt.__eq = function(a, b) for _, f in ipairs(fields) do if a[f] ~= b[f] then return false end end return true end
  mt.New = function(...) local v, a = {}, {...} for i, f in ipairs(fields) do v[f] = a[i] or (f == 'a' and 1 or 0) end return setmetatable(v, mt) end
  return mt
end
Vector2 = value({}, {'x', 'y'})
Vector3 = value({}, {'x', 'y', 'z'})
Color = value({}, {'r', 'g', 'b', 'a'})
return tolua
";

        static readonly Dictionary<IntPtr, LuaState> mainStates = new Dictionary<IntPtr, LuaState>();
        static readonly KeraLua.LuaFunction dispatch = Dispatch;

        internal readonly Lua lua;
        readonly IntPtr L;
        readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeHandles = new Stack<int>();
        readonly Dictionary<object, int> handles = new Dictionary<object, int>(new Identity());
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> metaCache = new Dictionary<Type, int>();
        readonly Dictionary<Type, Type> baseTypes = new Dictionary<Type, Type>();
        readonly List<int> moduleStack = new List<int>();
        readonly List<LuaBaseRef> delayed = new List<LuaBaseRef>();
        readonly List<string> searchPaths = new List<string>();
        internal int errRef, toluaRef, uboxRef, vector2Ref, vector3Ref, colorRef;
        int clsRef, getRef, setRef;
        Type currentType;

        public LuaState()
        {
            lua = new Lua(true);
            lua.Encoding = System.Text.Encoding.UTF8;
            L = lua.Handle;
            LuaDLL.Add(lua);
            lock (mainStates) mainStates[L] = this;

            lua.NewTable(); errRef = lua.Ref(LuaRegistry.Index);
            lua.NewTable(); lua.NewTable(); lua.PushString("v"); lua.SetField(-2, "__mode"); lua.SetMetaTable(-2);
            uboxRef = lua.Ref(LuaRegistry.Index);
            if (lua.LoadString(Bootstrap, "tolua") != LuaStatus.OK) throw new LuaException(lua.ToString(-1, false));
            PushRef(errRef);
            PushRaw(Collect);
            PushRaw(Print);
            if (lua.PCall(3, 1, 0) != LuaStatus.OK) throw new LuaException(lua.ToString(-1, false));
            toluaRef = lua.Ref(LuaRegistry.Index);
            vector2Ref = GlobalRef("Vector2"); vector3Ref = GlobalRef("Vector3"); colorRef = GlobalRef("Color");

            BeginModule(null);
            BeginModule("System");
            BeginClass(typeof(object), null, "Object");
            RegFunction("__tostring", ToLua.op_ToString);
            EndClass();
            // C# arrays: Length, arr[i] (from 0, as in C#), ToTable (a Lua list from 1) and tostring.
            BeginClass(typeof(Array), typeof(object));
            RegVar("Length", ArrayLength, null);
            RegFunction("ToTable", ArrayToTable);
            RegFunction("__tostring", ToLua.op_ToString);
            EndClass();
            PushRef(toluaRef); lua.GetField(-1, "indexer"); lua.Remove(-2);
            PushRef(classRefs[typeof(Array)]);
            PushFunction(ArrayItem);
            lua.PCall(2, 0, 0);
            EndModule();
            BeginModule("LuaInterface");
            BeginClass(typeof(EventObject), typeof(object));
            RegFunction("__add", EventAdd);
            RegFunction("__sub", EventSub);
            EndClass();
            EndModule();
            EndModule();
        }

        int GlobalRef(string name) { lua.GetGlobal(name); return lua.Ref(LuaRegistry.Index); }
        internal void PushRef(int r) { lua.RawGetInteger(LuaRegistry.Index, r); }

        /// <summary>The state that owns this state or coroutine pointer.</summary>
        public static LuaState Get(IntPtr ptr)
        {
            lock (mainStates)
            {
                if (mainStates.TryGetValue(ptr, out LuaState s)) return s;
                Lua main = LuaDLL.Of(ptr).MainThread;
                return main != null && mainStates.TryGetValue(main.Handle, out s) ? s : null;
            }
        }

        public IntPtr Handle { get { return L; } }

        public void Start() { LinkBases(); }

        /// <summary>Adds a folder where DoFile and require look for scripts.</summary>
        public void AddSearchPath(string path)
        {
            path = Path.GetFullPath(path);
            if (searchPaths.Contains(path)) return;
            searchPaths.Insert(0, path);
            lua.GetGlobal("package");
            lua.GetField(-1, "path");
            string old = lua.ToString(-1, false);
            lua.Pop(1);
            lua.PushString(Path.Combine(path, "?.lua") + ";" + Path.Combine(path, "?", "init.lua") + ";" + old);
            lua.SetField(-2, "path");
            lua.Pop(1);
        }

        public string FindFile(string fileName)
        {
            if (File.Exists(fileName)) return Path.GetFullPath(fileName);
            foreach (string p in searchPaths)
            {
                string f = Path.Combine(p, fileName);
                if (File.Exists(f)) return f;
                if (File.Exists(f + ".lua")) return f + ".lua";
            }
            return null;
        }

        public object[] DoFile(string fileName)
        {
            string path = FindFile(fileName);
            if (path == null) throw new LuaException("cannot open " + fileName);
            return Run(File.ReadAllBytes(path), "@" + path);
        }

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            return Run(System.Text.Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        object[] Run(byte[] chunk, string name)
        {
            int top = lua.GetTop();
            if (lua.LoadBuffer(chunk, name) != LuaStatus.OK)
            {
                string err = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(err);
            }
            return PCall(top, 0);
        }

        /// <summary>Calls the function below the nargs arguments on top of the stack (above oldTop), returning its results.</summary>
        internal object[] PCall(int oldTop, int nargs)
        {
            lua.GetGlobal("debug"); lua.GetField(-1, "traceback"); lua.Remove(-2);
            int handler = oldTop + 1;
            lua.Insert(handler);
            LuaStatus status = lua.PCall(nargs, -1, handler);
            if (status != LuaStatus.OK)
            {
                string err = lua.ToString(-1, false);
                lua.SetTop(oldTop);
                throw new LuaException(err);
            }
            int n = lua.GetTop() - handler;
            object[] r = new object[n];
            for (int i = 0; i < n; i++) r[i] = ToLua.ToVarObject(L, handler + 1 + i);
            lua.SetTop(oldTop);
            return r;
        }

        /// <summary>A global function by name; dots walk into tables ("module.func"). Null when there is none.</summary>
        public LuaFunction GetFunction(string name)
        {
            int top = lua.GetTop();
            lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                if (lua.Type(-1) != LuaType.Table) { lua.SetTop(top); return null; }
                lua.PushString(part);
                lua.RawGet(-2);
                lua.Remove(-2);
            }
            LuaFunction f = lua.Type(-1) == LuaType.Function ? new LuaFunction(this, -1) : null;
            lua.SetTop(top);
            return f;
        }

        public LuaTable GetTable(string name)
        {
            lua.GetGlobal(name);
            LuaTable t = lua.Type(-1) == LuaType.Table ? new LuaTable(this, -1) : null;
            lua.Pop(1);
            return t;
        }

        public void DelayDispose(LuaBaseRef r) { if (r != null) delayed.Add(r); }

        /// <summary>Releases the references handed to DelayDispose and runs a Lua collection step.</summary>
        public void Collect()
        {
            foreach (LuaBaseRef r in delayed.ToArray()) r.Dispose();
            delayed.Clear();
            lua.GarbageCollector(LuaGC.Collect, 0);
        }

        public void Dispose()
        {
            lua.Close();
            lock (mainStates) mainStates.Remove(L);
            LuaDLL.Forget(L);
        }

        // ---- registration -------------------------------------------------------------------

        public void BeginModule(string name)
        {
            if (name == null) { lua.PushGlobalTable(); moduleStack.Add(lua.Ref(LuaRegistry.Index)); return; }
            CallTolua("module", 1, moduleStack[moduleStack.Count - 1], name);
            moduleStack.Add(lua.Ref(LuaRegistry.Index));
        }

        public void EndModule()
        {
            lua.Unref(LuaRegistry.Index, moduleStack[moduleStack.Count - 1]);
            moduleStack.RemoveAt(moduleStack.Count - 1);
        }

        /// <summary>Pushes tolua[fn] called with a table reference and a string; leaves nresults on the stack.</summary>
        void CallTolua(string fn, int nresults, int tableRef, string arg)
        {
            PushRef(toluaRef);
            lua.GetField(-1, fn);
            lua.Remove(-2);
            PushRef(tableRef);
            lua.PushString(arg);
            if (lua.PCall(2, nresults, 0) != LuaStatus.OK) throw new LuaException(lua.ToString(-1, false));
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            currentType = t;
            if (name == null) name = t.Name;
            int i = name.IndexOf('`');
            if (i >= 0) name = name.Substring(0, i);
            CallTolua("class", 3, moduleStack[moduleStack.Count - 1], name);
            setRef = lua.Ref(LuaRegistry.Index);
            getRef = lua.Ref(LuaRegistry.Index);
            lua.PushCopy(-1);
            clsRef = lua.Ref(LuaRegistry.Index);
            classRefs[t] = lua.Ref(LuaRegistry.Index);
            if (baseType != null) baseTypes[t] = baseType;
            metaCache.Clear();
        }

        public void EndClass()
        {
            LinkBase(currentType);
            lua.Unref(LuaRegistry.Index, clsRef);
            lua.Unref(LuaRegistry.Index, getRef);
            lua.Unref(LuaRegistry.Index, setRef);
            currentType = null;
        }

        public void BeginEnum(Type t)
        {
            BeginClass(t, null);
            RegFunction("__tostring", ToLua.op_ToString);
        }
        public void EndEnum() { EndClass(); }

        /// <summary>A table of static functions and fields (no instances).</summary>
        public void BeginStaticLibs(string name) { BeginClass(typeof(StaticLib), null, name); }
        public void EndStaticLibs() { EndClass(); classRefs.Remove(typeof(StaticLib)); }
        sealed class StaticLib { }

        public void RegFunction(string name, LuaCSFunction func)
        {
            PushRef(clsRef);
            lua.PushString(name);
            PushFunction(func);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            PushRef(getRef);
            lua.PushString(name);
            if (get != null) PushFunction(get); else lua.PushNil();
            lua.RawSet(-3);
            lua.Pop(1);
            PushRef(setRef);
            lua.PushString(name);
            if (set != null) PushFunction(set);
            else { PushRef(toluaRef); lua.GetField(-1, "readonly"); lua.Remove(-2); lua.PushString(name); lua.PCall(1, 1, 0); }
            lua.RawSet(-3);
            lua.Pop(1);
        }

        public void RegConstant(string name, double value)
        {
            PushRef(clsRef);
            lua.PushString(name);
            lua.PushNumber(value);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        /// <summary>Pushes a C# function as a Lua function that raises the wrap's errors in Lua.</summary>
        internal void PushFunction(LuaCSFunction f)
        {
            PushRef(toluaRef);
            lua.GetField(-1, "wrap");
            lua.Remove(-2);
            PushRaw(f);
            lua.PCall(1, 1, 0);
        }

        /// <summary>Pushes the C# function itself (its errors come back as the ERR marker and a message).</summary>
        void PushRaw(LuaCSFunction f)
        {
            functions.Add(f);
            lua.PushInteger(functions.Count - 1);
            lua.PushCClosure(dispatch, 1);
        }

        static int Dispatch(IntPtr ptr)
        {
            Lua l = LuaDLL.Of(ptr);
            LuaState state = Get(ptr);
            LuaCSFunction f = state.functions[(int)l.ToIntegerX(Lua.UpValueIndex(1)).Value];
            LuaDLL.pendingError = null;
            int n;
            try { n = f(ptr); }
            catch (Exception e) { n = LuaDLL.toluaL_exception(ptr, e); }
            string err = LuaDLL.pendingError;
            if (err == null) return n;
            LuaDLL.pendingError = null;
            l.SetTop(0);
            state.PushRef(state.errRef);
            l.PushString(err);
            return 2;
        }

        /// <summary>Links each class to the nearest registered class above it (bases may be registered later or not at all).</summary>
        void LinkBases() { foreach (Type t in new List<Type>(classRefs.Keys)) LinkBase(t); }
        void LinkBase(Type t)
        {
            if (t == null || t == typeof(object) || !classRefs.ContainsKey(t)) return;
            baseTypes.TryGetValue(t, out Type b);
            if (b == null) b = t.BaseType;
            int baseRef = b != null ? MetaRef(b) : 0;
            if (baseRef == 0) return;
            PushRef(toluaRef); lua.GetField(-1, "setbase"); lua.Remove(-2);
            PushRef(classRefs[t]);
            PushRef(baseRef);
            lua.PCall(2, 0, 0);
        }

        /// <summary>The class table of the type or its nearest registered base type (System.Object at worst).</summary>
        internal int MetaRef(Type t)
        {
            if (metaCache.TryGetValue(t, out int r)) return r;
            for (Type x = t; x != null; x = baseTypes.TryGetValue(x, out Type bt) && bt != null ? bt : x.BaseType)
                if (classRefs.TryGetValue(x, out r)) { metaCache[t] = r; return r; }
            return classRefs.TryGetValue(typeof(object), out r) ? r : 0;
        }

        // ---- objects --------------------------------------------------------------------------

        /// <summary>Pushes a C# object as userdata; the same object (or equal boxed value) gives the same userdata.</summary>
        internal void PushUserData(object o)
        {
            if (!handles.TryGetValue(o, out int h))
            {
                h = freeHandles.Count > 0 ? freeHandles.Pop() : objects.Count;
                if (h == objects.Count) objects.Add(o); else objects[h] = o;
                handles[o] = h;
            }
            PushRef(uboxRef);
            if (lua.RawGetInteger(-1, h) == LuaType.UserData) { lua.Remove(-2); return; }
            lua.Pop(1);
            IntPtr block = lua.NewUserData(4);
            Marshal.WriteInt32(block, h);
            PushRef(MetaRef(o.GetType()));
            lua.SetMetaTable(-2);
            lua.PushCopy(-1);
            lua.RawSetInteger(-3, h);
            lua.Remove(-2);
        }

        internal object ToUserData(int index)
        {
            IntPtr block = lua.ToUserData(index);
            if (block == IntPtr.Zero || lua.Type(index) != LuaType.UserData) return null;
            int h = Marshal.ReadInt32(block);
            return h >= 0 && h < objects.Count ? objects[h] : null;
        }

        /// <summary>__gc of every class: frees the handle unless the object was pushed again meanwhile.</summary>
        static int Collect(IntPtr ptr)
        {
            LuaState s = Get(ptr);
            Lua l = LuaDLL.Of(ptr);
            IntPtr block = l.ToUserData(1);
            if (block == IntPtr.Zero) return 0;
            int h = Marshal.ReadInt32(block);
            s.PushRef(s.uboxRef);
            LuaType t = l.RawGetInteger(-1, h);
            l.Pop(2);
            if (t != LuaType.Nil || h >= s.objects.Count || s.objects[h] == null) return 0;
            s.handles.Remove(s.objects[h]);
            s.objects[h] = null;
            s.freeHandles.Push(h);
            return 0;
        }

        static int Print(IntPtr ptr)
        {
            Lua l = LuaDLL.Of(ptr);
            int n = l.GetTop();
            string[] parts = new string[n];
            for (int i = 1; i <= n; i++) parts[i - 1] = ToLua.ToDisplayString(ptr, i);
            UnityEngine.Debug.Log(string.Join("\t", parts));
            return 0;
        }

        static int ArrayLength(IntPtr ptr)
        {
            LuaDLL.Of(ptr).PushInteger(((Array)ToLua.CheckObject(ptr, 1, typeof(Array))).Length);
            return 1;
        }
        static int ArrayItem(IntPtr ptr)
        {
            Array a = (Array)ToLua.CheckObject(ptr, 1, typeof(Array));
            ToLua.Push(ptr, a.GetValue((int)LuaDLL.luaL_checknumber(ptr, 2)));
            return 1;
        }
        static int ArrayToTable(IntPtr ptr)
        {
            Array a = (Array)ToLua.CheckObject(ptr, 1, typeof(Array));
            Lua l = LuaDLL.Of(ptr);
            l.CreateTable(a.Length, 0);
            for (int i = 0; i < a.Length; i++) { ToLua.Push(ptr, a.GetValue(i)); l.RawSetInteger(-2, i + 1); }
            return 1;
        }

        static int EventAdd(IntPtr ptr) { return EventOpFor(ptr, EventOp.Add); }
        static int EventSub(IntPtr ptr) { return EventOpFor(ptr, EventOp.Sub); }
        static int EventOpFor(IntPtr ptr, EventOp op)
        {
            try
            {
                EventObject ev = (EventObject)ToLua.CheckObject(ptr, 1, typeof(EventObject));
                ev.op = op;
                ev.func = ToLua.CheckLuaFunction(ptr, 2);
                ToLua.Push(ptr, ev);
                return 1;
            }
            catch (Exception e) { return LuaDLL.toluaL_exception(ptr, e); }
        }

        /// <summary>Reference identity for objects, value equality for boxed values.</summary>
        sealed class Identity : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b)
            {
                if (ReferenceEquals(a, b)) return true;
                return a != null && b != null && a.GetType().IsValueType && a.GetType() == b.GetType() && a.Equals(b);
            }
            public int GetHashCode(object o) { return o.GetType().IsValueType ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o); }
        }
    }
}
