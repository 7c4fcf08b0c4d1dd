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
        L.BeginModule("LuaFramework");
        LuaFramework_LuaMonoBehaviourWrap.Register(L);
        LuaFramework_LuaStateMachineBehaviourWrap.Register(L);
        LuaFramework_PomeloClientExWrap.Register(L);
        LuaFramework_UpdateEventCodeWrap.Register(L);
        LuaFramework_UpdateManagerWrap.Register(L);
        LuaFramework_WebPomeloClientExWrap.Register(L);
        L.EndModule();
        DanceStageWrap.Register(L);
        FileUtilsWrap.Register(L);
        ItemBaseVectorLineWrap.Register(L);
        LuaIKBehaviourWrap.Register(L);
        LuaWindowWrap.Register(L);
        MorphClipWrap.Register(L);
        PickPhotoTypeWrap.Register(L);
        PickPhotoUtilWrap.Register(L);
        PlatformStateWrap.Register(L);
        PlayMarkerDataWrap.Register(L);
        RecordSdkWrap.Register(L);
        TimeLineCtrlOptionWrap.Register(L);
        TrackWrap.Register(L);
        UIObjectWrap.Register(L);
        UnityThreadHelperWrap.Register(L);
        UtilExWrap.Register(L);
        VersionConfigWrap.Register(L);
        WebFileDownloadToFileWrap.Register(L);
        L.BeginModule("WebFileDownloadToFile");
        WebFileDownloadToFile_ERROR_CODEWrap.Register(L);
        WebFileDownloadToFile_WebFileDownloadTaskInfoWrap.Register(L);
        L.EndModule();
        WebUploadToFileServerWrap.Register(L);
        L.BeginModule("FairyGUI");
        FairyGUI_FairyGUIEffectWrap.Register(L);
        FairyGUI_FairyGUIHelperWrap.Register(L);
        FairyGUI_ImageWrap.Register(L);
        FairyGUI_MovieClipWrap.Register(L);
        FairyGUI_UIPainterWrap.Register(L);
        L.BeginModule("Utils");
        FairyGUI_Utils_HtmlParseOptionsWrap.Register(L);
        L.EndModule();
        L.EndModule();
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
        UnityEngine_LocationInfoWrap.Register(L);
        UnityEngine_LocationServiceStatusWrap.Register(L);
        UnityEngine_LogTypeWrap.Register(L);
        L.EndModule();
        L.BeginModule("zaltefen");
        zaltefen_ZalteFenListenerWrap.Register(L);
        zaltefen_ZalteFenOrderInfoWrap.Register(L);
        L.EndModule();
        L.EndModule();
    }
}
