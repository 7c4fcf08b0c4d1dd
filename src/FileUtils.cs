/*
 * Static file and preference helpers built on System.IO and Unity's PlayerPrefs. Many of them
 * catch exceptions, log the message and return null or false, while several, such as readPath and
 * savePath, let exceptions propagate. readPath and savePath keep a flat JSON object in a file as a
 * key/value store: savePath rewrites the whole file with one key changed, and readPath reads one
 * key back. Write helpers first create the target's parent folder through makeSureFileFolderExist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SimpleJson;
using UnityEngine;
using LuaFramework;

public static class FileUtils
{
    /// <summary>
    /// 文件是否存在
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public static bool exists(string filename)
    {
        return File.Exists(filename);
    }

    /// <summary>
    /// 读死成字符串，utf8编码
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public static string readAllText(string filename)
    {
        try
        {
            // Any failure, including a missing file, returns null, while an empty file returns an
            // empty string.
            return System.IO.File.ReadAllText(filename, Encoding.UTF8);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
            return null;
        }
    }
    /// <summary>
    /// 存储字符串 key
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
	public static void setValue(String key, String value)
    {
        // Stored through PlayerPrefs, which persists on PlayerPrefs.Save or on a normal quit.
        PlayerPrefs.SetString(key, value);
    }
    /// <summary>
    /// 获取字符串 key
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
	public static String getValue(String key)
    {
        // PlayerPrefs returns an empty string for an unknown key.
        return PlayerPrefs.GetString(key);
    }
    /// <summary>
    /// 读本地文件
    /// </summary>
    /// <param name="filePath">文件路径</param>
    /// <param name="key">值</param>
    /// <returns></returns>
	public static string readPath(string filePath, string key)
    {
        // A missing file is created holding an empty JSON object, so a later savePath finds valid
        // JSON, and the call returns null.
        if (!File.Exists(filePath))
        {
            var createFile = File.Create(filePath);
            var sw = new System.IO.StreamWriter(createFile);
            sw.WriteLine("{");
            sw.WriteLine("}");
            sw.Flush();
            sw.Close();
            return null;
        }
        var fsRead = File.Open(filePath, FileMode.OpenOrCreate);
        var byteData = new byte[fsRead.Length];
        fsRead.Read(byteData, 0, byteData.Length);
        fsRead.Close();
        var jsonStr = Encoding.UTF8.GetString(byteData);//文件中存取数据都转为 utf8
        var jsonDict = UtilEx.JsonDeserialize(jsonStr);
        if (jsonDict.ContainsKey(key))
            return (string)jsonDict[key];
        else
        {
            Debug.Log(filePath + "文件中没有找到" + key);
            return null;
        }
    }

    /// <summary>
    /// 删除本地文件
    /// </summary>
    /// <param name="path"></param>
    public static void deleteFile(string path)
    {
        // Missing paths are a no-op, and failures are only logged.
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }
    /// <summary>
    /// 删除文件夹
    /// </summary>
    /// <param name="path"></param>
    public static void deleteFolder(string path)
    {
        try
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    /// 删除目录下所有文件及文件夹
    /// <summary>
    /// 删除目录下所有文件及文件夹
    /// </summary>
    /// <param name="folder">目标目录</param>
    public static void deleteAllFile(string folder)
    {
        // The target folder itself is kept. One try wraps both loops, so the first failure stops
        // deletion and leaves the remaining entries.
        try
        {
            string[] Files = System.IO.Directory.GetFiles(folder);
            string[] Dirs = System.IO.Directory.GetDirectories(folder);
            int i = 0;
            for (i = 0; i < Files.Length; i++)
            {
                File.Delete(Files[i]);
            }
            for (i = 0; i < Dirs.Length; i++)
            {
                Directory.Delete(Dirs[i], true);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    /// <summary>
    /// 保存数据到本地jsonfile
    /// </summary>
    /// <param name="filePath">文件路径</param>
    /// <param name="key">键</param>
    /// <param name="value">值</param>
	public static void savePath(string filePath, string key, string value)
    {
        // OpenOrCreate makes an empty file when none exists, and its empty text is passed to the
        // deserializer.
        FileStream fsRead = File.Open(filePath, FileMode.OpenOrCreate);
        byte[] byteData = new byte[fsRead.Length];
        fsRead.Read(byteData, 0, byteData.Length);
        fsRead.Close();
        var jsonStr = Encoding.UTF8.GetString(byteData);//文件中存取数据都转为 utf8
        JsonObject jsonDict = UtilEx.JsonDeserialize(jsonStr);
        if (!jsonDict.ContainsKey(key))
        {
            jsonDict.Add(key, value);
        }
        else
        {
            jsonDict[key] = value;
        }
        // The file is deleted and recreated rather than truncated before the new JSON is written.
        File.Delete(filePath);
        FileStream fsWrite = File.Create(filePath);
        StreamWriter sw = new System.IO.StreamWriter(fsWrite);
        sw.Write(jsonDict.ToString());
        sw.Flush();
        sw.Close();
        fsWrite.Close();


    }

    /// <summary>
    /// ByteBuffer Read
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public static ByteBuffer readAllBytes(string filename)
    {
        try
        {
            // The whole file is loaded into a ByteBuffer; null on any failure.
            var data = System.IO.File.ReadAllBytes(filename);
            return new ByteBuffer(data);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
            return null;
        }
    }

    /// <summary>
    /// ByteBuffer Read
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static ByteBuffer readBytes(byte[] bytes)
    {
        try
        {
            return new ByteBuffer(bytes);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
            return null;
        }
    }
    /// <summary>
    /// 字符串 Write
    /// </summary>
    /// <param name="filename">目标</param>
    /// <param name="text">内容</param>
    /// <returns></returns>
    public static bool writeAllText(string filename, string text)
    {
        try
        {
            if (makeSureFileFolderExist(filename))
            {
                // Replaces any existing content. Without an encoding argument .NET writes UTF-8
                // without a BOM.
                System.IO.File.WriteAllText(filename, text);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
            return false;
        }
        return true;
    }

    public static bool appendAllText(string filename, string text)
    {
        try
        {
            if (makeSureFileFolderExist(filename))
            {
                // Creates the file when it does not exist.
                System.IO.File.AppendAllText(filename, text);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 二进制 Write
    /// </summary>
    /// <param name="filename">目标</param>
    /// <param name="data">内容</param>
    /// <returns></returns>
    public static bool writeAllBytes(string filename, ByteBuffer data)
    {
        try
        {
            if (makeSureFileFolderExist(filename))
            {
                System.IO.File.WriteAllBytes(filename, data.ToBytes());
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// make sure the folder of destfile be ready，if not ，create it.
    /// </summary>
    public static bool makeSureFileFolderExist(string filename)
    {
        // Returns true or throws. A bare file name such as "a.txt" has an empty directory name, so
        // DirectoryInfo throws, and the write helpers turn that into false.
        var folder = System.IO.Path.GetDirectoryName(filename);
        System.IO.DirectoryInfo folderInfo = new System.IO.DirectoryInfo(folder);
        if (!folderInfo.Exists)
        {
            System.IO.DirectoryInfo newDir = System.IO.Directory.CreateDirectory(folder);
            if (!newDir.Exists)
            {
                throw new System.Exception("CreateDirectory failure");
            }
        }
        return true;
    }

    /// <summary>
    /// 确保路径存在，如果路径不存在则尝试创建路径
    /// </summary>
    /// <param name="pathname"></param>
    /// <param name="createIfNo"></param>
    /// <returns></returns>
    public static bool makeSurePathExist(string pathname, bool createIfNo)
    {
        // True when the folder exists or was created; false when it is missing and createIfNo is
        // false, or on any exception.
        try
        {
            var folderInfo = new DirectoryInfo(pathname);
            if (folderInfo.Exists)
            {
                return true;
            }

            if (createIfNo)
            {
                var newDir = Directory.CreateDirectory(pathname);
                if (newDir.Exists)
                {
                    return true;
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
            return false;
        }
        return false;
    }

    /// <summary>
    /// 创建文件
    /// </summary>
    /// <param name="absolutePath"></param>
    /// <returns></returns>
    public static bool createFile(string absolutePath)
    {
        // Splits at the last '/', so "a/b/c.txt" gives folder "a/b/". Without a '/' the folder is
        // empty, makeSurePathExist fails and the result is false.
        var index = absolutePath.LastIndexOf("/");
        string path = absolutePath.Substring(0, index + 1);
        string fileName = absolutePath.Substring(index + 1);
        if (makeSurePathExist(path, true))
        {
            // File.Create empties an existing file, and Dispose releases the handle at once.
            FileStream fs = File.Create(absolutePath);
            fs.Dispose();
            return true;
        }
        else
        {
            return false;
        }
    }


    public static int getLastIndex(string path, string str)
    {
        return path.LastIndexOf(str);
    }
    /// <summary>
    /// searchfolders
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string[] searchFolders(string path)
    {
        string[] folders = Directory.GetDirectories(path);
        return folders;
    }
    /// <summary>
    /// 获取文件夹名
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string getFolderName(string path)
    {
        DirectoryInfo info = new DirectoryInfo(path);
        return info.Name;

    }
    /// <summary>
    /// 获取文件名
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string getFileName(string path)
    {
        return Path.GetFileName(path);
    }
    /// <summary>
    /// searchfiles of the folders,not contain childfolder
    /// </summary>
    /// <param name="path"></param>
    /// <param name="ext"></param>
    /// <returns></returns>
    public static string[] searchFiles(string path, string ext)
    {
        string[] res = null;
        try
        {
            // ext is a search pattern such as "*.txt"; null on error.
            res = Directory.GetFiles(path, ext, SearchOption.TopDirectoryOnly);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }

        return res;
    }

    /// <summary>
    /// 获取AB包文件路径
    /// </summary>
    /// <param name="abName"></param>
    /// <returns></returns>
    public static string getAssetBoundlePath(string abName)
    {
        // Existence is checked under Util.DataPath, but the returned path uses
        // Util.GetRelativePath(). StreamingAssetsPath is used when the file is absent there.
        string path = Util.GetRelativePath() + abName;
        if(!File.Exists(Util.DataPath + abName))
        {
            path = Util.StreamingAssetsPath() + abName;
        }

        return path;
    }
    /// <summary>
    /// searchfiles of the folders，(with childfolder)
    /// </summary>
    /// <param name="path"></param>
    /// <param name="ext"></param>
    /// <returns></returns>
    public static string[] searchAllFiles(string path, string ext)
    {
        string[] res = null;
        try
        {
            res = Directory.GetFiles(path, ext, SearchOption.AllDirectories);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }

        return res;
    }

    public static string getProjectRootPath()
    {
        // Keeps the trailing slash, so "/proj/Assets" gives "/proj/".
        int index = Application.dataPath.LastIndexOf('/');
        return Application.dataPath.Substring(0, index + 1);
    }

    public static string GetDirectoryName(string path)
    {
        return Path.GetDirectoryName(path);
    }

    public static string GetFileNameWithoutExtension(string path)
    {
        return Path.GetFileNameWithoutExtension(path);
    }
    /// <summary>
    /// 按时间删除test目录下的日志文件，为了测试机器减少日志存储过多的问题
    /// </summary>
    /// <param name="path">目标目录</param>
    /// <param name="limit">保留数量</param>
    public static void deleteOverLimitFiles(string path, int limit)
    {
        // Keeps the `limit` newest files by write time. Sorted oldest first, 12 files with limit
        // 10 delete indices 0 and 1; with exactly `limit` files the loop runs zero times.
        if (!Directory.Exists(path))
        {
            return;
        }

        DirectoryInfo folder = new DirectoryInfo(path);
        FileInfo[] files = folder.GetFiles();
        if (files.Length < limit)
        {
            return;
        }

        //查找出文件修改时间较早的文件
        System.Array.Sort(files, (FileInfo f1, FileInfo f2) =>
        {
            return f1.LastWriteTime.CompareTo(f2.LastWriteTime);
        });
        for (var i = 0; i < files.Length - limit; i++)
        {
            files[i].Delete();
        }
    }

    public static void renameFile(string path, string newName)
    {
        // Equal strings or a missing source are no-ops. Move throws if the destination exists, and
        // that is logged.
        if (string.Compare(path, newName) == 0)
        {
            return;
        }

        if (!exists(path))
        {
            return;
        }

        try
        {
            System.IO.File.Move(path, newName);
        }
        catch (Exception ex)
        {
            Debug.LogError("renameFile exception - " + ex.ToString());
        }
    }
    /// <summary>
    /// 是否存在目录
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static bool hasDirectory(string path)
    {
        return Directory.Exists(path);
    }

    /// <summary>
    /// 获取文件名
    /// </summary>
    /// <param name="path">文件夹名</param>
    /// <returns></returns>
    public static List<string> GetFileNames(string path)
    {
        // Returns bare names of top-level "*.json" files only.
        List<string> arrayNames = new List<string>();
        DirectoryInfo info = new DirectoryInfo(path);
        foreach (var fileInfo in info.GetFiles("*.json"))
        {
            arrayNames.Add(fileInfo.Name);
        }
        return arrayNames;
    }
}
