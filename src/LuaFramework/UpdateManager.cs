/*
 * Runs a game's startup update sequence as a Unity component and reports every step through
 * onUpdateEvent as an event code plus a JSON string that always carries the current Flow. Execute
 * fetches a remote version JSON into m_versionConfigData and then chains through the package,
 * config-table and resource phases. It compares each remote version against version numbers kept
 * in cdv.txt, rpv.txt and crpv.txt, and hands each download to a WebFileDownload component. Some
 * phases stop and wait for the host to call StartUpdatePkg, StartUpdateConfig, BeginCheckAssetStep
 * or StartUpdateRes. The progress properties read whichever downloader the current phase created.
 * CheckUpdate and CheckAll parse the version JSON into a local object instead and answer through a
 * CheckFinishDelegate.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJson;
using MyJSON;
using System.Text.RegularExpressions;

namespace LuaFramework
{
    /// <summary>
    /// Values stored in m_CurFlow; FileDownloadEvent uses them to decide whether a generic unzip
    /// event belongs to the config tables or to the resources, and every dispatched message reports
    /// them as "curFlow".
    /// </summary>
    public enum Flow
    {
        //版本比较阶段
        VersionCompare = 1,
        //更新程序包
        PkgUpdate = 2,
        //更新配置表
        ConfigTabelUpdate = 3,
        //更新资源
        ResUpdate = 4,
    }

    /// <summary>
    /// Game update management class.
    /// </summary>
    public class UpdateManager : Manager {

        /// <summary>
        /// Set to the remote config version once the config phase finishes, whether or not anything
        /// was downloaded.
        /// </summary>
        public static int M_ConfigVersion = 0;
        /// <summary>
        /// Set to the local resource version in DownLoadAsset, then raised to the remote ResVer in
        /// FinishCheckAssetStep.
        /// </summary>
        public static int M_ResVersion = 0;

        public delegate void OnUpdateEventDelegate(UpdateEventCode eventCode, string message);
        /// <summary>
        /// 更新事件回调
        /// </summary>
        public OnUpdateEventDelegate onUpdateEvent;

        /// <summary>
        /// 检测结果回调
        /// delegate void CheckFinishDelegate(CheckEventCode code);
        /// </summary>
        public delegate void CheckFinishDelegate(CheckEventCode code);
        /// <summary>
        /// Kept only by CheckUpdate so its asynchronous success callback can report Finish;
        /// CheckAll uses its own parameter instead.
        /// </summary>
        private CheckFinishDelegate m_onCheckFinish;

        public delegate void CommonCallback(params object[] args);

        string m_VersionURL = string.Empty;

        /// <summary>
        /// Assigned only in FinishURLVersionStep, so every accessor and phase that reads it needs
        /// Execute's version request to have succeeded first.
        /// </summary>
        VersionConfigDataField m_versionConfigData;

        WebFileDownload m_PkgDownload;
        WebFileDownload m_ConfigDataDownload;
        /// <summary>
        /// Holds only the resource patches that still need downloading, in ascending patch order;
        /// they are fetched one at a time, starting at m_CurResIndex.
        /// </summary>
        List<WebFileDownload> m_ResDownloadList;
        WebFileDownload m_OBBDownload;

        /// <summary>
        /// Installed package version given to Execute, compared against the remote PackagesVersion.
        /// </summary>
        int m_PkgVersion;

        long m_ConfigSize;
        long m_PkgSize;

        int m_CurResIndex;
        long m_ResTotalSize;
        /// <summary>
        /// Byte total of the patches already finished, added in OnGetResURLFileSucess; the running
        /// patch's bytes are added separately in M_ResTotalDownloadPercent.
        /// </summary>
        long m_ResCurDownloadSize;

        /// <summary>
        /// Time.time of the last successful CheckAll or of reaching FinishAllStep.
        /// </summary>
        public float M_CheckTime
        {
            get;
            private set;
        }
  
        Flow m_CurFlow = Flow.VersionCompare;
        public Flow M_CurFlow
        {
            get { return m_CurFlow; }
        }
        /// <summary>
        /// Like the other accessors over m_versionConfigData, this throws until the version JSON
        /// has been parsed.
        /// </summary>
        public int M_ResourceVersion
        {
            get { return m_versionConfigData.ResVer; }
        }

        public long M_PkgSize
        {
            get { return m_PkgSize; }
        }

        public long M_ConfigSize
        {
            get { return m_ConfigSize; }
        }

        public int M_CurResIndex
        {
            get { return m_CurResIndex; }
        }
        public long M_ResTotalSize
        {
            get { return m_ResTotalSize; }
        }
        /// <summary>
        /// These per-patch accessors index m_ResDownloadList with m_CurResIndex, so they need
        /// DownLoadAsset to have filled the list and fail on an empty one.
        /// </summary>
        public float M_ResCurDownloadPrecent
        {
            get { return m_ResDownloadList[m_CurResIndex].M_CurDownloadPercent; }
        }
        public float M_UnzipCurDownloadPrecent
        {
            get { return m_ResDownloadList[m_CurResIndex].M_UnzipCurDownloadPrecent; }
        }
        public bool M_IsStartUnzip
        {
            get { return m_ResDownloadList[m_CurResIndex].M_IsStartUnzip;}
        }
        public int M_iResDownloadSpeed
        {
            get { return m_ResDownloadList[m_CurResIndex].M_iDownloadpeed; }
        }
        /// 当前总体下载进度
        public float M_ResTotalDownloadPercent
        {
            get 
            {
                if (m_ResTotalSize == 0)
                    return 0;
                // Finished patches plus the running one's progress, over the total; e.g. total
                // 1000, finished 400, current 100 gives 0.5.
                return ((m_ResCurDownloadSize + m_ResDownloadList[m_CurResIndex].M_CurDownloadSize) * 1f) / m_ResTotalSize;
            }
        }

        public int M_ResPatchCount
        {
            get { return m_ResDownloadList.Count; }
        }

        /// <summary>
        /// The package accessors need BeginPackageVersionStep to have created m_PkgDownload
        /// (download method 2).
        /// </summary>
        public float M_PkgCurDownloadPercent
        {
            get { return m_PkgDownload.M_CurDownloadPercent; }
        }

        public int M_iPkgSDownloadpeed
        {
            get { return m_PkgDownload.M_iDownloadpeed; }
        }

        public float M_OBBCurDownloadPercent
        {
            get { return m_OBBDownload.M_CurDownloadPercent; }
        }

        public int M_OBBDownloadpeed
        {
            get { return m_OBBDownload.M_iDownloadpeed; }
        }

        public int M_ConfigDataDownloadSpeed
        {
            get { return m_ConfigDataDownload.M_iDownloadpeed; }
        }

        /// <summary>
        /// The config accessors need CheckConfigDataVersion to have found a newer config version
        /// and created m_ConfigDataDownload.
        /// </summary>
        public float M_ConfigDataDownloadPercent
        {
            get { return m_ConfigDataDownload.M_CurDownloadPercent; }
        }
        public float M_ConfigDataUnzipCurDownloadPrecent
        {
            get { return m_ConfigDataDownload.M_UnzipCurDownloadPrecent; }
        }
        
        /// <summary>
        /// 是否使用企业微信
        /// </summary>
        public int M_useBDC
        {
            get { return m_versionConfigData.useBDC; }
        }

        /// <summary>
        /// 是否使用webSocket 2web 1kbe 3 游戏微信
        /// </summary>
        public int M_webSocket
        {
            get { return m_versionConfigData.webSocket; }
        }

        /// <summary>
        /// 资源的加载方式
        /// </summary>
        public int M_loadType
        {
            get { return m_versionConfigData.loadType; }
        }

        /// <summary>
        /// 分渠道的唯一标识
        /// </summary>
        public string M_AppChannelId
        {
            get { return m_versionConfigData.appChannelId; }
        }
        /// <summary>
        /// Static, so it outlives any one component; OnDestroy empties it.
        /// </summary>
        public static Dictionary<string, long> contentLengthTable = new Dictionary<string, long>();

        void Awake()
        {
        }

        void Start(){
        }

        private void FixedUpdate()
        {
        }


        private void OnDestroy()
        {
            UpdateManager.contentLengthTable.Clear();
        }

        /// <summary>
        /// 获取文本内容
        /// </summary>
        private IEnumerator GetFileText(string filePath, CommonCallback callback) {
            // Stays null when the request fails, and callers read a null array as "no local
            // version file".
            object[] param = null; 
  
            using (WWW www = new WWW(filePath)) {
                yield return www;                  
                if (www.error == null)
                {
                    // The text is copied out before the using block disposes the WWW, so the
                    // callback can still use it.
                    param = new object[1] { www.text };
                }
            }
            callback(param);
        }

        /// <summary>
        /// 获取本地文件内容
        /// </summary>
        private IEnumerator GetFileTextGroup(string[] filePaths, CommonCallback callback)
        {
            // Only two slots, so at most two paths can be passed; a failed read leaves "-1" in its
            // slot instead of null.
            object[] param = new object[2] { string.Empty, string.Empty };
            for (int i = 0; i < filePaths.Length; i++)
            {
                var filePath = filePaths[i];
                using (WWW www = new WWW(filePath))
                {
                    yield return www;
                    if (www.error == null)
                    {
                        param[i] = www.text;
                    }
                    else
                    {
                        param[i] = "-1";
                    }
                    
                }
            }
            callback(param);
        }

        #region 检测熟读
        void RequestURLCommon(string url, CommonCallback nextSucessFun, CommonCallback nextFailFun) {
            // The callback receives [url, data] when the task returned bytes; otherwise the
            // failure callback receives [url, response code, error string]. A missing callback
            // silently drops that result.
            WebRequestUtil.Request(url, (task) => {
                byte[] data = task.Data;
                if (data != null)
                {
                    if (nextSucessFun != null)
                    {
                        var param = new object[2] { url, data };
                        Debug.Log("RequestURLCommon Sucess:" + url + "    " + Time.realtimeSinceStartup);
                        nextSucessFun(param);
                    }
                }
                else
                {
                    if (nextFailFun != null)
                    {
                        var param = new object[3] { url, task.ResponseCode, task.ErrorString };
                        Debug.Log("RequestURLCommon Failure:" + url + "    " + Time.realtimeSinceStartup);
                        nextFailFun(param);
                    }
                }
            }, 2, 10f);
        }

        ////请求URL发上物理问题的回调
        private void OnRequestURLCommonFailure(params object[] args)
        {
            Debug.Log("RequestURLVersionFailure:" + Time.realtimeSinceStartup);
            DispatchUpdateEvent(UpdateEventCode.URLRequreFail);
        }

        
        private int GetConfigVer() {
            string localPath = GetConfigLocalVersionName();
            // Reads the config version last written to cdv.txt under Util.DataRoot, the same file
            // CheckConfigDataVersion hands to the config downloader.
            return WebFileUtil.ReadIntFromFile(localPath);       
        }

        int GetStreamVer()
        {
            // The value comes from a fixed string, so this returns 4000 and the fallback 0 is not
            // reached.
            string streamVer = "4000";
            int ver = 0;
            if (int.TryParse(streamVer, out ver))
            {
                return ver;
            }
            return 0;
        }

        enum ResCheckState {
            None = 0,
            //资源不合法
            ResInvalid = 1,
            //发现新资源
            NewResFound = 2,
        }

        /// <summary>
        /// 资源文件是否合法，这儿简单去文件大小和md5判断文件是否合法
        /// </summary>
        bool CheckResValid(VersionConfigDataField configData, int resKey)
        {
            // A throwaway downloader is built with the same URLs, MD5 entry and target folder a
            // real patch download would use, so that CheckValid checks the local copy. It is
            // destroyed right after the check.
            var remoteDownload = gameObject.AddComponent<WebFileDownload>();
            string fileName = configData.GetResPatchFileName(resKey);
            remoteDownload.Init(configData.ResURL + fileName, configData.ResBackURL + fileName, configData.GetResPatchMD5(resKey), Util.DataPath, FileDownloadEvent);
            bool ret = remoteDownload.CheckValid();
            GameObject.Destroy(remoteDownload);
            return ret;
        }

        ResCheckState CheckResource(VersionConfigDataField checkConfigData, int streamVer, out List<string> invalidList)
        {
            var configDataPatchesObj = checkConfigData.ResPatches;
            // Maps each patch file name to its key, for keys with streamVer < key <= ResVer; e.g.
            // streamVer 4000, ResVer 4003 and patches 4000, 4001, 4003 keep 4001 and 4003.
            var needCopyResFileDic = new Dictionary<string, int>();

            foreach (KeyValuePair<string, SimpleJSON.JSONNode> item in configDataPatchesObj)
            {
                int resKey = int.Parse(item.Key);
                if (resKey <= streamVer || resKey > checkConfigData.ResVer)
                    continue;

                var fileName = checkConfigData.GetResPatchFileName(resKey);
                needCopyResFileDic[fileName] = resKey;
            }

            string searchFolder = Util.DataPath;
            // Always assigned, even when the folder is missing, so callers can read it for every
            // result.
            invalidList = new List<string>();
            if (Directory.Exists(searchFolder))
            {
                DirectoryInfo folder = new DirectoryInfo(searchFolder);
                List<int> localResKeys = new List<int>();
                foreach (FileInfo file in folder.GetFiles())
                {
                    string fileName = file.Name;
                    // Only BD<number>.dat files take part; other files in DataPath are left alone.
                    Match c = Regex.Match(fileName, @"^BD(\d+).dat$");
                    if (c.Success)
                    {
                        if (needCopyResFileDic.ContainsKey(fileName))
                        {
                            int resKey = needCopyResFileDic[fileName];
                            //原始资源包合法
                            if (!CheckResValid(checkConfigData, resKey))
                            {
                                invalidList.Add(file.FullName);
                            }
                            // A present but failing patch is still counted as local here, because
                            // the ResInvalid return below runs before the missing-patch check.
                            localResKeys.Add(resKey);
                        }
                        else
                        {
                            //出现陌生的资源，先删除
                            invalidList.Add(file.FullName);
                        }
                    }
                }

                // Invalid files take priority, so one bad file yields ResInvalid even if needed
                // patches are also missing.
                if (invalidList.Count > 0)
                {
                    return ResCheckState.ResInvalid;
                }

                foreach (var item in needCopyResFileDic)
                {
                    if (!localResKeys.Contains(item.Value))
                    {
                        //有资源增量文件需要下载
                        return ResCheckState.NewResFound;
                    }
                }

            }
            else if (needCopyResFileDic.Count > 0)
            {
                //资源文件夹不存在，说明有新的资源增量文件需要下载
                return ResCheckState.NewResFound;
            }
            return ResCheckState.None;
        }

        void DeleteResource(string filePath) {

            // Removes the patch file and its ".dcf" sibling, each only if it exists.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            string fileDcfPath = filePath + ".dcf";
            if (File.Exists(fileDcfPath))
            {
                File.Delete(fileDcfPath);
            }
        }

        ////请求URL完成的分析回调
        private void CheckRequest(string checkURL,CommonCallback nextSucessFun,CommonCallback nextFailFun) {
            RequestURLCommon(checkURL, (args) => {
                // RequestURLCommon reaches this success path only with non-null data.
                byte[] data = (byte[])args[1];
                if (data != null)
                {
                    var versionData = System.Text.Encoding.UTF8.GetString(data);
                    // Parsed into a fresh object, so a check never replaces the
                    // m_versionConfigData used by the Execute flow.
                    VersionConfigDataField versionConfigData = new VersionConfigDataField();
                    bool b = versionConfigData.Init(JsonMapper.ToObject(versionData));
                    if (b)
                    {
                        //URLRequreSuccess
                        if (nextSucessFun != null)
                        {
                            var fnParam = new object[2] { checkURL, versionConfigData };
                            nextSucessFun(fnParam);
                            // The return happens only after a success callback has run; a failed
                            // Init falls through to the VersionAnalyseFail branch.
                            return;
                        }
                    }
                }
                //VersionAnalyseFail
                if (nextFailFun != null)
                {
                    var fnParam = new object[2] { checkURL, UpdateEventCode.VersionAnalyseFail };
                    nextFailFun(fnParam);
                }
            }, (args) => {
                if (nextFailFun != null)
                {
                    // Failure callbacks always get [url, UpdateEventCode], which the callers cast
                    // from args[1].
                    var fnParam = new object[2] { checkURL, UpdateEventCode.URLRequreFail };
                    nextFailFun(fnParam);
                }
            });
        }

        /// <summary>
        /// 检查配置表和资源的更新，此时资源尚未被解压
        /// </summary>
        public void CheckUpdate(string checkURL,CheckFinishDelegate checkFinish)
        {
            Debug.LogError("checkURL = " + checkURL);
            // Stored in the field because the result arrives later, through the request callback.
            m_onCheckFinish = checkFinish;
            CheckRequest(checkURL, (args) => {
                VersionConfigDataField versionConfigData = (VersionConfigDataField)args[1];

                int streamVer = GetStreamVer();
                List<string> invalidList = null;
                var state = CheckResource(versionConfigData, streamVer, out invalidList);
                // Only invalid files are acted on: they are deleted, and missing patches
                // (NewResFound) are ignored here. The caller is told Finish either way.
                if (state == ResCheckState.ResInvalid) {
                    foreach (var invalidPath in invalidList) {
                        DeleteResource(invalidPath);
                    }
                }

                if (m_onCheckFinish != null) {
                    m_onCheckFinish(CheckEventCode.Finish);
                }
            }, (args) => {
                // A request or parse failure goes to onUpdateEvent, not to checkFinish.
                var eventcode = (UpdateEventCode)args[1];
                DispatchUpdateEvent(eventcode);
            });
        }

        /// <summary>
        /// 检查配置和资源是否发生了更新
        /// </summary>

        public void CheckAll(string checkURL,CheckFinishDelegate checkFinish)
        {
            CheckRequest(checkURL, (args) => {
                // Recorded only when the version JSON was fetched and parsed.
                M_CheckTime = Time.time;
                
                VersionConfigDataField versionConfigData = (VersionConfigDataField)args[1];

                //判断配置发生了变化没
                int configVer = GetConfigVer();
                //json文件的版本号
                int streamVer = GetStreamVer();
                // Config changes win: e.g. remote 12 against local 11 reports ConfigUpdate without
                // looking at resources.
                if (versionConfigData.ConfigDataVersion - configVer > 0)
                {
                    checkFinish(CheckEventCode.ConfigUpdate);
                    return;
                }
                //判断资源发生了变化没
                List<string> invalidList = null;
                var state = CheckResource(versionConfigData, streamVer,out invalidList);
                // ResInvalid and NewResFound both report ResourceUpdate, and nothing is deleted
                // here, unlike CheckUpdate.
                if(state != ResCheckState.None){
                    checkFinish(CheckEventCode.ResourceUpdate);
                    return;
                }

                checkFinish(CheckEventCode.Finish);
            }, (args) => {
                //请求URL失败的直接跳转到StreamingAssets目录下启动游戏
                checkFinish(CheckEventCode.RequestFail);
            });
        }
        #endregion

        public void Execute(string versionURL,int pkgVersion)
        {
            Debug.LogError("updateURL = " + versionURL);
            m_VersionURL = versionURL;
            m_PkgVersion = pkgVersion;
            // MonoBehaviour.Invoke finds the method by its name string, so renaming
            // BeginURLVersionStep breaks this call.
            Invoke("BeginURLVersionStep", 0.1f);
        }
        #region 版本比较阶段
        /// <summary>
        /// 请求在线的Version.xml文件内容
        /// </summary>
        private void BeginURLVersionStep() {
            m_CurFlow = Flow.VersionCompare;
            Debug.Log("BeginURLVersionStep:" + Time.realtimeSinceStartup);
            // A network failure ends the flow with URLRequreFail; success continues in
            // FinishURLVersionStep.
            RequestURLCommon(m_VersionURL, FinishURLVersionStep, OnRequestURLCommonFailure);
        }

        /// <summary>
        /// 请求在线的Version.xml文件内容
        /// </summary>
        private void FinishURLVersionStep(params object[] args) {

            Debug.Log("FinishURLVersionStep:" + Time.realtimeSinceStartup);
            byte[] data = (byte[])args[1];
            if (data != null)
            {
                var versionData = System.Text.Encoding.UTF8.GetString(data);
                m_versionConfigData = new VersionConfigDataField();
                // Replaces any earlier version data, so the later phases all read this response.
                bool b = m_versionConfigData.Init(JsonMapper.ToObject(versionData));
                if (b == false)
                {
                    DispatchUpdateEvent(UpdateEventCode.VersionAnalyseFail);
                    return;
                }
                DispatchUpdateEvent(UpdateEventCode.VersionAnalyseSuccess);
                BeginPackageVersionStep();
            }
        }
        #endregion

        #region 程序包
        /// <summary>
        /// 程序包阶段1
        /// </summary>
        private void BeginPackageVersionStep() {
            m_CurFlow = Flow.PkgUpdate;
            Debug.Log("BeginPackageVersionStep：" + m_versionConfigData.PackagesVersion + "  " + m_PkgVersion + " " +m_versionConfigData.PackagesMethod +"    "+ Time.realtimeSinceStartup);
            // None of the switch branches go on to FinishPackageVersionStep, so the config and
            // resource phases only follow when no newer package exists. A PackagesMethod outside
            // 0–3 dispatches nothing.
            if (m_versionConfigData.PackagesVersion > m_PkgVersion)
            {
                switch(m_versionConfigData.PackagesMethod){
                    // 0代表弹出框
                    case 0:
                        Debug.Log("Popup");
                        DispatchUpdateEvent(UpdateEventCode.PkgUpdateTips);
                        break;
                    // 1代表直接跳转
                    case 1:
                        Debug.Log("JumpTo 1");
                        JsonObject message = new JsonObject();
                        message["packageURL"] = m_versionConfigData.PackagesURL;
                        DispatchUpdateEvent(UpdateEventCode.PkgOpenURL, message);
                        break;
                    // 2代表直接下载
                    case 2:
                        Debug.Log("BeginDownloadPackage:" + m_versionConfigData.PackagesURL + "    " + Time.realtimeSinceStartup);
                        //BeginDownloadPackage
                        var pkgDownloadInfo = m_versionConfigData.PackagesDownloadInfo;
                        m_PkgSize = pkgDownloadInfo.GetSize();

                        var downloadFolder = WebFileUtil.GetDownloadPackageDir();
                        m_PkgDownload = gameObject.AddComponent<WebFileDownload>();
                        // The package has no backup URL, and its file goes to the package download
                        // folder.
                        m_PkgDownload.Init(m_versionConfigData.PackagesURL, string.Empty, pkgDownloadInfo, downloadFolder, FileDownloadEvent);
                        // If a valid package file is already on disk, the download is skipped and
                        // installation starts at once. Otherwise PkgDownload is reported and the
                        // flow waits for StartUpdatePkg.
                        if (!m_PkgDownload.CheckValid())
                        {
                            DispatchUpdateEvent(UpdateEventCode.PkgDownload);
                        }
                        else
                        {
                            // Same shape FinishDownloadPkg reads: index 1 is the folder, index 2
                            // the file name.
                            object[] objs = new object[3]{
                                string.Empty,
                                downloadFolder,
                                m_PkgDownload.M_DownloadFileName
                            };
                            FinishDownloadPkg(objs);
                        }
                        break;
                    // 3点击下载安卓点击链接  IOS点击跳转
                    case 3:
                        Debug.Log("JumpTo 2");
                        DispatchUpdateEvent(UpdateEventCode.PkgJumpNotice);
                        break;
                }
            }
            else
            {
                FinishPackageVersionStep();
            }
        }

        public void StartUpdatePkg()
        {
            // Needs m_PkgDownload, which is created only when PackagesMethod is 2.
            m_PkgDownload.Begin(OnDownloadPackageSucess, OnDownloadPackageFailure);
            DispatchUpdateEvent(UpdateEventCode.PkgUpdateStart);
        }

        public void ClearPkgSDownloadpeed()
        {
            m_PkgDownload.ClearSDownloadpeed();
        }

        private void OnDownloadPackageSucess(params object[] objs)
        {
            FinishDownloadPkg(objs);
        }

        private void FinishDownloadPkg(params object[] objs)
        {
           DispatchUpdateEvent(UpdateEventCode.PkgUpdateFinish);
           // Expects objs[1] to be the folder and objs[2] the file name.
           string currentPathAndName = (string)objs[1];
           string downloadFileName = (string)objs[2];

           AndroidUtil.InstallAPK(currentPathAndName, downloadFileName);
        }
     
        
        /// <summary>
        /// 下载包错误回调
        /// </summary> 
        private void OnDownloadPackageFailure(params object[] objs)
        {
            DispatchUpdateEvent(UpdateEventCode.PkgUpdateFail);
        }

        private void FinishPackageVersionStep()
        {
            Debug.Log("FinishPackageVersionStep");
            string targetPath = WebFileUtil.GetDownloadPackageDir();
            if (Directory.Exists(targetPath))
            {
                // Any leftover package download is removed before the config phase starts.
                Directory.Delete(targetPath, true);
            }
            BeginGetConfigVersion();
        }
        #endregion

        #region 配置表检测阶段
        /// <summary>
        /// 获取在Updates文件夹里的配置表版本
        /// </summary>

        void BeginGetConfigVersion()
        {
            string localVerFile = "file:///" + GetConfigLocalVersionName();
            StartCoroutine(GetFileText(localVerFile, OnGetConfigVersion));
        }

        /// <summary>
        /// 获取在Updates文件夹里的配置表版本的回调
        /// </summary>

        void OnGetConfigVersion(params object[] objs)
        {
            // Null becomes 0 for the reported version; text that is not an integer makes int.Parse
            // throw.
            int localConfigDataVer = objs != null ? int.Parse((string)objs[0]) : 0;

            JsonObject message = new JsonObject();
            message["configVersion"] = localConfigDataVer;
            DispatchUpdateEvent(UpdateEventCode.ConfigVersionGeted, message);
            // Gets the same raw objs, where null means -1 rather than 0.
            CheckConfigDataVersion(objs);
            // Runs right away, without waiting for any config download the call above may have set
            // up.
            BeginGetResVersion();
        }


        /// <summary>
        /// 获取在Updates文件夹里的资源版本
        /// </summary>

        void BeginGetResVersion()
        {
            string localVerFile = "file:///" + GetUpdatedResVersionFileName();
            StartCoroutine(GetFileText(localVerFile, OnGetResVersion));
        }

        /// <summary>
        /// 获取在Updates文件夹里的资源版本的回调
        /// </summary>

        void OnGetResVersion(params object[] objs)
        {
            int streamVer = GetStreamVer();
            // A missing crpv.txt gives 0, which the Max below raises to 4000; a file holding 4005
            // gives 4005.
            int localResVersion = objs!=null?int.Parse((string)objs[0]):0;
            localResVersion = Math.Max(streamVer, localResVersion);

            JsonObject message = new JsonObject();
            message["resVersion"] = localResVersion;
            // Only reports the version; the resource download phase starts when the host calls
            // BeginCheckAssetStep.
            DispatchUpdateEvent(UpdateEventCode.ResVersionGeted, message);
        }

        /// <summary>
        /// 返回文件
        /// </summary>
        string GetConfigDataVersionName()
        {
            return Util.DataRoot + "cdv.txt";
        }

        string GetConfigStreamingVersionName()
        {
            return Util.StreamingAssetsPath() + "cdv.txt";
        }

        /// <summary>
        /// 更新包存放路径
        /// </summary>
        string GetConfigLocalVersionName()
        {
            string local_path = GetConfigDataVersionName();
            return local_path;
        }

        void CheckConfigDataVersion(params object[] objs)
        {
            Debug.Log("CheckConfigDataVersion    " + Time.realtimeSinceStartup);
            // Treating a missing file as -1 means any remote version of 0 or more triggers a
            // download.
            int localConfigDataVer = objs != null ? int.Parse((string)objs[0]) : -1;
            // E.g. remote 5 against local 4 gives 1 > 0, so the old download folder and extracted
            // tables are deleted before a new download is prepared.
            if (m_versionConfigData.ConfigDataVersion - localConfigDataVer > 0)
            {
                //删除StreamingAssets目录里包含的配置表下载文件和已经解压出来的，服务器的为新的
                string configTablesDir = WebFileUtil.GetDownloadConfigTabelsDir();
                if(Directory.Exists(configTablesDir)){
                    Directory.Delete(configTablesDir,true);
                }
                configTablesDir = Util.ConfigPath;
                if (Directory.Exists(configTablesDir))
                {
                    Directory.Delete(configTablesDir, true);
                }

                m_ConfigDataDownload = gameObject.AddComponent<WebFileDownload>();
                m_ConfigDataDownload.Init(m_versionConfigData.ConfigDataURL_1, m_versionConfigData.ConfigDataURL_2, m_versionConfigData.ConfigDataDownloadInfo, WebFileUtil.GetDownloadConfigTabelsDir(), FileDownloadEvent, Util.ConfigPath);
                // Passes the new version and the cdv.txt path, the file GetConfigVer and
                // BeginGetConfigVersion later read.
                m_ConfigDataDownload.InitVersionInfo(m_versionConfigData.ConfigDataVersion, GetConfigDataVersionName());

                m_ConfigSize = m_versionConfigData.ConfigDataDownloadInfo.GetSize();

                // The download does not start here; the flow waits for StartUpdateConfig.
                DispatchUpdateEvent(UpdateEventCode.NewConfigFound);
            }
            else
            {
                FinishConfigDataVersionStep(false);
            }
        }

        public void StartUpdateConfig()
        {
            // Set before Begin so FileDownloadEvent maps the unzip events to the config-table
            // codes.
            m_CurFlow = Flow.ConfigTabelUpdate;
            m_ConfigDataDownload.Begin(OnGetConfigDataURLFileSucess, OnGetConfigDataURLFileFailure);
            DispatchUpdateEvent(UpdateEventCode.ConfigTabelUpdateStart);
        }

        /// <summary>
        /// 检查配置表发生变更的回调
        /// </summary>
        private void FinishConfigDataVersionStep(bool isDownload)
        {
            Debug.Log("FinishConfigDataVersionStep    "+Time.realtimeSinceStartup);
         
            // Reached both after a successful download and when no download was needed.
            M_ConfigVersion = m_versionConfigData.ConfigDataVersion;
            DispatchUpdateEvent(UpdateEventCode.ConfigTableUpdateFinish);
        }

        private void OnGetConfigDataURLFileSucess(params object[] objs)
        {
            FinishConfigDataVersionStep(true);
        }

        private void OnGetConfigDataURLFileFailure(params object[] objs)
        {
            DispatchUpdateEvent(UpdateEventCode.ConfigTabelUpdateFail);
        }
        #endregion

       
        #region 资源包阶段
        void ClearRes()
        {
            string resPath = Util.DataPath;
            if (Directory.Exists(resPath))
            {
                // Wipes every downloaded resource patch in DataPath at once.
                Directory.Delete(resPath, true);
            }
        }

        string GetResVersionFileName()
        {
            // rpv.txt holds the base resource version, crpv.txt the version reached after the last
            // finished update.
            return Util.DataRoot + "rpv.txt";
        }

        string GetUpdatedResVersionFileName()
        {
            return Util.DataRoot + "crpv.txt";
        }

        /// <summary>
        /// 检查资源包发生变更
        /// </summary>
        public void BeginCheckAssetStep() {
            // Set here so the unzip events from the patch downloads are reported as resource
            // events.
            m_CurFlow = Flow.ResUpdate;
            string localVerFile = "file:///" + GetResVersionFileName();
            StartCoroutine(GetFileText(localVerFile, DownLoadAsset));
        }

        void FinishCheckAssetStep()
        {
            M_ResVersion = m_versionConfigData.ResVer;
            // Written so OnGetResVersion reports this version on a later run.
            WebFileUtil.SaveIntToFile(m_versionConfigData.ResVer, GetUpdatedResVersionFileName());
            FinishAllStep();
        }

        void DownLoadAsset(params object[] args)
        {
            int streamVer = GetStreamVer();
            // A missing rpv.txt gives -1, which is always below the stream version, so the branch
            // below runs.
            int localResVer = args!=null ? int.Parse((string)args[0]):-1;
            if (streamVer.Equals(-1))
            {
                DispatchUpdateEvent(UpdateEventCode.NotFindLocalVersion);
                return;
            }
            // A newer base version invalidates all patches; e.g. local -1 and stream 4000 wipe
            // DataPath and continue from 4000.
            if (streamVer > localResVer)
            {
                ClearRes();
                localResVer = streamVer;
                WebFileUtil.SaveIntToFile(streamVer, GetResVersionFileName());
            }
            
            //下载资源
            bool hasFullPatch = false;
            M_ResVersion = localResVer;
            if (m_versionConfigData.ResVer > localResVer)
            {
                if (m_ResDownloadList == null)
                    m_ResDownloadList = new List<WebFileDownload>();
                else
                    m_ResDownloadList.Clear();
                
                var resPatches = new List<int>();
                var patches = m_versionConfigData.ResPatches;
                foreach (KeyValuePair<string, SimpleJSON.JSONNode> item in patches)
                {
                    resPatches.Add(int.Parse(item.Key));
                }
                // Ascending order makes the downloads apply patch by patch, from the oldest up.
                resPatches.Sort((int x, int y) => { return x.CompareTo(y); });

                m_ResTotalSize = 0;
                //创建资源增量文件下载组建
                for (int i = 0; i < resPatches.Count; i++)
                {
                    // E.g. local 4000, ResVer 4003 and patches 4001–4003 give three candidates; if
                    // 4002 is already valid, only 4001 and 4003 are queued, and only their sizes
                    // are added.
                    if (resPatches[i] > localResVer && resPatches[i] <= m_versionConfigData.ResVer)
                    {
                        var resDownload = gameObject.AddComponent<WebFileDownload>();
                        InitResDownloadInfo(resPatches[i], resDownload);
                        if (!resDownload.CheckValid())
                        {
                            var patchMd5 = m_versionConfigData.GetResPatchMD5(resPatches[i]);
                            m_ResTotalSize += patchMd5.GetSize();
                            m_ResDownloadList.Add(resDownload);
                        }

                        // Records whether any patch key equals ResVer, even when that patch is
                        // already valid on disk.
                        if (!hasFullPatch)
                        {
                            hasFullPatch = resPatches[i] == m_versionConfigData.ResVer;
                        }
                    }
                }
                resPatches.Clear();
                resPatches = null;
            }
            
            if (m_ResDownloadList != null && m_ResDownloadList.Count > 0)
            {
                // With patches queued but no patch key equal to ResVer, the method returns without
                // dispatching any event.
                if(!hasFullPatch){
                    return;
                }

                Debug.LogError("m_ResTotalSize = " + m_ResTotalSize);
                DispatchUpdateEvent(UpdateEventCode.NewResFound);
            }
            else
            {
                // Nothing left to download, so the resource version is recorded as ResVer and the
                // flow finishes.
                FinishCheckAssetStep();
            }
        }

        public void StartUpdateRes()
        {
            // Needs a non-empty m_ResDownloadList; later patches are started one by one from
            // OnGetResURLFileSucess.
            m_CurResIndex = 0;
            m_ResDownloadList[m_CurResIndex].Begin(OnGetResURLFileSucess, OnGetResURLFileFailure);
            DispatchUpdateEvent(UpdateEventCode.ResUpdateStart);
        }

        private class ResDownloadInfo
        {
            public string FileName;
            public long FileSize;
            public string URL;
            public string BackURL;
            public string MD5;
            public string ZipFullName;
            public long UnzipFileSize;
        }

        void InitResDownloadInfo(int key,WebFileDownload resDld)
        {
            var fileName = m_versionConfigData.GetResPatchFileName(key);
            // Same URL, MD5 and folder construction as CheckResValid, so validity checks and
            // downloads agree on the file.
            resDld.Init(m_versionConfigData.ResURL + fileName, m_versionConfigData.ResBackURL+fileName, m_versionConfigData.GetResPatchMD5(key), Util.DataPath, FileDownloadEvent);
        }

        public void ClearResSpeed()
        {
            m_ResDownloadList[m_CurResIndex].ClearSDownloadpeed();
        }

        private void OnGetResURLFileSucess(params object[] objs)
        {
            if (m_CurResIndex + 1 < m_ResDownloadList.Count)
            {
                // The finished patch's bytes are banked before advancing, so the total percent
                // does not fall back when the next patch starts at zero.
                m_ResCurDownloadSize += m_ResDownloadList[m_CurResIndex].M_DownloadFileSize;
                m_CurResIndex++;
                m_ResDownloadList[m_CurResIndex].Begin(OnGetResURLFileSucess, OnGetResURLFileFailure);
            }
            else
            {
                FinishDownloadRes();
            }
        }

        void FinishDownloadRes()
        {
            DispatchUpdateEvent(UpdateEventCode.ResUpdateFinish);
            FinishCheckAssetStep();
        }

        private void OnGetResURLFileFailure(params object[] objs)
        {
            // The chain stops at the failing patch; the later patches are not started.
            DispatchUpdateEvent(UpdateEventCode.ResUpdateFail);
        }
        #endregion

        #region obb包
        void BeginOBBStep() {
           
        }

        private void FinishOBBStep()
        {
            // Moves on to the resource phase after the OBB step.
            BeginCheckAssetStep();
        }

        private void OnDownloadOBBSucess(params object[] objs)
        {
            FinishOBBStep();
        }

        private void OnDownloadOBBFailure(params object[] objs)
        {
            Debug.Log("OnDownloadOBBFailure");
            // Expects the event code at objs[1], as in the CheckRequest failure arrays.
            UpdateEventCode code = (UpdateEventCode)objs[1];
            DispatchUpdateEvent(code);
        }

        //清除下载缓存
        void EmptyDirectory(string source,string fileNotDel) {
            Debug.Log("Empty Dir: " + source);

            // Files equal to fileNotDel or its ".dcf" sibling are kept; subfolders are not
            // touched.
            string fileDcfPath = fileNotDel + ".dcf";
            if(!Directory.Exists(source)){
                Debug.LogError("Can Not empty " + source);
            }
            else{
                foreach (string path in Directory.GetFiles(source)) {

                    string pathUse = path.Replace("\\", "/");
                    // The kept names are compared with the path exactly as Directory.GetFiles
                    // returns it, before backslashes are turned into forward slashes.
                    if (!fileNotDel.Equals(path) && !fileDcfPath.Equals(path))
                    {
                        Debug.Log("del file:" + pathUse);
                        File.Delete(pathUse);
                    }
                }
            }
        }

        public void ClearOBBDownloadpeed()
        {
            m_OBBDownload.ClearSDownloadpeed();
        }
        #endregion

        #region 更新完毕阶段
        /// <summary>
        /// 更新完毕
        /// </summary>
        void FinishAllStep()
        {
            M_CheckTime = Time.time;
            // Final event of the Execute flow.
            DispatchUpdateEvent(UpdateEventCode.AllStepFinish);
        }
        #endregion

        /// <summary>
        /// 更新事件回调
        /// </summary>
        void FileDownloadEvent(UpdateEventCode eventCode, string message) {
            // Passed to every WebFileDownload. It turns the generic unzip start and finish codes
            // into config or resource codes based on m_CurFlow, drops them in the other flows, and
            // passes every other code through unchanged.
            switch (eventCode)
            {
                case UpdateEventCode.UnzipStart:
                    if (m_CurFlow == Flow.ConfigTabelUpdate){
                        DispatchUpdateEvent(UpdateEventCode.ConfigTableUnzipStart);
                    }
                    else if (m_CurFlow == Flow.ResUpdate)
                    {
                        DispatchUpdateEvent(UpdateEventCode.ResUnzipStart);
                    }
                    break;
                case UpdateEventCode.UnzipFinish:
                    if (m_CurFlow == Flow.ConfigTabelUpdate)
                    {
                        DispatchUpdateEvent(UpdateEventCode.ConfigTableUnzipFinish);
                    }
                    else if (m_CurFlow == Flow.ResUpdate)
                    {
                        DispatchUpdateEvent(UpdateEventCode.ResUnzipFinish);
                    }
                    break;
                default:
                    DispatchUpdateEvent(eventCode);
                    break;
            }
        }

        void DispatchUpdateEvent(UpdateEventCode eventCode,JsonObject message = null)
        {
            Debug.LogError(eventCode);
            if (onUpdateEvent != null)
            {
                // A message passed in by the caller is changed in place by adding curFlow.
                message = message != null ? message : new JsonObject();
                message["curFlow"] = m_CurFlow;
                // The flow is serialized into the JSON string, so listeners can tell which phase
                // the event came from.
                onUpdateEvent(eventCode, message.ToString());
            }
        }
    }
}
