/*
 * Downloads a URL with GET, optionally for a byte range, and passes each received chunk to onData
 * as it arrives through a custom script download handler. When needBuffer is set, the handler also
 * copies the chunks into its own array, which becomes Data after the request; otherwise Data stays
 * null and the caller sees only the chunks. Retries, the idle timeout and the final onFinish call
 * follow the same loop as the other task types, with idle time measured in downloaded bytes.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.Networking;

public class RequestFileTask : HTTPTaskDownloadBase
{
    /// <summary>
    /// Gets raw chunks from Unity, counts them for progress and optionally accumulates them in
    /// _buffer.
    /// </summary>
    private class DownloadHandlerEx : DownloadHandlerScript
    {
        private byte[] _buffer;
        private int _contentLength;
        private int _currentReceivedLength;
        private RequestFileTask _taskObj;
        public bool NeedBuffer = false;
        public OnDataReceivedDelegate OnData;
        /// <summary>
        /// The preallocated array, 1 MiB by default, is the chunk buffer Unity fills, and a chunk
        /// may fill only part of it; consumers must use dataLength rather than data.Length.
        /// </summary>
        public DownloadHandlerEx(RequestFileTask taskObj, int cacheSize = RequestFileTask._preAllocCacheSize)
            : base(new byte[cacheSize])
        {
            _taskObj = taskObj;
        }
        public DownloadHandlerEx(RequestFileTask taskObj, byte[] buf)
            : base(buf)
        {
            _taskObj = taskObj;
        }
        /// <summary>
        /// Read through downloadHandler.data in RecordResult; it stays null unless NeedBuffer was
        /// set and a Content-Length or at least one chunk arrived.
        /// </summary>
        protected override byte[] GetData()
        {
            return _buffer;
        }
        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            // Returning false tells Unity to stop the download.
            if (data == null || data.Length < 1)
            {
                Debug.LogError("LoggingDownloadHandler :: ReceiveData - received a null/empty buffer");
                return false;
            }
            // In buffering mode each chunk also logs, at error level, the URL and the values of up
            // to its first ten bytes.
            if(NeedBuffer)
            {
                if (_taskObj == null)
                {
                    Debug.LogError("WebRequestUtil-ReceiveData Error NoTask");
                }
                else
                {
                    string s = "WebRequestUtil-ReceiveData[" + _taskObj.URL + "]:";
                    for (int i = 0; i < Mathf.Min(data.Length, 10); i++)
                    {
                        s = s + data[i] + ";";
                    }
                    Debug.LogError(s);
                }
                // Copies into a buffer sized from Content-Length; it grows when the body is larger
                // than that header or the header is missing.
                if (_buffer == null || _buffer.Length < _currentReceivedLength + dataLength)
                    Array.Resize(ref _buffer, _currentReceivedLength + dataLength);
                Buffer.BlockCopy(data, 0, _buffer, _currentReceivedLength, dataLength);
            }     

            // Counted even without buffering so that GetProgress and onData still report progress.
            _currentReceivedLength += dataLength;

            if (OnData != null)
            {
                // The whole chunk array is passed, so the receiver must honour dataLength.
                OnData(data, dataLength, GetProgress());
            }
            return true;
        }
        protected override void ReceiveContentLength(int contentLength)
        {
            // Only the first allocation uses this length; if the buffer already exists it is left
            // as it is.
            _contentLength = contentLength;

            if (NeedBuffer)
            {
                if(_buffer == null)
                    _buffer = new byte[_contentLength];
            }
        }
        protected override float GetProgress()
        {
            // An unknown or zero length reports 0. Otherwise, for example, 262144 of 1048576 bytes
            // gives 0.25.
            if (_contentLength == 0)
                return 0f;

            return (float)_currentReceivedLength / _contentLength;
        }
    }

    private const int _preAllocCacheSize = 1024 * 1024;
    private bool _needBuffer = false;
    /// <summary>
    /// -1 means no Range header is sent.
    /// </summary>
    private int _startPos = -1;
    private int _endPos = -1;

    public RequestFileTask()
    {
        
    }

    protected override UInt64 _GetTransportBytes()
    {
        return _www.downloadedBytes;
    }
    public int startPos { get { return _startPos; } set { _startPos = value; } }
    public int endPos { get { return _endPos; } set { _endPos = value; } }
    public bool needBuffer { get { return _needBuffer; } set { _needBuffer = value; } }

    protected override IEnumerator _do()
    {
        TaskState = TaskStateType.RUNNING;

        for (int i = 0; i < RetryTimes; ++i)
        {
            TaskState = TaskStateType.RUNNING;
            using (_www = new UnityWebRequest())
            {
                try
                {
                    _www.method = "GET";
                    _www.url = URL;
                    // A new handler for each attempt, so a retry starts with an empty buffer and a
                    // received count of zero.
                    DownloadHandlerEx downloadHandler = new DownloadHandlerEx(this);
                    downloadHandler.OnData = onData;
                    downloadHandler.NeedBuffer = _needBuffer;
                    _www.downloadHandler = downloadHandler;

                    // For example, startPos 100 with endPos 199 sends "bytes=100-199", while an
                    // endPos at or below 100 sends "bytes=100-" for everything from byte 100
                    // onward.
                    if (_startPos >= 0)
                    {
                        string range = "bytes=" + _startPos + "-";
                        if (_endPos > _startPos)
                        {
                            range += _endPos;
                        }

                        _www.SetRequestHeader("Range", range);
                    }

					_www.Send();
                }
                catch (UriFormatException e)
                {
                    TaskState = TaskStateType.URI_ERROR;
                    ErrorString = e.Message;
                    HasError = true;
                }
                catch (Exception e)
                {
                    TaskState = TaskStateType.UNKOWN_ERROR;
                    ErrorString = e.Message;
                    HasError = true;
                }

                _lastActiveTime = UnityEngine.Time.time;
                // Timeout measures idle time: each growth in downloadedBytes restarts the clock.
                while (!_www.isDone && !HasError) //下载中
                {
                    _CheckTransportTimeout();
                    if (UnityEngine.Time.time - _lastActiveTime > Timeout)
                    {
                        TaskState = TaskStateType.TIMEOUT;
                        break;
                    }

                    yield return new UnityEngine.WaitForSeconds(0.5f);
                }
                
                RecordResult();

                // A finished attempt ends retries even on an error status; HasError and
                // ResponseCode tell the outcome.
                if (TaskState != TaskStateType.TIMEOUT && _www.isDone) //成功
                {
                    TaskState = TaskStateType.DONE;
                    break;
                }
            }

            yield return new UnityEngine.WaitForSeconds(1f);
        }

        _www = null;
        if (TaskState == TaskStateType.TIMEOUT)
        {
            HasError = true;
            ErrorString = _timeOut;
        }

        if (onFinish != null)
        {
            onFinish(this);
        }
    }
}
