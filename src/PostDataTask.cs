/*
 * Sends a byte buffer as the body of an HTTP POST, retrying up to RetryTimes times. Each attempt
 * builds a new UnityWebRequest with a raw upload handler carrying the chosen content type and
 * copies every Head entry into a request header. It then polls every half second until the request
 * finishes or no bytes have been uploaded for Timeout seconds. A finished attempt records its
 * result and ends the loop; a timed-out one waits a second and tries again. onFinish is called
 * once at the end, whatever the outcome.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.Networking;

public class PostDataTask : HTTPTaskUploadBase
{
    private byte[] _buffer = null;
    /// <summary>
    /// Kept when the one-argument constructor is used, which is the path PostFile takes.
    /// </summary>
    private string _contentType = "custom/content-type";
    public PostDataTask(byte[] buffer)
    {
        _buffer = buffer;
        Head = null;
    }

    public PostDataTask(byte[] buffer, string contentType)
    {
        _buffer = buffer;
        Head = null;
        _contentType = contentType;
    }
    
    /// <summary>
    /// Keys and values are sent as their ToString text; a null value throws inside the try and the
    /// attempt is reported as UNKOWN_ERROR.
    /// </summary>
    public Hashtable Head { get; set; }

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
                    _www.method = "POST";
                    _www.url = URL;
                    UploadHandlerRaw uploadHandlerContent = new UploadHandlerRaw(_buffer);
                    uploadHandlerContent.contentType = _contentType;
                    _www.uploadHandler = uploadHandlerContent;

                    _www.downloadHandler = (new DownloadHandlerBuffer());
                    if (Head != null)
                    {
                        foreach (object key in Head.Keys)
                        {
                            object value = Head[key];
                            _www.SetRequestHeader(key.ToString(), value.ToString());
                        }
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
                // _CheckTransportTimeout moves _lastActiveTime forward whenever uploadedBytes
                // grows, so with Timeout 10 an attempt only times out after ten seconds with no
                // new uploaded bytes, checked every half second.
                while (!_www.isDone && !HasError) //发送中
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

                // isDone is also true when the request ended with an HTTP error status or a
                // network error, so such an attempt becomes DONE and is not retried; HasError and
                // ResponseCode from RecordResult carry the failure.
                if (TaskState != TaskStateType.TIMEOUT && _www.isDone) //成功
                {
                    TaskState = TaskStateType.DONE;
                    break;
                }
            }

            yield return new UnityEngine.WaitForSeconds(1f);
        }
        
        _www = null;
        // Only a timeout on the last attempt survives here, and it becomes HasError with
        // ErrorString "TimeOut".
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
