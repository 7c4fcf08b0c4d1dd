namespace LuaFramework
{
    /// <summary>
    /// What the update steps report: failures first, then each step's progress.
    /// </summary>
    public enum UpdateEventCode
    {
        NotFindLocalVersion,
        URLRequreFail,
        VersionAnalyseFail,
        Invaild,
        DownloadFail,
        CheckFail,
        NotEnoughSpace,
        CreateFileFail,
        UnzipFail,
        VersionAnalyseSuccess,
        ConfigVersionGeted,
        ResVersionGeted,
        UnzipStart,
        UnzipFinish,
        PkgUpdateTips,
        PkgOpenURL,
        PkgDownload,
        PkgJumpNotice,
        PkgUpdateStart,
        PkgUpdateFail,
        PkgUpdateFinish,
        ConfigTabelUpdateStart,
        ConfigTabelUpdateFail,
        ConfigTableUpdateFinish,
        ConfigTableUnzipStart,
        ConfigTableUnzipFinish,
        NewResFound,
        ResUpdateStart,
        ResUpdateFail,
        ResUpdateFinish,
        ResUnzipStart,
        ResUnzipFinish,
        OBBUpdateStart,
        OBBUpdateFinish,
        NewConfigFound,
        AllStepFinish
    }

    /// <summary>
    /// The startup check's result: up to date, new config, new resources, or no answer.
    /// </summary>
    public enum CheckEventCode
    {
        Finish,
        ConfigUpdate,
        ResourceUpdate,
        RequestFail
    }

    /// <summary>
    /// An asset-bundle dependency table.
    /// </summary>
    public interface IDependenceManifest
    {
        string ManifestName { get; }
        string[] GetAllDependencies(string assetBundleName);
    }
}

