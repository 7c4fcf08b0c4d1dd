/*
 * Loads packed resource archives and serves resource bytes out of them. Each archive starts with a
 * 4-byte index length and an index block; the index maps resource paths to a data archive name, an
 * offset and a size. init reads the built-in archive first. On Android that index comes through
 * AndroidUtil; elsewhere it is read from the app content path. When asked, init then reads
 * numbered BD archives from the data folder in ascending order, and later entries overwrite
 * earlier ones for the same path. File streams are cached by file name and shared by all entries.
 * init must run before any other call because it creates both maps.
 */
using System.Collections.Generic;
using LuaFramework;
using System.IO;
using UnityEngine;
using System.Text.RegularExpressions;


public class BigDataReader
{
    /// <summary>
    /// Used to build outer archive paths; the search pattern in searchBigDatasCommon spells out the
    /// same prefix on its own.
    /// </summary>
    private const string BIG_DATA_FILENAME_PREFIX = "BD";
    private const string INNER_BIG_DATA_FILENAME = "BD0";

    private const string BIG_DATA_EXT = ".dat";

    /// <summary>
    /// Says where one index's entries get their bytes from. A single instance is shared by every
    /// entry of that index: isAndroid sends GetBuffer to AndroidUtil, and bdRoot is the index
    /// archive's path, whose folder holds the data archives.
    /// </summary>
    private class FileReader
    {
        public bool isAndroid;
        public string bdRoot;
    }

    /// <summary>
    /// One index entry. GetBuffer seeks to offsetEx, not offset, inside the archive named by fName,
    /// which is stored without its extension.
    /// </summary>
    private class FileInfo
    {
        public FileReader dataFileHandler;
        public uint offset;
        public uint size;
        public string fName;
        public uint offsetEx;

        /// <summary>
        /// Key into _fsMap, for example fName "BD3" gives "BD3.dat".
        /// </summary>
        public string bdName
        {
            get { return fName + BIG_DATA_EXT; }
        }
    }

    /// <summary>
    /// Outer archive paths already read; refresh only loads paths missing from this list.
    /// </summary>
    private List<string> _bigDatas;
    /// <summary>
    /// Keyed by the path string exactly as stored in the index. GetBuffer lower-cases its query, so
    /// only lower-case index names can be found.
    /// </summary>
    private Dictionary<string, FileInfo> _fileMap;
    /// <summary>
    /// Keyed by file name alone, so two archives with the same name in different folders share the
    /// first stream opened.
    /// </summary>
    private Dictionary <string, FileStream> _fsMap;

    public BigDataReader()
    {
        
    }

    /// <summary>
    /// Returns false when an archive fails to load. Entries read before the failure stay in
    /// _fileMap.
    /// </summary>
    public bool init(bool isReadOuter = false)
    {
        Util.Log("BigDataReader init");
        _fileMap = new Dictionary<string, FileInfo>();
        _fsMap = new Dictionary<string, FileStream>();

        // With false only the built-in archive is read, though refresh can still add outer
        // archives later.
        if(isReadOuter)
            _bigDatas = searchBigDatas();
        else
            _bigDatas = new List<string>();

        return openBigDatas(_bigDatas);
    }

    /// <summary>
    /// 刷新
    /// </summary>
    /// <returns></returns>
    public uint refresh()
    {
        uint changeCount = 0;
        
        //发布新外资源包
        var datasnow = searchBigDatas();
        // Each newly found path is read once. An IOException counts as 0 and the path is still
        // recorded, so later refresh calls do not retry it.
        for (int i = 0; i < datasnow.Count; i++)
        {
            //如果没有加载的BigData
            if (!_bigDatas.Contains(datasnow[i]))
            {
                uint newCount;
                try
                {
                    newCount = readOneBigData(datasnow[i]);
                }
                catch (IOException)
                {
                    newCount = 0;
                }

                // readOneBigData returns the index's total field. OR-ing these makes the result
                // nonzero when any new archive reported a nonzero total.
                changeCount |= newCount;

                _bigDatas.Add(datasnow[i]);
            }
        }


        return changeCount;
    }

    /// <summary>
    /// 关闭文件流
    /// </summary>
    public void closeFileStream()
    {
        // Closes every cached stream but does not remove the streams from _fsMap.
        foreach (var fsItem in _fsMap.Values)
        {
            fsItem.Close();
        }
    }

    /// <summary>
    /// Returns null for a path not in the map. Otherwise it reads size bytes at offsetEx, either
    /// natively on Android or from the cached stream of the entry's data archive.
    /// </summary>
    public byte[] GetBuffer(string resPath)
    {
        resPath = resPath.ToLower();
        if (_fileMap.ContainsKey(resPath))
        {
            var fileInfo = _fileMap[resPath];
            byte[] buffer = null;

            if (fileInfo.dataFileHandler.isAndroid)
            {
                Util.Log("call ReadBigDataAndroid");
                buffer = AndroidUtil.ReadBigDataAndroid((int) fileInfo.offsetEx, (int) fileInfo.size, fileInfo.fName);
            }
            else
            {
                // Non-Android index reading already opened this archive, so every entry from
                // readBigDataIndexFromBuffer has a stream here.
                FileStream file = _fsMap[fileInfo.bdName];
                buffer = new byte[fileInfo.size];
                file.Seek((long)fileInfo.offsetEx, SeekOrigin.Begin);
                file.Read(buffer, 0, (int)fileInfo.size);
            }

            return buffer;
        }

        return null;
    }



    /// <summary>
    /// 搜索外资源大文件路径集合
    /// </summary>
    /// <returns></returns>
    private List<string> searchBigDatas()
    {
        return searchBigDatasCommon();
    }

    /// <summary>
    /// 打开指定目录下bigData文件
    /// </summary>
    /// <param name="fileList"></param>
    private bool openBigDatas(List<string> fileList)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return openBigDataAndroid(fileList);
        }
        else
        {
            return openBigDatasCommon(fileList);
        }
    }

    #region data iterator
    /// <summary>
    /// 搜索外资源大文件路径集合
    /// </summary>
    /// <returns></returns>
    private List<string> searchBigDatasCommon()
    {
        Util.Log("searchBigDatasCommon");
        List<string> fileList = new List<string>();

        string path = GetOuterPath();
        // A missing data folder yields an empty list.
        if (Directory.Exists(path))
        {
            List<int> fileIds = new List<int>();
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            foreach (var fi in dirInfo.GetFiles())
            {
                // Captures the digits of names such as "BD12.dat", giving 12.
                Match matchRes = Regex.Match(fi.Name, @"^BD(\d+).dat$");
                if (matchRes.Success)
                {
                    fileIds.Add(int.Parse(matchRes.Groups[1].ToString()));
                }
            }

            // Sorting the numbers, not the names, puts BD10 after BD2. Later archives override
            // earlier entries, so the highest number wins.
            fileIds.Sort();

            for (int i = 0; i < fileIds.Count; i++)
            {
                // The outer path is joined without a separator, so it must already end with one.
                fileList.Add(path + BIG_DATA_FILENAME_PREFIX + fileIds[i].ToString() + BIG_DATA_EXT);
            }
        }

        return fileList;
    }

    private bool openBigDatasCommon(List<string> fileList)
    {
        Util.Log("openBigDatasCommon Begin");
        string innerBdPath = GetInnerPath() + INNER_BIG_DATA_FILENAME + BIG_DATA_EXT;
        Util.Log("openBigDatasCommon GetInnerPath():" + GetInnerPath());
        // Any exception, from the built-in or an outer archive, turns into false.
        try
        {
            //读取内部包
            readOneBigData(innerBdPath);

            //读取外部更新包
            for (int i = 0; i < fileList.Count; i++)
            {
                readOneBigData(fileList[i]);
            }
        }
        catch (System.Exception e)
        {
            Util.Log("openBigDatasCommon Error");
            Debug.LogError(e.StackTrace);
            return false;
        }
        return true;
    }

    private bool openBigDataAndroid(List<string> fileList)
    {
        Util.Log("openBigDataAndroid");
        // Called outside the try, so its exceptions reach the caller. Only IOExceptions from outer
        // archives are turned into false.
        readOneBigDataAndroid();
        try
        {
            for (int i = 0; i < fileList.Count; i++)
            {
                readOneBigData(fileList[i]);
            }
        }
        catch (IOException e)
        {
            Util.Log("openBigDataAndroid Error");
            Debug.LogError(e.StackTrace);
            return false;
        }
        return true;
    }

    private void readOneBigDataAndroid()
    {
        byte[] idxBuf = null;
        bool success = false;
        idxBuf = AndroidUtil.GetBigDataIndexAndroid(success);
        Util.Log("idxBuf：" + idxBuf);
        // A null index leaves no built-in entries on Android.
        if (idxBuf != null)
        {
            FileReader fileReader = new FileReader();
            // bdRoot stays null because Android entries are never opened as streams.
            fileReader.isAndroid = true;

            readBigDataIndexFromBuffer(idxBuf, fileReader);
        }
    }

    /// <summary>
    /// 读取一个包
    /// </summary>
    /// <param name="bdName"></param>
    private uint readOneBigData(string bdName)
    {
        Util.Log("readOneBigData Begin");
        try
        {

            // Reuses a cached stream when this file name was opened before.
            FileStream fsData = OpenBDFileStream(bdName);
            byte[] idxLengthBuf = new byte[4];
            //对数据文件的前4个字节(索引文件长度)进行解析
            fsData.Read(idxLengthBuf, 0, 4);

            int pos1 = 0;
            // Decoded with BitConverter, so the byte order follows the platform.
            int idxLength = BytesReader.ReadInt32(idxLengthBuf, ref pos1);

            //读取索引块
            byte[] idxBuf = new byte[idxLength];
            fsData.Read(idxBuf, 0, idxLength);
            FileReader fileReader = new FileReader();
            fileReader.isAndroid = false;
            fileReader.bdRoot = bdName;
            uint filesCount = readBigDataIndexFromBuffer(idxBuf, fileReader);
            return filesCount;
        }
        catch (IOException ex)
        {
            Util.Log("readOneBigData Error");
            Debug.LogError(ex.Message);
            // IOExceptions are logged and rethrown; other exception types pass through without
            // logging.
            throw;
        }
    }

    /// <summary>
    /// Parses a uint total, then a uint entry count. Each entry is a key string, uint offset, uint
    /// size, name string and uint offsetEx, where strings are an Int32 length plus UTF-8 bytes. One
    /// entry with a 5-byte key and a 3-byte name thus takes 9+4+4+7+4 = 28 bytes. Returns total,
    /// not the count.
    /// </summary>
    private uint readBigDataIndexFromBuffer(byte[] idxBuf, FileReader fr)
    {
        Util.Log("readBigDataIndexFromBuffer");
        //索引区的格式
        //totalSize: int ( totalSize == idxBlock.lentth + 4; total = 4 + idxLength; )
        //fileCount : int  (fileCount == x.[fileName,offset,size]).length )
        //				 int
        //	string fileName = "x/xy/xyz.assetbundle" - > folder/fileName.assetbundle
        //fileOffset: int 
        //fileSize  : int 
        int pos = 0;
        uint total = BytesReader.ReadUInt32(idxBuf, ref pos);

        uint count = BytesReader.ReadUInt32(idxBuf, ref pos);
        for (uint i = 0; i < count; i++)
        {
            FileInfo fi = new FileInfo();
            string fileName = BytesReader.ReadString(idxBuf, ref pos);
            fi.dataFileHandler = fr;
            fi.offset = BytesReader.ReadUInt32(idxBuf, ref pos);
            fi.size = BytesReader.ReadUInt32(idxBuf, ref pos);
            fi.fName = BytesReader.ReadString(idxBuf, ref pos);
            fi.offsetEx = BytesReader.ReadUInt32(idxBuf, ref pos);
            //安卓不预先读取
            if (!fr.isAndroid)
            {
                // Data archives must sit in the same folder as the archive holding the index.
                string folder = Path.GetDirectoryName(fr.bdRoot);
                // Opens every archive the entries point to now, so a missing data archive throws
                // during index reading, before its entry is recorded.
                OpenBDFileStream(folder, fi.bdName);
            }
            // A duplicate key replaces the earlier entry, so the last one read wins.
            _fileMap[fileName] = fi;
        }

        return total;
    }

    private FileStream OpenBDFileStream(string path)
    {
        string dir = Path.GetDirectoryName(path);
        string filename = Path.GetFileName(path);
        return OpenBDFileStream(dir, filename);
    }

    /// <summary>
    /// Opens read-only on first use. A missing file throws FileNotFoundException, an IOException,
    /// which the callers catch.
    /// </summary>
    private FileStream OpenBDFileStream(string folder, string filename)
    {
        FileStream fs;
        if (!_fsMap.TryGetValue(filename, out fs))
        {
            fs = new FileStream(folder + "/" + filename, FileMode.Open, FileAccess.Read);
            _fsMap.Add(filename, fs);
        }

        return fs;
    }

    private string GetInnerPath()
    {
        return Util.AppContentPath();
    }

    private string GetOuterPath()
    {
        return Util.DataPath;
    }
    #endregion
}
