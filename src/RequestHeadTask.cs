/*
 * Sends an HTTP HEAD request to URL so that callers can read the response code and Content-Length
 * without a body, retrying up to RetryTimes times. Unlike the other tasks, its wait loop applies
 * no Timeout and does not set TaskState back to RUNNING for each attempt. Each attempt therefore
 * runs until Unity reports the request finished.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.Networking;

public class RequestHeadTask : HTTPTaskBase
{
    public RequestHeadTask()
    {
        
    }

    protected override IEnumerator _do()
    {
        TaskState = TaskStateType.RUNNING;

        for (int i = 0; i < RetryTimes; ++i)
        {
            using (_www = new UnityWebRequest())
            {
                try
                {
                    _www.method = "HEAD";
                    _www.url = URL;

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
                // Waits in half-second steps with no idle-time check.
                while (!_www.isDone && !HasError) //下载中
                {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                }
                
                RecordResult();

                // Any finished attempt ends the loop, including one with an HTTP error status;
                // RecordResult has already stored ResponseCode and HasError.
                if (_www.isDone) //成功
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
