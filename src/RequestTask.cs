/*
 * Performs a plain GET of URL and buffers the whole body in memory, so after a non-error 200 or
 * 206 response Data and Text hold it. Each attempt polls every half second and stops after Timeout
 * seconds without new downloaded bytes. It then waits a second before the next attempt, and
 * onFinish runs once at the end.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.Networking;

public class RequestTask : HTTPTaskDownloadBase
{
    public RequestTask()
    {
        
    }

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
                    _www.downloadHandler = new DownloadHandlerBuffer();
					_www.Send();

                }
                catch (UriFormatException e)
                {
                    // Setup exceptions end all remaining attempts at once, so onFinish sees
                    // URI_ERROR or UNKOWN_ERROR with the exception message, and RecordResult is
                    // skipped.
                    TaskState = TaskStateType.URI_ERROR;
                    ErrorString = e.Message;
                    HasError = true;
                    break;
                }
                catch (Exception e)
                {
                    TaskState = TaskStateType.UNKOWN_ERROR;
                    ErrorString = e.Message;
                    HasError = true;
                    break;
                }
                _lastActiveTime = UnityEngine.Time.time;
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

                // A finished attempt counts as DONE even with an HTTP error status; only a timeout
                // leads to another try.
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
