/*
 * Each test starts the game on a generated Main.lua through LuaStart.Run and then probes the live
 * Lua state with Eval or DoString. Together they check that generated wraps are registered under
 * their namespaces and that wrong calls surface as Lua error strings. They also check that Lua
 * functions become cached delegates and that Util.CallMethod reaches a Lua module function.
 */
using System;
using System.Linq;
using System.Reflection;
using LuaFramework;
using LuaInterface;
using Xunit;

public class LuaStartTests
{
    [Fact]
    public void TheStartRunsMainWhichReachesAWrap()
    {
        // Main runs during startup, so result is already set when Eval reads it.
        LuaInterface.LuaState lua = LuaStart.Run("function Main() result = Lyric.KRCPlayer.H2V('ab') end");
        Assert.Equal("a\nb", lua.Eval("return result"));
    }

    [Fact]
    public void EveryWrapInTheBuildIsRegisteredInItsModule()
    {
        LuaInterface.LuaState lua = LuaStart.Run("function Main() end");
        // Every type named "...Wrap" with a public static Register is expected to be reachable
        // from _G. Its name minus the 4-letter suffix is tried two ways: every '_' as a dot
        // ("A_B_C" gives "A.B.C"), or only the first ('A.B_C'). With no underscore, IndexOf is -1,
        // so the second form is the name unchanged.
        var missing = typeof(LuaBinder).Assembly.GetTypes()
            .Where(t => t.Name.EndsWith("Wrap") && t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static) != null)
            .Select(t => t.Name.Substring(0, t.Name.Length - 4))
            .Where(name => !Found(lua, name.Replace('_', '.')) && !Found(lua, name.Substring(0, name.IndexOf('_') + 1).Replace('_', '.') + name.Substring(name.IndexOf('_') + 1)))
            .ToList();
        Assert.Empty(missing);
        Assert.Equal(true, lua.Eval("return UnityEngine.LogType.IntToEnum(2) == UnityEngine.LogType.Warning and tostring(UnityEngine.LogType.Warning) == 'Warning'"));
        // The two NetWorkState enums share a short name and must stay separate tables.
        Assert.Equal(true, lua.Eval("return Pomelo.DotNetClient.NetWorkState ~= Pomelo.WebClient.NetWorkState"));
    }

    static bool Found(LuaInterface.LuaState lua, string path)
    {
        // rawget walks _G one dotted segment at a time without triggering __index. Once a segment
        // is missing, t stays nil for the rest of the walk.
        return (bool)lua.Eval("local t = _G for p in ('" + path + "'):gmatch('[^.]+') do t = t and rawget(t, p) end return t ~= nil");
    }

    [Fact]
    public void LuaGetsTheRegisteredManagersThroughLuaHelperEx()
    {
        // Main fetches both managers, registers a leave-end callback and calls leave. The test
        // expects that callback to store -1 in left.
        LuaInterface.LuaState lua = LuaStart.Run(
            "function Main() cm = LuaFramework.LuaHelperEx.GetCameraManager() pm = LuaFramework.LuaHelperEx.GetPomeloManager()\n" +
            "  cm:addLeaveEndEvent(function(id) left = id end) cm:leave() end");
        // Assert.Same requires Lua to hold the same C# manager object that C# gets.
        Assert.Same(LuaHelperEx.GetCameraManager(), lua.Eval("return cm"));
        Assert.Same(LuaHelperEx.GetPomeloManager(), lua.Eval("return pm"));
        Assert.Equal(-1.0, lua.Eval("return left"));
        // pcall returns false plus the message, and select(2, ...) keeps only the message.
        Assert.Contains("no overload for method takes '1' arguments", (string)lua.Eval("return select(2, pcall(LuaFramework.LuaHelperEx.GetUpdateManager, 1))"));
    }

    [Fact]
    public void AWrongCallIsALuaErrorWithTheWrapsMessage()
    {
        string dir = LuaStart.Folder();
        LyricTests.WriteKrc(dir, LyricTests.Text);
        // The player built in Main is reused by the method-call check below.
        LuaInterface.LuaState lua = LuaStart.Run("function Main() player = Lyric.KRCPlayer.New('" + dir + "/song.krc') end", dir);
        Assert.Contains("invalid arguments to ctor method: Lyric.KRCPlayer.New", (string)lua.Eval("return select(2, pcall(Lyric.KRCPlayer.New, 1, 2))"));
        Assert.Contains("no overload for method takes '0' arguments", (string)lua.Eval("return select(2, pcall(Lyric.KRCPlayer.H2V))"));
        // The player fills argument #1 of the method call, so the bad time value is reported as
        // #2.
        Assert.Contains("bad argument #2 (number expected, got string)", (string)lua.Eval("return select(2, pcall(player.OnUpdate, player, 'x'))"));
        // A C# exception thrown inside the constructor reaches Lua with its type name in the
        // message.
        Assert.Contains("FileNotFoundException", (string)lua.Eval("return select(2, pcall(Lyric.KRCPlayer.New, 'no-such.krc'))"));
        Assert.Contains("read-only", (string)lua.Eval("return select(2, pcall(function() UnityEngine.LogType.Log = 1 end))"));
    }

    [Fact]
    public void LuaFunctionsBecomeDelegatesThatCallBackIntoLua()
    {
        string dir = LuaStart.Folder();
        LyricTests.WriteKrc(dir, LyricTests.Text);
        LuaInterface.LuaState lua = LuaStart.Run(
            "function Main() player = Lyric.KRCPlayer.New('" + dir + "/song.krc')\n" +
            "  seen = {} player.KWordChanged = function(w) seen[#seen + 1] = w.word end end", dir);
        // With the shared Text's -100 offset, 1100 and 1600 are the times of "Hel" and "lo".
        Assert.Equal("Hel|lo", lua.Eval("player:OnUpdate(1100) player:OnUpdate(1600) return table.concat(seen, '|')"));
        // An error raised in the Lua callback propagates through OnUpdate and is caught by pcall.
        Assert.Contains("boom", (string)lua.Eval("player.KWordChanged = function() error('boom') end return select(2, pcall(player.OnUpdate, player, 2100))"));

        LuaFunction f = lua.GetFunction("Main");
        Delegate d = DelegateFactory.CreateDelegate(typeof(Action<Lyric.KWordData>), f);
        // Two separate GetFunction lookups of Main must yield the same delegate instance for the
        // same delegate type.
        Assert.Same(d, DelegateFactory.CreateDelegate(typeof(Action<Lyric.KWordData>), lua.GetFunction("Main")));
        Assert.Equal(f, ((LuaDelegate)d.Target).func);
        // A delegate type the factory does not support raises LuaException.
        Assert.Throws<LuaException>(() => DelegateFactory.CreateDelegate(typeof(Func<Uri>), f));
    }

    [Fact]
    public void UtilCallMethodCallsALuaModuleFunction()
    {
        LuaStart.Run("probe = {} function probe.add(a, b) return a + b, 'sum' end function Main() end");
        // 2 + 3.5 gives 5.5, and both Lua results come back as a double and a string. A missing
        // function gives null rather than an empty array.
        object[] r = Util.CallMethod("probe", "add", 2, 3.5);
        Assert.Equal(new object[] { 5.5, "sum" }, r);
        Assert.Null(Util.CallMethod("probe", "missing"));
    }
}
