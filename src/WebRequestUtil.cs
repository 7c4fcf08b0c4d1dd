/*
 * Static entry points that build, configure and start the HTTP task types, and return the task so
 * that callers can inspect or cancel it. Each helper first drops DONE tasks from _taskList and
 * sets the URL, callbacks and retry count. It keeps the task's ten-second idle timeout unless a
 * positive timeout is given, then adds the task to the list and starts its coroutine. Results
 * arrive through onFinish, plus onData for the streaming file downloads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WebRequestUtil
{
    /// <summary>
    /// Keeps started tasks referenced; only DONE tasks are removed, so tasks that end in TIMEOUT or
    /// an error state stay in the list.
    /// </summary>
    static List<HTTPTaskBase> _taskList = new List<HTTPTaskBase>();

    /// <summary>
    /// A buffered GET: the body ends up in the task's Data and Text.
    /// </summary>
    public static HTTPTaskBase Request(string url, HTTPTaskBase.OnFinishDelegate onFinish = null, int retryTimes = 3, float timeout = -1)
    {
        ClearCompletedTask(); //清理已经完成的任务
        RequestTask task = new RequestTask();
        task.URL = url;
        task.onFinish = onFinish;
        task.RetryTimes = retryTimes;
        if (timeout > 0) task.Timeout = timeout;
        _taskList.Add(task);
        task.Start();
        return task;
    }

    /// <summary>
    /// A ranged streaming download: chunks go only to onData and Data stays null. A startPos below
    /// 0 sends no Range header; an endPos at or below startPos asks for everything from startPos
    /// onward.
    /// </summary>
    public static HTTPTaskBase RequestFile(string url, HTTPTaskBase.OnDataReceivedDelegate onData, HTTPTaskBase.OnFinishDelegate onFinish, int startPos, int endPos, int retryTimes = 3, float timeout = -1)
    {
        ClearCompletedTask(); //清理已经完成的任务
        RequestFileTask task = new RequestFileTask();
        task.URL = url;
        task.onFinish = onFinish;
        task.onData = onData;
        task.startPos = startPos;
        task.endPos = endPos;
        task.RetryTimes = retryTimes;
        task.needBuffer = false;
        if (timeout > 0) task.Timeout = timeout;
        _taskList.Add(task);
        task.Start();
        return task;
    }

    /// <summary>
    /// Streams the whole file to onData with no Range header, since startPos keeps its default of
    /// -1.
    /// </summary>
    public static HTTPTaskBase RequestFile(string url, HTTPTaskBase.OnDataReceivedDelegate onData, HTTPTaskBase.OnFinishDelegate onFinish, int retryTimes = 3, float timeout = -1)
    {
        ClearCompletedTask(); //清理已经完成的任务
        RequestFileTask task = new RequestFileTask();
        task.URL = url;
        task.onFinish = onFinish;
        task.onData = onData;
        task.RetryTimes = retryTimes;
        task.needBuffer = false;
        if (timeout > 0) task.Timeout = timeout;
        _taskList.Add(task);
        task.Start();
        return task;
    }

    /// <summary>
    /// Buffers the whole file into Data; no onData callback is set, so chunks are not reported.
    /// </summary>
    public static HTTPTaskBase RequestFile(string url, HTTPTaskBase.OnFinishDelegate onFinish, int retryTimes = 3, float timeout = -1)
    {
        ClearCompletedTask(); //清理已经完成的任务
        RequestFileTask task = new RequestFileTask();
        task.URL = url;
        task.onFinish = onFinish;
        task.RetryTimes = retryTimes;
		task.needBuffer = true;
        
        if (timeout > 0) task.Timeout = timeout;
        _taskList.Add(task);
        task.Start();
        return task;
    }

    public static HTTPTaskBase RequestFile(string url, HTTPTaskBase.OnFinishDelegate onFinish)
    {
        // Three attempts and the default timeout.
        return RequestFile(url, onFinish, 3, -1);
    }

	/// <summary>
	/// The timeout is stored on the task, but RequestHeadTask's wait loop does not check it.
	/// </summary>
	public static HTTPTaskBase RequestHead(string url, HTTPTaskBase.OnFinishDelegate onFinish, int retryTimes = 3, float timeout = -1)
	{
		ClearCompletedTask(); //清理已经完成的任务
		RequestHeadTask task = new RequestHeadTask();
		task.URL = url;
        task.onFinish = onFinish;
        task.RetryTimes = retryTimes;
        if (timeout > 0) task.Timeout = timeout;
        _taskList.Add(task);
        task.Start();
        return task;
	}

    public static HTTPTaskBase PostData(string url, byte[] buffer, HTTPTaskBase.OnFinishDelegate onFinish)
    {
        return PostData(url, buffer, onFinish, 3, -1);
    }
    public static HTTPTaskBase PostData(string url, byte[] buffer, HTTPTaskBase.OnFinishDelegate onFinish, int retryTimes,
        float timeout)
    {
        // The same content type that PostDataTask uses by default.
        return PostData(url, buffer, onFinish, retryTimes, timeout, "custom/content-type");
    }
    /// <summary>
    /// Sends no extra headers beyond the content type.
    /// </summary>
    public static HTTPTaskBase PostData(string url, byte[] buffer, HTTPTaskBase.OnFinishDelegate onFinish, int retryTimes,
        float timeout, string contentType)
    {
        ClearCompletedTask(); //清理已经完成的任务
        PostDataTask task = new PostDataTask(buffer, contentType);
        task.URL = url;
        task.onFinish = onFinish;
        task.RetryTimes = retryTimes;
        if (timeout > 0) task.Timeout = timeout;
        _taskList.Add(task);
        task.Start();
        return task;
    }

    /// <summary>
    /// Each Hashtable entry becomes a request header, and the body uses PostDataTask's default
    /// content type.
    /// </summary>
    public static HTTPTaskBase PostFile(string url, byte[] buffer, Hashtable head, HTTPTaskBase.OnFinishDelegate onFinish, int retryTimes = 3, float timeout = -1)
    {
        ClearCompletedTask(); //清理已经完成的任务
        PostDataTask task = new PostDataTask(buffer);
        task.URL = url;
        task.onFinish = onFinish;
        task.RetryTimes = retryTimes;
        task.Head = head;
        if (timeout > 0f)
        {
            task.Timeout = timeout;
        }
        _taskList.Add(task);
        task.Start();
        return task;
    }

    public static void CancelTask(HTTPTaskBase task)
    {
        // A null task is ignored.
        if (task != null)
        {
            task.Cancel();
        }
    }

    /// <summary>
    /// Runs only when a new task is created, so finished tasks stay referenced until the next
    /// request.
    /// </summary>
    public static void ClearCompletedTask() //清理完成的任务
    {
        _taskList.RemoveAll(delegate(HTTPTaskBase task) { return task.TaskState == HTTPTaskBase.TaskStateType.DONE; });
    }
}
