/*
 * Static file helpers for the download and update flow. They build download directories under
 * Util.DataRoot, write and read whole files as bytes, ASCII text or an integer, check and measure
 * zip archives, and gunzip byte arrays. They also extract an archive on a background thread and
 * compare a sampled MD5 of a file with an expected hex string. The readers return sentinel values
 * (-1, an empty string, null) instead of throwing. Unzip reports only through its callbacks, and
 * every writer calls CheckDirectory first so the parent directory exists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Ionic.Zlib;
using System.IO;
using System.Security.Cryptography;
using LuaFramework;

public class WebFileUtil
{
    /// <summary>
    /// Path segments appended to Util.DataRoot; each ends with a slash so they can be joined by
    /// plain concatenation.
    /// </summary>
    public const string DownloadFileName = "Download/";
    public const string ConfigTabels = "ConfigTabels/";
    public const string Res = "BD/";
    public const string APK = "APK/";
    /// <summary>
    /// percent runs from 0 toward 1; Unzip always passes 0 for speed.
    /// </summary>
    public delegate void OnProcessing(float percent, int speed);

    public delegate void OnCommonSucess();

    public delegate void OnCommonSucessBytes(List<byte> content);

	public delegate void OnCommonCallback();

	public delegate void OnCommonFailure(String url, String msg);

    public static string GetDownloadConfigTabelsDir()
    {
        return Util.DataRoot + DownloadFileName + ConfigTabels;
    }

    public static string GetDownloadPackageDir()
    {
        return Util.DataRoot + DownloadFileName + APK;
    }

    //将byte流保存到本地路径下
    public static void SaveBytesToFile(byte[] picByte, string Path, int length = 0)
    {
         // A length of 0 writes the whole array, and FileMode.Create replaces any existing file.
         CheckDirectory(Path);
        FileStream fs = new FileStream(Path, FileMode.Create);
        fs.Write(picByte, 0, length == 0 ? picByte.Length : length);
        fs.Close();
    }

    //将int写入到本地路径下
    public static void SaveIntToFile(int ver, string path)
    {
        CheckDirectory(path);
        // Stored as ASCII decimal text so that ReadIntFromFile can parse it back; for example, 42
        // is written as the text "42".
        string str = ver.ToString();
        byte[] buffer = Encoding.ASCII.GetBytes(str);
        FileStream fileWriter = new FileStream(path, FileMode.Create);
        fileWriter.Write(buffer, 0, buffer.Length);
        fileWriter.Close();
    }

    //将string写入到本地路径下
    public static void SavaStringToFile(string content, string path)
    {
		CheckDirectory(path);
        // ASCII encoding turns any character outside 0-127 into '?', so only ASCII text comes back
        // unchanged from ReadStringFromFile.
        byte[] buffer = Encoding.ASCII.GetBytes(content);
        FileStream fileWriter = new FileStream(path, FileMode.Create);
        fileWriter.Write(buffer, 0, buffer.Length);
        fileWriter.Close();
    }

    public static void CheckDirectory(string path)
    {
        // A bare file name yields an empty directory name, for which CreateDirectory throws.
        string dirPath = Path.GetDirectoryName(path);
        if (!Directory.Exists(dirPath))
        {
            Directory.CreateDirectory(dirPath);
        }
    }

    //读取本地文件为int
    public static int ReadIntFromFile(string fileName)
    {
        try
        {
            // A missing file gives an empty string, which fails to parse, so that case and any
            // non-numeric content both return -1.
            string str = ReadStringFromFile(fileName);
            return int.Parse(str);
        }
        catch
        {
            return -1;
        }
    }

    //读取本地文件为String
    public static string ReadStringFromFile(string fileFullName)
    {
        try
        {

            using (FileStream fsr = new FileStream(fileFullName, FileMode.Open))
            {
                byte[] buffer = new byte[fsr.Length];
                fsr.Read(buffer, 0, (int)fsr.Length);
                return Encoding.ASCII.GetString(buffer);
            }
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    //读取本地文件为Bytes数组
    public static byte[] ReadBytesFromFile(string fileFullName)
    {
        try
        {
            // Any error returns null, while an empty file gives a zero-length array.
            using (FileStream fsr = new FileStream(fileFullName, FileMode.Open))
            {
                byte[] buffer = new byte[fsr.Length];
                fsr.Read(buffer, 0, (int)fsr.Length);
                return buffer;
            }
        }
        catch (Exception)
        {
            return null;
        }
    }

	public static bool CanUnzip(string fromDir) {
		// The file is opened outside the try, so a missing file throws to the caller. The decimal
		// text of the first two bytes is concatenated and compared with "8075"; a read error on a
		// short file leaves a string that cannot match, so the result is false.
		using(FileStream fileStream = new FileStream(fromDir,FileMode.Open,FileAccess.Read))
		{
			BinaryReader netReader = new BinaryReader(fileStream);
			String fileHeadStr = " ";
			try
			{
				fileHeadStr = netReader.ReadByte().ToString();
				fileHeadStr += netReader.ReadByte().ToString();
			}
			catch(Exception)
			{

			}
			finally
			{
				netReader.Close();
				fileStream.Close();
			}
			return fileHeadStr == "8075";
		}
	}

	public static long GetUnzipSize(string fromDir)
	{
		try
		{
			// Sums the uncompressed size recorded for every entry; -1 means the archive could not
			// be opened or read.
			long unzipSize = 0;
			ZipFile zipFile = new ZipFile(fromDir);
			foreach (ZipEntry entry in zipFile)
			{
				unzipSize += entry.Size;
			}
			zipFile.Close();
			return unzipSize;
		}
		catch (Exception)
		{
			return -1;
		}
	}

    //解压缩Byte数组
    public static byte[] UnzipBytes(byte[] bytes)
    {
        try
        {
            // The input is read as a gzip stream, not a zip archive, in 4 KiB reads; corrupt or
            // non-gzip input logs and returns null.
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                using (ICSharpCode.SharpZipLib.GZip.GZipInputStream inputStream = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(ms))
                {
                    using (MemoryStream output = new MemoryStream())
                    {
                        int size = 0;
                        byte[] data = new byte[4096];
                        while ((size = inputStream.Read(data, 0, data.Length)) != 0)
                        {
                            output.Write(data, 0, size);
                        }
                        byte[] realBytes = output.ToArray();
                        return realBytes;
                    }
                }
            }
        }
        catch (Exception)
        {
            Debug.Log("UnzipBytes Error");
            return null;
        }
    }

    public static Thread Unzip(String fromDir, String toDir, OnCommonSucess onSucess, OnCommonFailure onFailure, OnProcessing onProcessing)
    {
        // DefaultCodePage is a static library setting, so this affects every later zip read in the
        // process.
        ZipConstants.DefaultCodePage = 0;
        float progress = 0;
        // The returned background thread does the work; every callback runs on that worker thread,
        // not on Unity's main thread.
        Thread thread = new Thread(delegate()
        {
            try
            {
                if (!Directory.Exists(toDir))
                {
                    Directory.CreateDirectory(toDir);
                }
                // The first pass totals entry sizes so that progress can be a fraction of all
                // uncompressed bytes.
                long unzipSize = 0;
                ZipFile zipFile = new ZipFile(fromDir);
                foreach (ZipEntry entry in zipFile)
                {
                    unzipSize += entry.Size;
                }
                zipFile.Close();
                // The second pass streams entries in archive order, creating directories for entry
                // paths and writing file entries in 1 KiB reads.
                using (FileStream fileStream = File.OpenRead(fromDir))
                {
                    using (ZipInputStream zipInputStream = new ZipInputStream(fileStream))
                    {
                        ZipEntry theEntry;
                        while ((theEntry = zipInputStream.GetNextEntry()) != null)
                        {
                            string directoryName = Path.GetDirectoryName(theEntry.Name);
                            string fileName = Path.GetFileName(theEntry.Name);
                            if (directoryName.Length > 0)
                            {
                                Directory.CreateDirectory(GetEntryPath(toDir, directoryName));
                            }
                            if (fileName != String.Empty)
                            {
                                using (FileStream streamWriter = File.Create(GetEntryPath(toDir, theEntry.Name)))
                                {
                                    int size = 1024;
                                    int cachesize = 0;
                                    byte[] data = new byte[1024];
									while(true)
                                    {
                                        size = zipInputStream.Read(data, 0, data.Length);
                                        if (size <= 0)
                                            break;
                                        cachesize += size;

                                        // Progress adds each chunk's share of the total: with 4096
                                        // bytes in all, each full 1024-byte chunk adds 0.25.
                                        streamWriter.Write(data, 0, size);
                                        //当前进度百分比
                                        progress += (size * 1.0f) / unzipSize;
                                        if (onProcessing != null)
                                        {
                                            onProcessing(progress, 0);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                // The archive is deleted only after every entry has been written, and before
                // onSucess runs.
                if (File.Exists(fromDir))
                {
                    File.Delete(fromDir);
                }
                if (onSucess != null)
                {
                    onSucess();
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from GetEntryPath, stops extraction; files already
                // written stay in toDir and the archive is kept.
                Debug.LogException(e);
                if (onFailure != null)
                {
                    onFailure(fromDir, e.Message);
                }
            }
        });
        thread.IsBackground = true;
        thread.Start();

        return thread;
    }

    /// <summary>
    /// Resolves toDir plus the entry name and throws if the result lies outside toDir; for example,
    /// "../x" under "/data/out/" resolves to "/data/x". The two parts are joined by concatenation,
    /// so entries land inside toDir only when toDir ends with a separator.
    /// </summary>
    private static string GetEntryPath(string toDir, string entryName)
    {
        string rootPath = Path.GetFullPath(toDir);
        string fullPath = Path.GetFullPath(toDir + entryName);
        if (!fullPath.StartsWith(rootPath, StringComparison.Ordinal))
        {
            throw new IOException("Zip entry is outside the target directory: " + entryName);
        }
        return fullPath;
    }

	public static bool CheckMD5(string filename, string base_md5)
	{
		try
		{
			// Files under 1024 bytes are hashed in full; larger ones only by their first 512 and
			// last 512 bytes, so only those regions affect the result.
			FileStream fileStream = File.OpenRead(filename);
			byte[] data;
			
			if(fileStream.Length < 1024)
			{
				data = new byte[(int)fileStream.Length];
				fileStream.Read(data, 0, data.Length);
			}
			else{
				data = new byte[1024];
				fileStream.Read(data, 0, 512);
				fileStream.Seek(-512, SeekOrigin.End);
				fileStream.Read(data, 512, 512);
			}
			fileStream.Close();
			
			var md5 = new MD5CryptoServiceProvider();
			byte[] MD5Data = md5.ComputeHash(data);
			
			String file_md5 = "";
			// Each byte becomes two uppercase hex digits (10 gives "A", padded to "0A"), so
			// base_md5 must be 32 uppercase hex characters for the exact comparison to match.
			for( int i=0 ; i<MD5Data.Length; i++ )
			{
				string temp = MD5Data[i].ToString("X");
				if(temp.Length == 1)
				{
					temp = "0" + temp;
				}
				file_md5 += temp;
			}
			Debug.Log("md5 --> " + file_md5);
			Debug.Log("orig md5 --> " + base_md5);
			if(file_md5 == base_md5){
				return true;
			}
			return false;
		}
		catch (Exception e) 
		{
			// Errors such as a missing file are logged and reported as a mismatch.
			Debug.LogError(e);
			return false;
		}
	}
}
