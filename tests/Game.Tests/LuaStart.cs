using System.IO;
using LuaFramework;
using LuaInterface;
using UnityEngine;

/// <summary>Starts the game as the host does, on a Lua folder holding the given Main.lua and files.</summary>
public static class LuaStart
{
    public static string Folder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "lua-" + Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static LuaState Run(string mainLua, string dir = null)
    {
        dir = dir ?? Folder();
        File.WriteAllText(Path.Combine(dir, "Main.lua"), mainLua);
        Engine.Reset();
        string error = null;
        System.Action<string, LogType> onLog = (m, t) => { if (t == LogType.Exception) error = m; };
        Debug.Logged += onLog;
        try { Program.Main(new[] { dir, "1" }); }
        finally { Debug.Logged -= onLog; }
        if (error != null) throw new LuaException(error);
        return AppFacade.Instance.GetManager<LuaManager>("LuaManager").State;
    }

    /// <summary>Runs a Lua chunk and returns its first result.</summary>
    public static object Eval(this LuaState lua, string chunk)
    {
        object[] r = lua.DoString(chunk);
        return r.Length > 0 ? r[0] : null;
    }
}
