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
        using (ExceptionLog log = new ExceptionLog())
        {
            Program.Main(new[] { dir, "1" });
            if (log.Message != null) throw new LuaException(log.Message);
        }
        return AppFacade.Instance.GetManager<LuaManager>("LuaManager").State;
    }

    /// <summary>Runs a Lua chunk and returns its first result.</summary>
    public static object Eval(this LuaState lua, string chunk)
    {
        object[] r = lua.DoString(chunk);
        return r.Length > 0 ? r[0] : null;
    }
}

/// <summary>While it lives, holds the last exception the engine logs.</summary>
public sealed class ExceptionLog : System.IDisposable
{
    public string Message;

    public ExceptionLog() { Debug.Logged += OnLog; }
    void OnLog(string message, LogType type) { if (type == LogType.Exception) Message = message; }
    public void Dispose() { Debug.Logged -= OnLog; }
}
