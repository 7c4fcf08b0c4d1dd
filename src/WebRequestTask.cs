/*
 * Base types for the HTTP tasks. HTTPTaskBase holds the request settings and results and starts a
 * subclass's _do coroutine on one shared hidden GameObject. It also provides the idle-timeout
 * check and RecordResult, which each _do calls after its request finishes. _CheckTransportTimeout
 * reads a byte count from _GetTransportBytes, which the download and upload bases map to
 * downloaded or uploaded bytes. It moves _lastActiveTime forward whenever that count grows.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.Networking;

public class HTTPTaskBase
{
    //定义委托 进度变化时调用 返回参数是已读数据 已读长度 进度
    public delegate void OnFinishDelegate(HTTPTaskBase task); //任务完成时调用
    public delegate void OnDataReceivedDelegate(byte[] data, int dataLength, float progress);

    /// <summary>
    /// DONE means the request finished, not that it succeeded; check HasError and ResponseCode as
    /// well.
    /// </summary>
    public enum TaskStateType
    {
        NONE = 0,
        RUNNING,
        URI_ERROR,
        TIMEOUT,
        UNKOWN_ERROR,
        DONE,
    }
    
    public OnFinishDelegate onFinish = null;
    public OnDataReceivedDelegate onData = null;
    protected UnityWebRequest _www = null;
    /// <summary>
    /// Shared by all tasks: every coroutine runs on the same persistent object, created by the
    /// first Start call.
    /// </summary>
    protected static WebRequestMono _mono = null;
    protected static GameObject _go = null;
    protected float _lastActiveTime = 0f;
    protected const string _timeOut = "TimeOut";
    protected ulong _lastTrasnportBytes = 0;

    public HTTPTaskBase()
    {
        TaskState = TaskStateType.NONE;
        URL = string.Empty;
        // Ten seconds of idle time by default. With a RetryTimes of 0, _do sends no request and
        // goes straight to onFinish.
        Timeout = 10f;
        RetryTimes = 0;
        ResponseCode = 0;
        HasError = false;
        Data = null;
        RequestContentLength = 0;
    }
    protected virtual UInt64 _GetTransportBytes() { return 0;}
    protected virtual void _ResetLastActiveTime()
    {
        _lastActiveTime = Time.time;
    }
    /// <summary>
    /// Returns true when nothing new was transferred; callers ignore the result and compare
    /// Time.time with _lastActiveTime. For example, a count still at 1000 leaves _lastActiveTime
    /// unchanged, so with Timeout 10 the attempt ends ten seconds later.
    /// </summary>
    protected virtual bool _CheckTransportTimeout()
    {
        UInt64 downloadBytes = _GetTransportBytes();
        if (downloadBytes > _lastTrasnportBytes)
        {
            _lastTrasnportBytes = downloadBytes;
            _ResetLastActiveTime();
            return false;
        }

        return true;
    }
    public TaskStateType TaskState { get; set; } //任务状态
    public string URL { get; set; } //URL
    public float Timeout { get; set; } //超时
    public int RetryTimes { get; set; } //重试次数
    public Int64 ResponseCode { get; set; } //response code
    public string ErrorString { get; set; } //错误消息
    public bool HasError { get; set; } //错误标识
    public byte[] Data { get; protected set; } //返回数据
    public string Text { get { if (Data == null) return null; return System.Text.Encoding.UTF8.GetString(Data); } } //返回string
    public int RequestContentLength { get; protected set; }
    /// <summary>
    /// A body is returned only for a non-error 200 or 206 response; any other status leaves Data
    /// null.
    /// </summary>
    protected virtual byte[] GetData()
    {
        Int64 httpResultCode = _www.responseCode;
        if (!_www.isError)
        {
            if (httpResultCode == 200 || httpResultCode == 206)
            {
                return _www.downloadHandler != null ? _www.downloadHandler.data : null;
            }
        }
        return null;
    }
    protected virtual int GetRequestContentLength()
    {
        // Gives -1 on an error or a status other than 200/206; a missing or non-numeric
        // Content-Length makes TryParse write 0.
        int length = -1;
        Int64 httpResultCode = _www.responseCode;
        if (_www != null && !_www.isError)
        {
            if (httpResultCode == 200 || httpResultCode == 206)
            {
                Int32.TryParse(_www.GetResponseHeader("Content-Length"), out length);
            }
        }
        return length;
    }
    /// <summary>
    /// Overwrites HasError and ErrorString from the finished request, so each attempt replaces the
    /// values of the one before.
    /// </summary>
    protected virtual void RecordResult() //记录
    {
        ResponseCode = _www.responseCode;
        HasError = _www.isError;
        ErrorString = _www.error;
        Data = GetData();
        RequestContentLength = GetRequestContentLength();
    }
    public virtual void Start() //开始
    {
        // Creating a GameObject needs Unity's main thread, so Start must be called from it.
        if (_go == null)
        {
            _go = new GameObject("__WebRequest_RequestTask___", typeof(WebRequestMono));
            UnityEngine.Object.DontDestroyOnLoad(_go);
            _mono = _go.GetComponent<WebRequestMono>();
        }

        _mono.StartCoroutine(_do());
    }
    public virtual void Cancel()
    {
        // Only an in-flight request is aborted; after _do ends, _www is null and this does
        // nothing.
        if (_www != null)
        {
            _www.Abort();
        }
    }
    protected virtual IEnumerator _do()
    {
        Debug.LogError("You can't call this base class function.");
        yield break;
    }
}

public class HTTPTaskDownloadBase : HTTPTaskBase
{
    public HTTPTaskDownloadBase()
    {

    }

    protected override UInt64 _GetTransportBytes()
    {
        UInt64 len = 0;
        if (_www != null)
        {
            len = _www.downloadedBytes;
        }

        return len;
    }
}

public class HTTPTaskUploadBase : HTTPTaskBase
{
    public HTTPTaskUploadBase()
    {

    }

    protected override UInt64 _GetTransportBytes()
    {
        UInt64 len = 0;
        if (_www != null)
        {
            len = _www.uploadedBytes;
        }

        return len;
    }
}
