using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Owns the Lua state: binds every wrap, runs Main.lua from the Lua folder and calls its Main().
    /// </summary>
    public class LuaManager : Manager
    {
        /// <summary>The folder of the Lua scripts (the host sets it; by default DataRoot/lua).</summary>
        public static string luaPath;

        LuaState lua;

        public LuaState State { get { return lua; } }

        void Awake()
        {
            lua = new LuaState();
            lua.AddSearchPath(luaPath ?? Util.DataRoot + "lua");
            LuaBinder.Bind(lua);
            DelegateFactory.Init();
            lua.Start();
        }

        public void InitStart()
        {
            lua.DoFile("Main.lua");
            CallFunction("Main");
        }

        public object[] CallFunction(string funcName, params object[] args)
        {
            LuaFunction func = lua.GetFunction(funcName);
            if (func == null) return null;
            try
            {
                return func.Call(args);
            }
            finally
            {
                func.Dispose();
            }
        }

        void OnDestroy()
        {
            if (lua != null) lua.Dispose();
            lua = null;
        }
    }
}
