/*
 * Downloads one file from a primary URL with an optional backup, then unzips it when the URL ends
 * in "zip". It reports progress through public properties and update events. Init must run first:
 * it stores the URLs, starts a HEAD request for the size, derives the file name and builds the
 * first downloader. Begin then drives a chain of steps: a polling download coroutine, a check
 * step, an optional unzip on a worker thread, and the final step that saves the version number and
 * calls the success callback. A failure at the download or unzip stage goes to StepInterrupt,
 * which moves on to the next URL or reports the failure once the URLs run out.
 */
using System;
using System.IO;
using System.Threading;
using LuaFramework;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using static VersionConfigDataField;

public class WebFileDownload : MonoBehaviour
{

    /// <summary>
    /// Points at the next entry of m_URLGroup to try. BeginDownloadStep advances it after each
    /// attempt.
    /// </summary>
    private int m_iCurURLIndex = 0;
    private List<string> m_URLGroup = new List<string>();
    private FileDownloadInfo m_downloadInfo;
    private Int64 m_DownloadFileSize = 0;
    private string m_DownloadDir;
    private string m_UnzipDir;
    private string m_FileName;
    private string m_FileFullName;
    private float m_CurDownloadPercent;
    private int m_iDownloadpeed = 0;
    private float m_UnzipCurDownloadPrecent;
    private UpdateManager.CommonCallback m_FinalSucess;
    private UpdateManager.CommonCallback m_FinalFailure;
    private UpdateManager.OnUpdateEventDelegate m_UpdateEvent;
    private const string ZIP_EXTENSION = "zip";
    private bool m_bIsNeedUnzip = false;
    private int m_iVersionID = 0;
    private string m_iVersionFileName;
    WebFileDownloadToFile m_CurDownloader;
    bool m_bIsStartUnzip = false;



    public bool M_IsStartUnzip
    {
        get { return m_bIsStartUnzip; }
    }

    public float M_UnzipCurDownloadPrecent
    {
        get { return m_UnzipCurDownloadPrecent; }
    }

    public Int64 M_DownloadFileSize
    {
        get { return m_DownloadFileSize; }
    }

    public float M_CurDownloadPercent
    {
        get { return m_CurDownloadPercent; }
    }

    /// <summary>
    /// Derived from the file size and the progress fraction, for example 1,000,000 bytes at 0.25
    /// gives 250000. It stays 0 until the HEAD request reports a size.
    /// </summary>
    public int M_CurDownloadSize
    {
        get { return (int)(m_DownloadFileSize * m_CurDownloadPercent); }
    }

    public int M_iDownloadpeed
    {
        get { return m_iDownloadpeed; }
    }

    public string M_DownloadFileName
    {
        get { return m_FileName; }
    }

    public void ClearSDownloadpeed()
    {
        m_iDownloadpeed = 0;
    }

    public void Init(string url1, string url2, FileDownloadInfo downloadInfo, string downloadDir,
        UpdateManager.OnUpdateEventDelegate updateEvent, string unzipDir = null, string fileFullName="")
    {
        m_FileFullName = fileFullName;
        m_UpdateEvent = updateEvent;
        m_bIsNeedUnzip = false;
        m_URLGroup.Add(url1);
        // Compares the text after the last '.' with "zip", case-sensitively. "a.zip" matches but
        // "a.ZIP" does not. A URL with no '.' is compared as a whole.
        if (url1.Substring(url1.LastIndexOf(".") + 1).Equals(ZIP_EXTENSION))
        {
            m_bIsNeedUnzip = true;
        }

        if (!string.IsNullOrEmpty(url2) && url2 != string.Empty)
        {
            m_URLGroup.Add(url2);

            // A backup URL that differs from a zip primary is only logged. The unzip decision
            // still comes from url1.
            if ((m_bIsNeedUnzip && !url2.Substring(url2.LastIndexOf(".") + 1).Equals(ZIP_EXTENSION)) )
            {
                Debug.Log("url1,url2 is not similar: url1-" + url1 + " url2-" + url2);
            }
        }
        
        m_downloadInfo = downloadInfo;
        m_DownloadDir = downloadDir;
        m_UnzipDir = unzipDir;

        // The size arrives asynchronously, so m_DownloadFileSize can still be 0 when the download
        // starts. The backup URL is asked only when the primary answers with something other than
        // 200 or 206.
        WebRequestUtil.RequestHead(url1, (task) =>
        {
            if (task.ResponseCode == 200 || task.ResponseCode == 206)
            {
                m_DownloadFileSize = task.RequestContentLength;
            }
            else if (!string.IsNullOrEmpty(url2))
            {
                WebRequestUtil.RequestHead(url2, (taskBackup) =>
                {
                    if (taskBackup.ResponseCode == 200 || taskBackup.ResponseCode == 206)
                    {
                        m_DownloadFileSize = taskBackup.RequestContentLength;
                    }
                }, 3);
            }
        }, 3);

        // Later paths are built by plain concatenation of m_DownloadDir and m_FileName, so the
        // directory needs a trailing slash.
        if (!m_DownloadDir.EndsWith("/"))
        {
            m_DownloadDir += "/";
        }

        if (string.IsNullOrEmpty(m_FileFullName))
        {
            var strArray = url1.Split('/');
            m_FileName = strArray[strArray.Length - 1];
        }
        else
        {
            m_FileName = m_FileFullName;
        }

        // This first downloader gets both URLs. Downloaders for later attempts are built in
        // BeginDownloadStep with url2 left empty.
        m_CurDownloader = new WebFileDownloadToFile();
        m_CurDownloader.Init(url1, url2, Path.Combine(m_DownloadDir, m_FileName), m_downloadInfo.Info,
            delegate ()
            {
    
            }, null, 1);
    }

    public void InitVersionInfo(int ver, string path)
    {
        m_iVersionID = ver;
        m_iVersionFileName = path;
    }

    void DelDownloadFile()
    {
        if (Directory.Exists(m_DownloadDir))
        {
            Directory.Delete(m_DownloadDir, true);
        }
    }

    public void Begin(UpdateManager.CommonCallback sucess, UpdateManager.CommonCallback failure)
    {
        m_FinalSucess = sucess;
        m_FinalFailure = failure;
        BeginDownloadStep();
    }

    void UpdateEventMsg(UpdateEventCode code)
    {
        if (m_UpdateEvent != null)
        {
            m_UpdateEvent(code, null);
        }
    }

    void StepInterrupt(UpdateEventCode code, params object[] args)
    {
        Debug.Log("StepInterrupt UpdateEventCode: " + code.ToString());
        m_bIsStartUnzip = false;
        // The whole download directory is deleted recursively before another URL is tried. This
        // clears files left by an unzip that failed partway.
        if (code == UpdateEventCode.UnzipFail)
        {
            // if we want to retry, we have exclude unzip fail, because we also want to check files
            // have unzip before, but unzip fail at last
            // so we should always delete exist files
            DelDownloadFile();
        }

        // When URLs remain, the next one is tried. Otherwise the final failure callback fires only
        // for Invaild, and every other code is raised as an update event.
        if (m_iCurURLIndex < m_URLGroup.Count)
        {
            // not finish, continue
            BeginDownloadStep();
        }
        else
        {
            // complete failure
            if (code == UpdateEventCode.Invaild)
            {
                // on failure callback, param: msg
                if (m_FinalFailure != null)
                {
                    m_FinalFailure(args);
                }
            }
            else
            {
                UpdateEventMsg(code);
            }
        }
    }

    void BeginDownloadStep()
    {
        if (m_iCurURLIndex >= m_URLGroup.Count)
        {
            return;
        }
        string realDownloadUrl = m_URLGroup[m_iCurURLIndex];
        var nextUrl = "";
        // An empty URL entry only advances the index and returns, without starting a download.
        if (string.IsNullOrEmpty(realDownloadUrl)) {
            m_iCurURLIndex++;
            return;
        }
        // Index 0 reuses the downloader built in Init. Each later URL gets a fresh downloader that
        // writes to the same target path.
        if (m_iCurURLIndex > 0)
        {
            m_CurDownloader = new WebFileDownloadToFile();
            m_CurDownloader.Init(realDownloadUrl, string.Empty, System.IO.Path.Combine(m_DownloadDir, m_FileName), m_downloadInfo.Info,
                 delegate ()
                 {

                 }
                , null, 15);
        }

        m_CurDownloadPercent = 0;
        m_iDownloadpeed = 0;
        if (m_iCurURLIndex < m_URLGroup.Count)
        {
            nextUrl = m_URLGroup[m_iCurURLIndex];

        }

        // Success goes to the check step. Failure passes the error code, taken from arg[0], on to
        // StepInterrupt.
        StartCoroutine(DownloadFileCommon(realDownloadUrl, nextUrl, m_downloadInfo, OnDownloadProcessing, delegate(object[] arg)
        {
            FinishDownloadStep(arg);
        }, delegate(object[] arg)
        {
            StepInterrupt((UpdateEventCode)arg[0],arg);
        }, 3, 1));

        m_iCurURLIndex++;
    }

    void FinishDownloadStep(params object[] args)
    {
        var checkCode = (string) args[0];
        BeginCheckMD5Step(checkCode);
    }

    IEnumerator DownloadFileCommon(string url, string url2, FileDownloadInfo downloadInfo,
        WebFileUtil.OnProcessing progressDelegate, UpdateManager.CommonCallback nextSucessFun, 
        UpdateManager.CommonCallback nextFailFun, int maxFailure, float interval = 1)
    {
        Debug.Log("DownloadFileCommon Start:" + m_DownloadDir + m_FileName + "    " + Time.realtimeSinceStartup + "  " + url);
        bool isSucess = false;
        string checkCode = string.Empty;
        UpdateEventCode errCode = UpdateEventCode.Invaild;
        // Each frame the loop calls CheckTimeout, then either ends on IsDone or reports progress
        // and yields.
        m_CurDownloader.Begin();
        while (true)
        {
            m_CurDownloader.CheckTimeout();
            if (m_CurDownloader.IsDone)
            {
                if (m_CurDownloader.ErrorCode == WebFileDownloadToFile.ERROR_CODE.OK)
                {

                    // Forces the reported progress to 1 on success, so the percent reads full even
                    // if the last polled value was lower.
                    progressDelegate(1, 0);
                    isSucess = true;
                }
                else
                {
                    isSucess = false;
                    // An error code outside FAIL, FAIL_CHECKCODE and FAIL_CREATE_FILE leaves
                    // errCode at Invaild, which StepInterrupt routes to the final failure
                    // callback.
                    if (m_CurDownloader.ErrorCode == WebFileDownloadToFile.ERROR_CODE.FAIL)
                    {
                        errCode = UpdateEventCode.DownloadFail;
                    }
                    else if (m_CurDownloader.ErrorCode == WebFileDownloadToFile.ERROR_CODE.FAIL_CHECKCODE)
                    {
                        errCode = UpdateEventCode.CheckFail;
                    }
                    else if (m_CurDownloader.ErrorCode == WebFileDownloadToFile.ERROR_CODE.FAIL_CREATE_FILE)
                    {
                        errCode = UpdateEventCode.CreateFileFail;
                    }
                }
                break;
            }
            // Speed is truncated to an int before the integer division, so 5000 gives 4.
            progressDelegate(m_CurDownloader.Progress, (int)m_CurDownloader.Speed / 1024);
            yield return 1;
        }

        if (nextSucessFun != null && isSucess)
        {
            Debug.Log("DownloadFileCommon Sucess:" +m_DownloadDir+m_FileName +"    " + Time.realtimeSinceStartup);
            // checkCode is never filled in, so the check step always receives an empty string.
            object[] args = new object[] { checkCode, url, m_DownloadDir, m_FileName };
            nextSucessFun(args);
        }
        else if (nextFailFun != null && !isSucess)
        {
            Debug.Log("DownloadFileCommon Failure:" + m_DownloadDir + m_FileName + "    " + Time.realtimeSinceStartup);
            object[] args = new object[] { errCode, string.Empty };
            nextFailFun(args);
        }
    }

    void OnDownloadProcessing(float percent, int deltaSpeed)
    {
        m_CurDownloadPercent = percent;
        m_iDownloadpeed = deltaSpeed;
    }

    void BeginCheckMD5Step(string checkCode)
    {
        Debug.Log("CheckMD5AndUnzipFile:"+m_FileName+"    "+Time.realtimeSinceStartup);
        // Passes straight on without examining checkCode.
        FinishCheckMD5Step();
    }

    void FinishCheckMD5Step()
    {
        Debug.Log("FinishCheckMD5Step" + Time.realtimeSinceStartup);
        BeginUnzipStep();
    }

    void BeginUnzipStep()
    {
        if (!m_bIsNeedUnzip)
        {
            FinishUnzipStep();
        }
        else if (!CanUnzip())
        {
            StepInterrupt(UpdateEventCode.UnzipFail);
        }
        else if (!StorageUtil.HasEnoughStorage(GetUnzipSize()))
        {
            UpdateEventMsg(UpdateEventCode.NotEnoughSpace);
        }
        else
        {
            StartCoroutine(UnzipFile(m_DownloadDir + m_FileName, m_UnzipDir, delegate (object[] args)
            {
                FinishUnzipStep();
            }, delegate(object[] args)
            {
                StepInterrupt(UpdateEventCode.UnzipFail);
            },
            UnzipProcessing));

            UpdateEventMsg(UpdateEventCode.UnzipStart);
        }
    }

    void FinishUnzipStep()
    {
        // The downloaded archive directory is removed only after a successful unzip. A plain
        // download is kept, and UnzipFinish is sent in both cases.
        if (m_bIsNeedUnzip)
        {
            DelDownloadFile();
        }
        m_bIsStartUnzip = false;
        UpdateEventMsg(UpdateEventCode.UnzipFinish);

        BeginFinalStep();
    }

    IEnumerator UnzipFile(string fromDir, string toDir, UpdateManager.CommonCallback onSucess, UpdateManager.CommonCallback onFailure, WebFileUtil.OnProcessing progressDelegate)
    {
        m_bIsStartUnzip = true;
        m_UnzipCurDownloadPrecent = 0;
        while (true)
        {
            bool result = false;
            // The result flag is set by the callbacks on the worker thread and read only after the
            // thread has ended. The outer loop always exits after one pass.
            Thread thread = WebFileUtil.Unzip(fromDir, toDir,
                delegate()
                {
                    result = true;
                }, delegate(string url1, string msg)
                {
                    result = false;
                }, progressDelegate);
            while (thread.IsAlive)
            {
                yield return 1;
            }

            if (result)
            {
                if (onSucess != null)
                {
                    onSucess();
                }
            }
            else
            {
                if (onFailure != null)
                {
                    onFailure();
                }
            }
            break;
        }
    }

    void UnzipProcessing(float percent, int speed)
    {
        // Progress callbacks also set the unzip flag, so M_IsStartUnzip reads true while the
        // worker reports progress.
        m_bIsStartUnzip = true;
        m_UnzipCurDownloadPrecent = percent;
    }

    System.Int64 GetUnzipSize()
    {
        return WebFileUtil.GetUnzipSize(m_DownloadDir + m_FileName);
    }


    bool CanUnzip()
    {
        return WebFileUtil.CanUnzip(m_DownloadDir + m_FileName);
    }

    void BeginFinalStep()
    {
        // The version number is written before the success callback, and only when InitVersionInfo
        // supplied a file path.
        SaveVersionInfoToFile();
        if (m_FinalSucess != null)
        {
            object[] args = new object[] { m_UnzipDir, m_DownloadDir, m_FileName };
            m_FinalSucess(args);
        }
    }

    void SaveVersionInfoToFile()
    {
        if (!string.IsNullOrEmpty(m_iVersionFileName))
        {
            WebFileUtil.SaveIntToFile(m_iVersionID, m_iVersionFileName);
        }
    }

    public bool CheckValid()
    {
        // Returns false when no downloader exists. Otherwise the result comes from the current
        // downloader's CheckFile.
        if (m_CurDownloader != null)
        {
            return m_CurDownloader.CheckFile();
        }

        return false;
    }
}
