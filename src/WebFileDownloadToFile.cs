/*
 * Downloads one file over HTTP as several byte-range parts written in place into a preallocated
 * ".temp" file, with a ".dcf" JSON sidecar recording each part's position and running checksums so
 * an interrupted download can resume. Init must run first to store the URLs, paths and each part's
 * expected sum and XOR. Begin then probes the main URL and then the backup URL with HEAD requests,
 * and _BeginDownload builds or restores the sidecar and starts one WebFileDownloadTask per part.
 * Tasks stream data to disk and report back, and _OnDownloadTaskFinished checks every part,
 * restarts bad ones and finally renames the temp file. The owner is expected to call CheckTimeout
 * repeatedly to refresh speeds and cancel a stalled download.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MyJSON;
using UnityEngine;

public class WebFileDownloadToFile
{
	/// <summary>
	/// Describes one part: StartPos and EndPos bound an inclusive byte range, and Sum and Xor are
	/// the expected byte sum and XOR over that range, compared once the part finishes.
	/// </summary>
	public class WebFileDownloadTaskInfo
	{
		public int StartPos;

		public int EndPos;

		public uint Sum;

		public byte Xor;
	}

	/// <summary>
	/// Downloads one byte range into the shared temp file, writing at its own offset and folding
	/// every received byte into CheckCode and XORCheckCode; those codes start from the persisted
	/// values so a resumed part keeps one running code.
	/// </summary>
	private class WebFileDownloadTask
	{
		public delegate void OnDownloadProgressChangeCallback();

		public delegate void OnDownloadTaskFinishCallback(WebFileDownloadTask task);

		/// <summary>
		/// ABORT is set only by Cancel and survives _OnFinish; LAYZ_DONE means Start found nothing
		/// left to fetch; FAIL_URL means Start had no URL.
		/// </summary>
		public enum FINISH_STATE
		{
			NONE,
			WORKING,
			FAIL,
			DONE,
			LAYZ_DONE,
			FAIL_URL,
			ABORT
		}

		/// <summary>
		/// Shared counter that gives each task an id, used only in log output.
		/// </summary>
		private static int _id;

		private int _currentId;

		private FileStream _fs;

		private HTTPTaskBase _taskObj;

		private float _lastCheckSpeedTime = -1f;

		public FINISH_STATE FinishState { get; protected set; }

		public uint CheckCode { get; set; }

		public byte XORCheckCode { get; set; }

		public int DownloadedBytesInOneSecond { get; protected set; }

		public int TotalDownloadedBytes { get; protected set; }

		public OnDownloadProgressChangeCallback OnProgressChangeCallback { get; set; }

		public OnDownloadTaskFinishCallback OnFinishCallback { get; set; }

		public string DownloadFilePath { get; set; }

		/// <summary>
		/// Stays -1 until Start opens the file; afterwards it is the file stream position, i.e. the
		/// next byte this part will write.
		/// </summary>
		public long DownloadPosition { get; protected set; }

		public float DownloadSpeed { get; protected set; }

		public bool HasError { get; protected set; }

		public string ErrorMsg { get; protected set; }

		public bool IsDone { get; protected set; }

		public float Progress { get; protected set; }

		public int StartPos { get; set; }

		public int EndPos { get; set; }

		public int CurrentPos { get; set; }

		public string URL { get; set; }

		public int RestartTimes { get; protected set; }

		/// <summary>
		/// Positions default to -1, so callers must set StartPos, EndPos and CurrentPos before
		/// Start.
		/// </summary>
		public WebFileDownloadTask()
		{
			_currentId = _id;
			_id++;
			RestartTimes = 0;
			StartPos = -1;
			EndPos = -1;
			CurrentPos = -1;
			IsDone = false;
			DownloadPosition = -1L;
		}

		/// <summary>
		/// Each call counts as an attempt in RestartTimes, which _RestartTask uses to cap retries;
		/// the finish callback can fire synchronously from here when the URL is empty or the part
		/// is already complete.
		/// </summary>
		public void Start()
		{
			// Bytes already on disk from a resumed run count toward progress, e.g. StartPos 1000
			// and CurrentPos 1500 begin at 500.
			TotalDownloadedBytes = CurrentPos - StartPos;
			RestartTimes++;
			if (string.IsNullOrEmpty(URL))
			{
				IsDone = true;
				FinishState = FINISH_STATE.FAIL_URL;
				_OnFinishCallback();
			}
			else if (CurrentPos < EndPos)
			{
				IsDone = false;
				FinishState = FINISH_STATE.WORKING;
				// FileMode.Open requires the temp file to already exist at full length, which
				// _CreateNewDownloadPart provides; ReadWrite sharing lets all parts hold the same
				// file open at once.
				_fs = new FileStream(DownloadFilePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
				_fs.Seek(CurrentPos, SeekOrigin.Begin);
				DownloadPosition = _fs.Position;
				// Requests from CurrentPos to EndPos with _OnGetData for incoming chunks and
				// _OnFinish for completion.
				_taskObj = WebRequestUtil.RequestFile(URL, _OnGetData, _OnFinish, CurrentPos, EndPos, 3, float.MaxValue);
			}
			else
			{
				Debug.LogError("Layz done");
				FinishState = FINISH_STATE.LAYZ_DONE;
				IsDone = true;
				_OnFinishCallback();
			}
		}

		/// <summary>
		/// The state is set to ABORT only when a request is active; the file stream is closed in
		/// either case.
		/// </summary>
		public void Cancel()
		{
			if (_taskObj != null)
			{
				_taskObj.Cancel();
				_taskObj = null;
				FinishState = FINISH_STATE.ABORT;
				HasError = true;
				IsDone = true;
			}
			if (_fs != null)
			{
				_fs.Close();
				_fs = null;
			}
		}

		private void _OnFinish(HTTPTaskBase task)
		{
			IsDone = true;
			long responseCode = task.ResponseCode;
			// A Cancel that already set ABORT keeps that state; otherwise only HTTP 200 or 206
			// counts as DONE.
			if (FinishState != FINISH_STATE.ABORT)
			{
				if (responseCode != 200 && responseCode != 206)
				{
					ErrorMsg = task.ErrorString;
					Debug.LogError(string.Format("taskid: {0}, respone code: {1}, task state: {2}", _currentId, responseCode, task.TaskState));
					FinishState = FINISH_STATE.FAIL;
				}
				else
				{
					FinishState = FINISH_STATE.DONE;
				}
			}
			_OnFinishCallback();
		}

		/// <summary>
		/// Closes the file before notifying the owner, so the owner may reopen or rename the temp
		/// file inside the callback.
		/// </summary>
		private void _OnFinishCallback()
		{
			if (_fs != null)
			{
				_fs.Close();
				_fs = null;
			}
			if (OnFinishCallback != null)
			{
				OnFinishCallback(this);
			}
		}

		/// <summary>
		/// The first call only starts the clock; later calls update DownloadSpeed once more than
		/// one second has passed, e.g. 3000 bytes over 1.5 s gives 2000 bytes per second.
		/// </summary>
		public void CalcDownloadSpeed()
		{
			if (_lastCheckSpeedTime < 0f)
			{
				DownloadedBytesInOneSecond = 0;
				_lastCheckSpeedTime = Time.time;
				DownloadSpeed = 0f;
			}
			else
			{
				float time = Time.time;
				if ((double)(time - _lastCheckSpeedTime) > 1.0)
				{
					DownloadSpeed = (float)DownloadedBytesInOneSecond / (time - _lastCheckSpeedTime);
					_lastCheckSpeedTime = time;
					DownloadedBytesInOneSecond = 0;
				}
			}
		}

		/// <summary>
		/// Each chunk is flushed right after writing so DownloadPosition, and with it the saved
		/// currentPos, only covers bytes already on disk.
		/// </summary>
		private void _OnGetData(byte[] data, int dataLength, float progress)
		{
			if (_fs != null)
			{
				_fs.Write(data, 0, dataLength);
				_fs.Flush();
				DownloadPosition = _fs.Position;
			}
			_UpdateCheckCode(data, dataLength);
			Progress = progress;
			TotalDownloadedBytes += dataLength;
			// The speed sample runs before this chunk is added, so the chunk counts in the next
			// window.
			CalcDownloadSpeed();
			DownloadedBytesInOneSecond += dataLength;
			if (OnProgressChangeCallback != null)
			{
				OnProgressChangeCallback();
			}
		}

		/// <summary>
		/// Continues from the task's current codes rather than zero, so codes loaded from the
		/// sidecar cover the whole part once it ends.
		/// </summary>
		private void _UpdateCheckCode(byte[] buf, int length)
		{
			uint baseCheckCode = CheckCode;
			byte baseXORCheckCode = XORCheckCode;
			_GetCheckCode(buf, length, ref baseCheckCode);
			_GetXORCheckCode(buf, length, ref baseXORCheckCode);
			CheckCode = baseCheckCode;
			XORCheckCode = baseXORCheckCode;
		}
	}

	public enum ERROR_CODE
	{
		OK,
		FAIL,
		ABORT,
		FAIL_CHECKCODE,
		FAIL_CREATE_FILE,
		FAIL_SET_LENGTH
	}

	/// <summary>
	/// Fired once when the whole download ends; on HEAD failure in Begin only IsDone and ErrorCode
	/// are set.
	/// </summary>
	public delegate void OnFinishCallback();

	public delegate void OnProgressCallback(float progress, float speed);

	private string _downloadFilePath = string.Empty;

	private OnFinishCallback _onFinished;

	private OnProgressCallback _onProgress;

	private string _url = string.Empty;

	private string _backupUrl = string.Empty;

	/// <summary>
	/// Content length from the HEAD response; zero stops _CreateDownloadConfigData and makes
	/// Progress report 0.
	/// </summary>
	private int _totalFileLength;

	private JsonData _confData;

	/// <summary>
	/// Expected sums per part, indexed like the parts in the sidecar and like _tasks.
	/// </summary>
	private uint[] _checkCode;

	private byte[] _xorCheckCode;

	private List<WebFileDownloadTask> _tasks = new List<WebFileDownloadTask>();

	/// <summary>
	/// Set only by _OnProgressChanged, so CheckTimeout stays inactive until data has arrived at
	/// least once.
	/// </summary>
	private float _lastUpdateConfigTime = -1f;

	private float _timeout = 10f;

	private WebFileDownloadTaskInfo[] _taskInfo;

	public bool IsDone { get; set; }

	public float Progress { get; private set; }

	public float Speed { get; private set; }

	private string _configFilePath
	{
		get
		{
			return _downloadFilePath + ".dcf";
		}
		set
		{
		}
	}

	private string _downloadFilePathTemp
	{
		get
		{
			return _downloadFilePath + ".temp";
		}
	}

	public ERROR_CODE ErrorCode { get; protected set; }

	public WebFileDownloadToFile()
	{
		IsDone = false;
		Progress = 0f;
		Speed = 0f;
		ErrorCode = ERROR_CODE.OK;
	}

	/// <summary>
	/// Adds each byte into a uint; in the default unchecked context the total wraps modulo 2^32.
	/// Bytes 1, 2, 3 raise it by 6.
	/// </summary>
	private static void _GetCheckCode(byte[] data, int length, ref uint baseCheckCode)
	{
		for (int i = 0; i < length; i++)
		{
			baseCheckCode += data[i];
		}
	}

	/// <summary>
	/// XOR of all bytes; for bytes 1, 2, 3 it is 0, since 1^2=3 and 3^3=0.
	/// </summary>
	private static void _GetXORCheckCode(byte[] data, int length, ref byte baseXORCheckCode)
	{
		for (int i = 0; i < length; i++)
		{
			baseXORCheckCode = (byte)(baseXORCheckCode ^ data[i]);
		}
	}

	/// <summary>
	/// Returns false only for an empty url or path or no parts; a failure to create the target
	/// directory still returns true but leaves IsDone set with FAIL_CREATE_FILE.
	/// </summary>
	public bool Init(string url, string backupUrl, string path, WebFileDownloadTaskInfo[] taskInfos, OnFinishCallback onFinished, OnProgressCallback onProgress, float timeout)
	{
		if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(path) || taskInfos.Length <= 0)
		{
			return false;
		}
		Debug.LogError("url: " + url);
		Debug.LogError("backup url: " + backupUrl);
		_timeout = timeout;
		_url = url;
		_backupUrl = backupUrl;
		_downloadFilePath = path;
		_onFinished = onFinished;
		_onProgress = onProgress;
		_taskInfo = taskInfos;
		_checkCode = new uint[taskInfos.Length];
		_xorCheckCode = new byte[taskInfos.Length];
		for (int i = 0; i < taskInfos.Length; i++)
		{
			_checkCode[i] = taskInfos[i].Sum;
			_xorCheckCode[i] = taskInfos[i].Xor;
		}
		if (!_makeSureDirectoryExists(path))
		{
			IsDone = true;
			ErrorCode = ERROR_CODE.FAIL_CREATE_FILE;
		}
		return true;
	}

	/// <summary>
	/// Meant to be polled. If no progress save has happened for more than _timeout seconds, every
	/// task is cancelled and finish handling runs for each, which can lead to restarts.
	/// </summary>
	public void CheckTimeout()
	{
		for (int i = 0; i < _tasks.Count; i++)
		{
			_tasks[i].CalcDownloadSpeed();
		}
		_CalcDownloadSpeed();
		if (_lastUpdateConfigTime > 0f && Time.time - _lastUpdateConfigTime > _timeout)
		{
			Debug.LogError("timeout timeout timeout timeout");
			for (int j = 0; j < _tasks.Count; j++)
			{
				_tasks[j].Cancel();
				_OnDownloadTaskFinished(_tasks[j]);
			}
		}
	}

	/// <summary>
	/// Uses a fixed 15-second stall timeout.
	/// </summary>
	public bool DownloadFile(string url, string backupUrl, string path, WebFileDownloadTaskInfo[] taskInfos, OnFinishCallback onFinished, OnProgressCallback onProgress)
	{
		bool initialized = Init(url, backupUrl, path, taskInfos, onFinished, onProgress, 15f);
		if (initialized)
		{
			return Begin();
		}
		return false;
	}

	/// <summary>
	/// Returns true at once; the outcome arrives later through the HEAD callbacks, so callers watch
	/// IsDone and ErrorCode.
	/// </summary>
	public bool Begin()
	{
		WebRequestUtil.RequestHead(_url, delegate(HTTPTaskBase task)
		{
			long responseCode = task.ResponseCode;
			if (responseCode == 200 || responseCode == 206)
			{
				_totalFileLength = task.RequestContentLength;
				_BeginDownload(_url);
			}
			else if (string.IsNullOrEmpty(_backupUrl))
			{
				ErrorCode = ERROR_CODE.FAIL;
				IsDone = true;
			}
			else
			{
				WebRequestUtil.RequestHead(_backupUrl, delegate(HTTPTaskBase taskBackup)
				{
					long responseCode2 = taskBackup.ResponseCode;
					if (responseCode2 == 200 || responseCode2 == 206)
					{
						_totalFileLength = taskBackup.RequestContentLength;
						_BeginDownload(_backupUrl);
					}
					else
					{
						ErrorCode = ERROR_CODE.FAIL;
						IsDone = true;
					}
				}, 3, -1f);
			}
		}, 3, -1f);
		return true;
	}

	/// <summary>
	/// Cancelling marks tasks ABORT, so any later finish handling reports ERROR_CODE.ABORT.
	/// </summary>
	public void AbortDownloading()
	{
		for (int i = 0; i < _tasks.Count; i++)
		{
			_tasks[i].Cancel();
		}
		IsDone = true;
	}

	private bool _makeSureDirectoryExists(string path)
	{
		try
		{
			string directoryName = Path.GetDirectoryName(path);
			if (!Directory.Exists(directoryName))
			{
				Directory.CreateDirectory(directoryName);
			}
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Verifies a finished file at the final path against the expected codes. With no sidecar
	/// present, it first hashes each part over its full inclusive range and writes a sidecar
	/// marking every part complete; the codes read back from the sidecar are then compared, not the
	/// file bytes themselves.
	/// </summary>
	public bool CheckFile()
	{
		FileStream fileStream = null;
		if (!File.Exists(_downloadFilePath))
		{
			return false;
		}
		try
		{
			fileStream = new FileStream(_downloadFilePath, FileMode.Open, FileAccess.Read);
			if (fileStream == null)
			{
				Debug.LogError("无法打开文件");
				return false;
			}
			if (!File.Exists(_configFilePath) && _taskInfo != null)
			{
				_confData = new JsonData();
				for (int i = 0; i < _taskInfo.Length; i++)
				{
					WebFileDownloadTaskInfo webFileDownloadTaskInfo = _taskInfo[i];
					JsonData jsonData = new JsonData();
					jsonData["startPos"] = webFileDownloadTaskInfo.StartPos.ToString();
					jsonData["endPos"] = webFileDownloadTaskInfo.EndPos.ToString();
					uint code = 0u;
					byte xorCode = 0;
					// EndPos is inclusive, so the exclusive end passed here is EndPos + 1.
					_CalculateCheckCodeInfile(fileStream, webFileDownloadTaskInfo.StartPos, webFileDownloadTaskInfo.EndPos + 1, ref code, ref xorCode);
					jsonData["currentPos"] = (webFileDownloadTaskInfo.EndPos + 1).ToString();
					jsonData["checkCode"] = code.ToString();
					jsonData["xorCheckCode"] = xorCode.ToString();
					_confData.Add(jsonData);
				}
				fileStream.Close();
				_SaveConfigData();
			}
			string text = File.ReadAllText(_configFilePath);
			Debug.LogError(text);
			_confData = JsonMapper.ToObject(text);
			if (!_confData.IsArray || _confData.Count != _checkCode.Length)
			{
				Debug.LogError("1 json type: " + _confData.GetJsonType());
				Debug.LogError("1 count: " + _confData.Count);
				Debug.LogError("1 config 读取不正确");
				return false;
			}
			for (int j = 0; j < _confData.Count; j++)
			{
				JsonData jsonData2 = _confData[j];
				if (_xorCheckCode[j] != jsonData2["xorCheckCode"].ToByte() || _checkCode[j] != uint.Parse(jsonData2["checkCode"].ToString()))
				{
					return false;
				}
			}
			return true;
		}
		finally
		{
			if (fileStream != null)
			{
				fileStream.Close();
			}
		}
	}

	/// <summary>
	/// Resume requires all of these: temp file and sidecar exist, the temp length equals the HEAD
	/// length, the sidecar is an array with one entry per part, every entry passes
	/// _CheckConfigPartData, and the bytes from start up to currentPos in the temp file hash to the
	/// saved codes. Any failure falls back to a fresh download.
	/// </summary>
	private bool _CreateDownloadConfigData()
	{
		if (_totalFileLength > 0)
		{
			Debug.LogError(string.Format("filename: {0}, dcf name: {1}", _downloadFilePathTemp, _configFilePath));
			if (File.Exists(_downloadFilePathTemp) && File.Exists(_configFilePath))
			{
				Debug.LogError("第一种情况，文件存在,考虑断点续传");
				bool canContinue = false;
				FileInfo fileInfo = new FileInfo(_downloadFilePathTemp);
				if (fileInfo == null)
				{
					Debug.LogError("无法获取文件信息");
				}
				else if ((long)_totalFileLength != fileInfo.Length)
				{
					Debug.LogError("文件大小不一致，说明文件不对，删除之");
				}
				else
				{
					FileStream fileStream = new FileStream(_downloadFilePathTemp, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
					if (fileStream == null)
					{
						Debug.LogError("无法打开文件");
					}
					else
					{
						try
						{
							string text = File.ReadAllText(_configFilePath);
							Debug.LogError(text);
							_confData = JsonMapper.ToObject(text);
						}
						catch (Exception)
						{
							fileStream.Close();
							return _CreateNewDownloadPart();
						}
						if (!_confData.IsArray || _confData.Count != _checkCode.Length)
						{
							Debug.LogError("json type: " + _confData.GetJsonType());
							Debug.LogError("count: " + _confData.Count);
							Debug.LogError("config 读取不正确");
							fileStream.Close();
						}
						else
						{
							bool hasError = false;
							try
							{
								for (int i = 0; i < _confData.Count; i++)
								{
									JsonData part = _confData[i];
									if (!_CheckConfigPartData(part))
									{
										hasError = true;
										break;
									}
									int start = int.Parse(part["startPos"].ToString());
									int end = int.Parse(part["endPos"].ToString());
									int current = int.Parse(part["currentPos"].ToString());
									uint checkCode = uint.Parse(part["checkCode"].ToString());
									byte xorCheckCode = byte.Parse(part["xorCheckCode"].ToString());
									Debug.LogError(string.Format("start: {0}, end: {1}, current: {2}, code: {3}", start, end, current, checkCode));
									// Only the written prefix of a part is hashed, since bytes
									// past currentPos are still unwritten.
									if (!_CheckCheckCodeInFile(fileStream, start, current, checkCode, xorCheckCode))
									{
										Debug.LogError("check code fail");
										hasError = true;
										fileStream.Close();
										break;
									}
								}
							}
							catch (Exception)
							{
								hasError = true;
							}
							if (hasError)
							{
								fileStream.Close();
							}
							else
							{
								canContinue = true;
								fileStream.Close();
							}
						}
					}
				}
				if (canContinue)
				{
					Debug.LogError("准备断点续传");
					return _CreateContinueDownloadPart();
				}
				Debug.LogError("无法断点续传,准备重新下载");
				return _CreateNewDownloadPart();
			}
			Debug.LogError("准备全新下载");
			return _CreateNewDownloadPart();
		}
		// A zero or unknown file length means no parts can be laid out.
		return false;
	}

	/// <summary>
	/// Resuming keeps the _confData that was just loaded and checked, so tasks continue from the
	/// saved currentPos and codes.
	/// </summary>
	private bool _CreateContinueDownloadPart()
	{
		if (_confData == null)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Lays out fresh parts with currentPos at the start and zero codes, recreates the temp file at
	/// full length, then saves the sidecar.
	/// </summary>
	private bool _CreateNewDownloadPart()
	{
		if (_taskInfo != null)
		{
			_confData = new JsonData();
			for (int i = 0; i < _taskInfo.Length; i++)
			{
				JsonData jsonData = new JsonData();
				jsonData["startPos"] = _taskInfo[i].StartPos.ToString();
				jsonData["endPos"] = _taskInfo[i].EndPos.ToString();
				jsonData["currentPos"] = _taskInfo[i].StartPos.ToString();
				jsonData["checkCode"] = "0";
				jsonData["xorCheckCode"] = "0";
				_confData.Add(jsonData);
			}
		}
		else
		{
			// Splits the length evenly with the last part shortened, e.g. 10 bytes over 3 parts
			// gives size 4 and parts 0-3, 4-7, 8-9.
			int partSize = (int)Math.Ceiling((float)_totalFileLength / (float)_checkCode.Length);
			int partStart = 0;
			int partEnd = 0;
			int offset = 0;
			_confData = new JsonData();
			while (offset < _totalFileLength)
			{
				partStart = offset;
				partEnd = partStart + partSize - 1;
				if (partEnd >= _totalFileLength)
				{
					partEnd = _totalFileLength - 1;
				}
				JsonData jsonData2 = new JsonData();
				jsonData2["startPos"] = partStart.ToString();
				jsonData2["endPos"] = partEnd.ToString();
				jsonData2["currentPos"] = partStart.ToString();
				jsonData2["checkCode"] = "0";
				jsonData2["xorCheckCode"] = "0";
				_confData.Add(jsonData2);
				offset += partEnd - partStart + 1;
			}
		}
		File.Delete(_downloadFilePathTemp);
		try
		{
			FileStream fileStream = new FileStream(_downloadFilePathTemp, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
			// Preallocating the whole length lets each task open the file and seek to its own
			// offset.
			fileStream.SetLength(_totalFileLength);
			fileStream.Close();
			_SaveConfigData();
		}
		catch (Exception)
		{
			IsDone = true;
			ErrorCode = ERROR_CODE.FAIL_SET_LENGTH;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Requires start &lt; end and start &lt;= current &lt;= end + 1; with start 0 and end 99,
	/// current 100 marks a complete part and 101 is rejected. Malformed numbers throw instead of
	/// returning false.
	/// </summary>
	private bool _CheckConfigPartData(JsonData part)
	{
		int start = int.Parse(part["startPos"].ToString());
		int end = int.Parse(part["endPos"].ToString());
		int current = int.Parse(part["currentPos"].ToString());
		uint checkCode = uint.Parse(part["checkCode"].ToString());
		byte xorCheckCode = byte.Parse(part["xorCheckCode"].ToString());
		if (start >= end || start > current || current > end + 1)
		{
			return false;
		}
		return true;
	}

	private bool _CheckConfigData()
	{
		if (_confData == null)
		{
			return false;
		}
		if (_confData.Count != _checkCode.Length)
		{
			return false;
		}
		for (int i = 0; i < _confData.Count; i++)
		{
			if (!_CheckConfigPartData(_confData[i]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Invalid progress is never written, so the sidecar on disk always passes the same checks that
	/// resume uses.
	/// </summary>
	private bool _SaveConfigData()
	{
		if (!_CheckConfigData())
		{
			return false;
		}
		try
		{
			File.WriteAllText(_configFilePath, _confData.ToJson());
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.Message);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Builds all tasks before starting any. Start can call back into _OnDownloadTaskFinished
	/// synchronously, and that method checks the whole _tasks list, so no part may be missing from
	/// it at that moment.
	/// </summary>
	private bool _BeginDownload(string url)
	{
		if (!_CreateDownloadConfigData())
		{
			if (_onFinished != null)
			{
				_onFinished();
			}
			return false;
		}
		Debug.LogError("begin download");
		for (int i = 0; i < _confData.Count; i++)
		{
			JsonData jsonData = _confData[i];
			int startPos = int.Parse(jsonData["startPos"].ToString());
			int endPos = int.Parse(jsonData["endPos"].ToString());
			int currentPos = int.Parse(jsonData["currentPos"].ToString());
			uint checkCode = uint.Parse(jsonData["checkCode"].ToString());
			byte xorCheckCode = byte.Parse(jsonData["xorCheckCode"].ToString());
			// Tasks are added in sidecar order, so task i lines up with _confData[i] and
			// _checkCode[i].
			_PrepareDownloadPart(url, startPos, endPos, currentPos, checkCode, xorCheckCode);
		}
		_StartAllTask();
		return true;
	}

	private void _StartAllTask()
	{
		for (int i = 0; i < _tasks.Count; i++)
		{
			_tasks[i].Start();
		}
	}

	private WebFileDownloadTask _PrepareDownloadPart(string url, int startPos, int endPos, int currentPos, uint checkCode, byte xorCheckCode)
	{
		WebFileDownloadTask webFileDownloadTask = new WebFileDownloadTask();
		webFileDownloadTask.URL = url;
		webFileDownloadTask.StartPos = startPos;
		webFileDownloadTask.CurrentPos = currentPos;
		webFileDownloadTask.EndPos = endPos;
		webFileDownloadTask.DownloadFilePath = _downloadFilePathTemp;
		webFileDownloadTask.CheckCode = checkCode;
		webFileDownloadTask.XORCheckCode = xorCheckCode;
		webFileDownloadTask.OnFinishCallback = _OnDownloadTaskFinished;
		webFileDownloadTask.OnProgressChangeCallback = _OnProgressChanged;
		_tasks.Add(webFileDownloadTask);
		return webFileDownloadTask;
	}

	/// <summary>
	/// Hashes bytes in [start, end) in 4096-byte reads and stops early at end of file; 10000 bytes
	/// are read as 4096, 4096 and 1808.
	/// </summary>
	private void _CalculateCheckCodeInfile(FileStream fs, int start, int end, ref uint code, ref byte xorCode)
	{
		int remaining = end - start;
		if (remaining <= 0)
		{
			return;
		}
		byte[] buf = new byte[4096];
		fs.Seek(start, SeekOrigin.Begin);
		do
		{
			int toRead = ((remaining >= 4096) ? 4096 : remaining);
			int read = fs.Read(buf, 0, toRead);
			if (read <= 0)
			{
				break;
			}
			_GetCheckCode(buf, read, ref code);
			_GetXORCheckCode(buf, read, ref xorCode);
			remaining -= read;
		}
		while (remaining > 0);
	}

	private bool _CheckCheckCodeInFile(FileStream fs, int start, int end, uint checkCode, byte xorCheckCode)
	{
		uint code = 0u;
		byte xorCode = 0;
		_CalculateCheckCodeInfile(fs, start, end, ref code, ref xorCode);
		return code == checkCode && xorCheckCode == xorCode;
	}

	/// <summary>
	/// Allows one retry per part: the first Start makes RestartTimes 1, and the retried Start makes
	/// it 2, which blocks any more. The retry fetches the whole part again from startPos with
	/// zeroed codes, using the backup URL when one is set.
	/// </summary>
	private bool _RestartTask(int taskIndex)
	{
		if (taskIndex < 0 || taskIndex >= _tasks.Count || taskIndex >= _confData.Count)
		{
			return false;
		}
		WebFileDownloadTask webFileDownloadTask = _tasks[taskIndex];
		if (!webFileDownloadTask.IsDone || webFileDownloadTask.RestartTimes >= 2)
		{
			Debug.LogError("单线程重试次数超过2次, 放弃");
			return false;
		}
		Debug.LogError("单线程尝试重下");
		JsonData jsonData = _confData[taskIndex];
		int startPos = int.Parse(jsonData["startPos"].ToString());
		jsonData["currentPos"] = startPos.ToString();
		jsonData["checkCode"] = "0";
		jsonData["xorCheckCode"] = "0";
		webFileDownloadTask.URL = (string.IsNullOrEmpty(_backupUrl) ? _url : _backupUrl);
		webFileDownloadTask.CurrentPos = startPos;
		webFileDownloadTask.DownloadFilePath = _downloadFilePathTemp;
		webFileDownloadTask.CheckCode = 0u;
		webFileDownloadTask.XORCheckCode = 0;
		webFileDownloadTask.OnFinishCallback = _OnDownloadTaskFinished;
		webFileDownloadTask.OnProgressChangeCallback = _OnProgressChanged;
		// The reset position is saved before restarting, so a crash here cannot resume from stale
		// progress.
		_UpdateConfigData();
		if (!_SaveConfigData())
		{
			Debug.LogError("下载配置文件验证失败，无法保存配置文件3");
		}
		webFileDownloadTask.Start();
		return true;
	}

	/// <summary>
	/// ErrorCode is recomputed from scratch on every call. The first pass retries finished parts
	/// whose codes do not match while others still run. Once all parts are done, the second pass
	/// retries the first part that did not end DONE or LAYZ_DONE, and the third pass checks codes
	/// again after saving. Only when nothing was restarted does the download end.
	/// </summary>
	private void _OnDownloadTaskFinished(WebFileDownloadTask task)
	{
		bool allDone = true;
		bool restarted = false;
		ErrorCode = ERROR_CODE.OK;
		for (int i = 0; i < _tasks.Count; i++)
		{
			if (!_tasks[i].IsDone)
			{
				allDone = false;
			}
			else if (_tasks[i].FinishState == WebFileDownloadTask.FINISH_STATE.ABORT)
			{
				ErrorCode = ERROR_CODE.ABORT;
			}
			else if (_checkCode[i] != _tasks[i].CheckCode || _xorCheckCode[i] != _tasks[i].XORCheckCode)
			{
				Debug.LogError(string.Format("FinishState: {0}, ErrorMsg: {1}", _tasks[i].FinishState, _tasks[i].ErrorMsg));
				Debug.LogError("验证码验证失败，下载文件出错！");
				ErrorCode = ERROR_CODE.FAIL_CHECKCODE;
				restarted = _RestartTask(i) || restarted;
			}
		}
		if (!allDone)
		{
			return;
		}
		for (int j = 0; j < _tasks.Count; j++)
		{
			if (_tasks[j].FinishState == WebFileDownloadTask.FINISH_STATE.ABORT)
			{
				ErrorCode = ERROR_CODE.ABORT;
			}
			else if (_tasks[j].FinishState != WebFileDownloadTask.FINISH_STATE.DONE && _tasks[j].FinishState != WebFileDownloadTask.FINISH_STATE.LAYZ_DONE)
			{
				ErrorCode = ERROR_CODE.FAIL;
				Debug.LogError("FinishState: " + _tasks[j].FinishState);
				restarted = restarted || _RestartTask(j);
				break;
			}
		}
		_UpdateConfigData();
		if (!_SaveConfigData())
		{
			Debug.LogError("下载配置文件验证失败，无法保存配置文件");
		}
		for (int k = 0; k < _tasks.Count; k++)
		{
			if (_tasks[k].FinishState == WebFileDownloadTask.FINISH_STATE.ABORT)
			{
				ErrorCode = ERROR_CODE.ABORT;
			}
			else if (_checkCode[k] != _tasks[k].CheckCode || _xorCheckCode[k] != _tasks[k].XORCheckCode)
			{
				Debug.LogError("验证码验证失败，下载文件出错！");
				ErrorCode = ERROR_CODE.FAIL_CHECKCODE;
				restarted = restarted || _RestartTask(k);
			}
		}
		if (!restarted)
		{
			// Any existing final file is replaced by the temp file only on full success; on
			// failure the temp file and sidecar stay in place for a later resume.
			if (ErrorCode == ERROR_CODE.OK)
			{
				if (File.Exists(_downloadFilePath))
				{
					File.Delete(_downloadFilePath);
				}
				if (File.Exists(_downloadFilePathTemp))
				{
					File.Move(_downloadFilePathTemp, _downloadFilePath);
				}
			}
			IsDone = true;
			if (_onFinished != null)
			{
				_onFinished();
			}
		}
	}

	/// <summary>
	/// Only DONE or WORKING tasks update their entries, so failed or aborted parts keep their last
	/// saved progress. currentPos and the codes come from the same written bytes, which keeps them
	/// consistent for the resume hash check.
	/// </summary>
	private void _UpdateConfigData()
	{
		for (int i = 0; i < _confData.Count; i++)
		{
			if (_tasks[i].FinishState == WebFileDownloadTask.FINISH_STATE.DONE || _tasks[i].FinishState == WebFileDownloadTask.FINISH_STATE.WORKING)
			{
				JsonData jsonData = _confData[i];
				jsonData["currentPos"] = _tasks[i].DownloadPosition.ToString();
				jsonData["checkCode"] = _tasks[i].CheckCode.ToString();
				jsonData["xorCheckCode"] = _tasks[i].XORCheckCode.ToString();
			}
		}
	}

	/// <summary>
	/// Saves to disk at most every 0.5 seconds; the save time also serves as the heartbeat that
	/// CheckTimeout measures.
	/// </summary>
	private void _OnProgressChanged()
	{
		float time = Time.time;
		if (time - _lastUpdateConfigTime > 0.5f)
		{
			_lastUpdateConfigTime = time;
			_UpdateConfigData();
			if (!_SaveConfigData())
			{
				Debug.LogError("下载配置文件验证失败，无法保存配置文件2");
			}
		}
		_CalcDownloadSpeed();
		if (_onProgress != null)
		{
			_onProgress(Progress, Speed);
		}
	}

	/// <summary>
	/// Progress is total bytes over file length, e.g. parts at 300 and 200 bytes of a 1000-byte
	/// file give 0.5; Speed is the sum of the per-task speeds.
	/// </summary>
	private void _CalcDownloadSpeed()
	{
		int totalBytes = 0;
		float totalSpeed = 0f;
		for (int i = 0; i < _tasks.Count; i++)
		{
			WebFileDownloadTask webFileDownloadTask = _tasks[i];
			totalSpeed += webFileDownloadTask.DownloadSpeed;
			totalBytes += webFileDownloadTask.TotalDownloadedBytes;
		}
		Speed = totalSpeed;
		if (_totalFileLength == 0)
		{
			Progress = 0f;
		}
		else
		{
			Progress = (float)totalBytes / (float)_totalFileLength;
		}
	}
}
