/*
 * Unzips queued archives into one storage folder on a single background worker and reports each
 * result on Unity's main thread. CreateDecompressTask opens an archive only to add up its entry
 * sizes, then queues the task and starts a worker if none is running. The worker handles one task
 * per call of DecompressProc and recurses while tasks remain. Ended and CreateDecompressTask share
 * the _tasks lock, so each new task is either picked up by the running worker or gets a fresh one.
 */
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// 解压任务
/// </summary>
public class DecompressTask
{
    /// <summary>
    /// Key passed back to the success and fail callbacks.
    /// </summary>
    public string identifier;
    public string compressedFile;
    /// <summary>
    /// Set when the archive cannot be opened for sizing; the task is still queued and the worker
    /// reports it as a failure without extracting.
    /// </summary>
    public System.Exception exception;
}

/// <summary>
/// 资源解压器
/// </summary>
public class Decompressor
{
    #region Public Static Types

    public delegate void OnDecompressProgressDelegate(float progress);
    public delegate void OnDecompressTaskSuccessDelegate(string identifier);
    public delegate void OnDecompressSuccessDelegate();
    public delegate void OnDecompressFailDelegate(string identifier, System.Exception exception);

    #endregion

    #region Public Methods

    public Decompressor(string storagePath)
    {
        // This is a static SharpZipLib setting, so it applies to every archive opened afterwards.
        ZipConstants.DefaultCodePage = 0;
        _storagePath = VersionTools.NormalizePath(storagePath);
        
        UnityThreadHelper.EnsureHelper();
    }

    public DecompressTask CreateDecompressTask(string identifier, string compressedFile)
    {
        DecompressTask decompressTask = new DecompressTask();
        decompressTask.identifier = identifier;
        decompressTask.compressedFile = compressedFile;

        try
        {
            ZipFile zipFile = new ZipFile(compressedFile);
            foreach (ZipEntry entry in zipFile)
            {
                // Adds to a total kept across all tasks; the progress ratio divides by it.
                _totalSize += entry.Size;                
            }
            zipFile.Close();
        }
        catch (System.Exception e)
        {
            decompressTask.exception = e;
        }

        // Enqueue and Run share one lock with Ended. Either the running worker sees the new task,
        // or it has already cleared _thread and Run starts another one. Because the lock is still
        // held here, the new worker's Dequeue waits until this call returns.
        lock (_tasks)
        {
            _tasks.Enqueue(decompressTask);
            Run();
        }
        return decompressTask;
    }

    public void Close()
    {
        if(_thread != null && _thread.IsAlive)
        {
            _thread.Dispose();
        }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// 在 _tasks 锁内调用；工作线程在同一把锁内判定队列为空时把 _thread 置空
    /// </summary>
    private void Run()
    {
        if(_thread == null || !(_thread.IsAlive))
        {
            // A worker is only created after an enqueue, so the first Dequeue always finds a task.
            _thread = UnityThreadHelper.CreateThread(ThreadProc);
        }
    }

    /// <summary>
    /// 线程体
    /// </summary>
    private void ThreadProc()
    {
        DecompressProc();
    }

    /// <summary>
    /// 解压明文数据包文件
    /// </summary>
    private void DecompressProc()
    {
        DecompressTask task;
        lock (_tasks)
        {
            // Takes one task per call. The recursion below only happens after Ended has seen a
            // non-empty queue, and only this worker dequeues.
            task = _tasks.Dequeue();
        }
        if (task.exception == null)
        {
            try
            {
                using (FileStream zipStream = File.OpenRead(task.compressedFile))
                {
                    using (ZipInputStream zipInputStream = new ZipInputStream(zipStream))
                    {
                        ZipEntry zipEntry;
                        while ((zipEntry = zipInputStream.GetNextEntry()) != null)
                        {
                            // Runs before the name is used to build any path, so an entry that
                            // would escape _storagePath fails the whole task.
                            CheckEntryName(zipEntry.Name);
                            string path = Path.GetDirectoryName(zipEntry.Name);
                            string filename = Path.GetFileName(zipEntry.Name);

                            if (path.Length > 0)
                            {
                                Directory.CreateDirectory(_storagePath + path);
                            }
                            // Directory entries have an empty file name, so only the directory
                            // above is created for them.
                            if (filename != string.Empty)
                            {
                                using (FileStream destinationStream = File.Create(_storagePath + zipEntry.Name))
                                {
                                    int size = 1024;
                                    byte[] cacheBuffer = new byte[size];
                                    while (true)
                                    {
                                        // Read returns 0 at the end of the current entry. A
                                        // 2500-byte entry is copied as 1024, 1024 and 452 bytes,
                                        // and then the loop stops.
                                        size = zipInputStream.Read(cacheBuffer, 0, cacheBuffer.Length);
                                        if (size > 0)
                                        {
                                            destinationStream.Write(cacheBuffer, 0, size);
                                            _totalBytesDecompressed += size;
                                        }
                                        else
                                        {
                                            break;
                                        }                                    
                                    }
                                }
                            }
                        }
                    }
                }

                // Ended clears _thread when nothing is queued. Otherwise the same thread recurses
                // into the next task.
                if (Ended())
                {
                    OnDecompressSuccessCallback();
                }
                else
                {
                    OnDecompressTaskSuccessCallback(task);
                    DecompressProc();
                }                
            }
            catch (System.Exception e)
            {
                // A failed task is reported, but this worker then stops without recursing.
                OnDecompressFailCallback(task, e);
            }
        }
        else
        {
            OnDecompressFailCallback(task, task.exception);
        }
    }

    /// <summary>
    /// 队列为空时本工作线程结束，之后的任务由 Run 另起线程
    /// </summary>
    private bool Ended()
    {
        lock (_tasks)
        {
            if (_tasks.Count > 0)
            {
                return false;
            }
            _thread = null;
            return true;
        }
    }

    /// <summary>
    /// 条目名不得指向存储目录之外
    /// </summary>
    private static void CheckEntryName(string entryName)
    {
        if (Path.IsPathRooted(entryName))
        {
            throw new IOException("Invalid zip entry name: " + entryName);
        }
        // Splits on both separators, so "a/../b" and "a\..\b" are rejected, while "a..b/c" passes
        // because no segment is exactly "..".
        foreach (string segment in entryName.Split('/', '\\'))
        {
            if (segment == "..")
            {
                throw new IOException("Invalid zip entry name: " + entryName);
            }
        }
    }

    #endregion

    #region Private Callback Methods

    private void OnDecompressProgressCallback()
    {
        if (onDecompressProgress != null)
        {
            // Example: 512 of 2048 bytes gives 0.25.
            float progress = (float)_totalBytesDecompressed / (float)_totalSize;
            UnityThreadHelper.Dispatcher.Dispatch(() => { onDecompressProgress(progress); });
        }
    }

    private void OnDecompressTaskSuccessCallback(DecompressTask task)
    {
        if (onDecompressTaskSuccess != null)
        {
            // The identifier is copied into a local so the dispatched lambda captures only the
            // string.
            string identifier = task.identifier;
            UnityThreadHelper.Dispatcher.Dispatch(() => { onDecompressTaskSuccess(identifier); });
        }
    }

    private void OnDecompressSuccessCallback()
    {
        if (onDecompressSuccess != null)
        {
            UnityThreadHelper.Dispatcher.Dispatch(() => { onDecompressSuccess(); });
        }
    }

    private void OnDecompressFailCallback(DecompressTask task, System.Exception exception)
    {
        if (onDecompressFail != null)
        {
            string identifier = task.identifier;
            UnityThreadHelper.Dispatcher.Dispatch(() => { onDecompressFail(identifier, exception); });
        }
    }

    #endregion

    #region Public Members

    public OnDecompressProgressDelegate onDecompressProgress;
    public OnDecompressTaskSuccessDelegate onDecompressTaskSuccess;
    public OnDecompressSuccessDelegate onDecompressSuccess;
    public OnDecompressFailDelegate onDecompressFail;

    #endregion

    #region Private Members

    private string _storagePath;
    private UnityThreading.ThreadBase _thread;
    private Queue<DecompressTask> _tasks = new Queue<DecompressTask>();
    /// <summary>
    /// Sum of entry sizes over every task created so far.
    /// </summary>
    private long _totalSize;
    /// <summary>
    /// Written only by the worker thread.
    /// </summary>
    private long _totalBytesDecompressed;

    #endregion
}
