using LuaInterface;

/// <summary>
/// Registers every wrap with Lua, each in the module of its namespace, base classes first.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        BaseWrap.Register(L);
        ManagerWrap.Register(L);
        ItemBaseVectorLineWrap.Register(L);
        MorphClipWrap.Register(L);
        PlayMarkerDataWrap.Register(L);
        TimeLineCtrlOptionWrap.Register(L);
        TrackWrap.Register(L);
        UIObjectWrap.Register(L);
        L.BeginModule("Lyric");
        Lyric_KLyricDataWrap.Register(L);
        Lyric_KRCPlayerWrap.Register(L);
        Lyric_KWordDataWrap.Register(L);
        L.EndModule();
        L.BeginModule("Pomelo");
        L.BeginModule("DotNetClient");
        Pomelo_DotNetClient_NetWorkStateWrap.Register(L);
        L.EndModule();
        L.BeginModule("WebClient");
        Pomelo_WebClient_NetWorkStateWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.BeginModule("UnityEngine");
        UnityEngine_LogTypeWrap.Register(L);
        L.EndModule();
        L.BeginModule("zaltefen");
        zaltefen_ZalteFenOrderInfoWrap.Register(L);
        L.EndModule();
        L.EndModule();
    }
}
