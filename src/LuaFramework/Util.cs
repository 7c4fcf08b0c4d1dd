using System;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// The folders the game reads and writes, given by the platform's IUtilEx.
    /// </summary>
    public interface IUtilEx
    {
        string DataPath { get; }
        string ConfigPath { get; }
        string AppContentPath();
    }

    /// <summary>
    /// Folders, logging and calls into Lua.
    /// </summary>
    public static class Util
    {
        /// <summary>Set by the start (AppMain).</summary>
        public static IUtilEx utilEx;

        /// <summary>The writable root, ending with '/'.</summary>
        public static string DataRoot
        {
            get { return Application.persistentDataPath + "/"; }
        }

        public static string AppDataRoot
        {
            get { return Application.persistentDataPath; }
        }

        public static string DataPath
        {
            get { return utilEx.DataPath; }
        }

        public static string ConfigPath
        {
            get { return utilEx.ConfigPath; }
        }

        /// <summary>The packed content's folder: the IUtilEx's, else the streaming assets.</summary>
        public static string AppContentPath()
        {
            return utilEx.AppContentPath() ?? StreamingAssetsPath();
        }

        public static string StreamingAssetsPath()
        {
            return Application.streamingAssetsPath + "/";
        }

        /// <summary>DataPath as a URL.</summary>
        public static string GetRelativePath()
        {
            return "file://" + DataPath;
        }

        /// <summary>Calls the Lua function module.func with the arguments and returns its results (null without Lua).</summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaManager luaMgr = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
            if (luaMgr == null) return null;
            return luaMgr.CallFunction(module + "." + func, args);
        }

        public static void Log(string str)
        {
            Debug.Log(str);
        }

        public static void LogError(string str)
        {
            Debug.LogError(str);
        }

        public static void LogException(Exception e)
        {
            Debug.LogException(e);
        }
    }
}
