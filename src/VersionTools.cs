/*
 * Holds version and download settings read from a JSON config. Init copies fields out of a parsed
 * JsonData, using strict Ex conversions for several integers and booleans and defaults for
 * optional keys. Each nested FileDownloadInfo turns an array of range and checksum records into
 * WebFileDownloadTaskInfo entries and exposes their sums, XOR bytes and overall size. Patch
 * lookups index ResPatches, stored by Init, with the version number written as a string.
 * VersionTools adds a segment-wise version comparison and a helper that ensures a trailing slash
 * and an existing directory.
 */
using System;
using System.IO;
using MyJSON;
using MyJSONEx;

public class VersionConfigDataField
{
    public class FileDownloadInfo
    {
        public WebFileDownloadToFile.WebFileDownloadTaskInfo[] Info { get; protected set; }

        /// <summary>
        /// Expects an array of objects with startPos, endPos, sum and xor, each read as text and
        /// then parsed. A missing or non-numeric field throws, gets logged and returns false, with
        /// Info already replaced and its later slots left null. A Count of 0 returns false before
        /// Info is touched.
        /// </summary>
        public bool Parse(JsonData jd)
        {
            try
            {
                int len = jd.Count;
                if (len <= 0)
                    return false;
                this.Info = new WebFileDownloadToFile.WebFileDownloadTaskInfo[len];
                for (int i = 0; i < len; ++i)
                {
                    var _info = jd[i];
                    this.Info[i] = new WebFileDownloadToFile.WebFileDownloadTaskInfo();
                    this.Info[i].StartPos = int.Parse(_info["startPos"].ToString());
                    this.Info[i].EndPos = int.Parse(_info["endPos"].ToString());
                    // sum is parsed as uint and xor as byte, so a negative sum or an xor above 255
                    // fails the whole parse.
                    this.Info[i].Sum = uint.Parse(_info["sum"].ToString());
                    this.Info[i].Xor = byte.Parse(_info["xor"].ToString());
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e.Message);
                return false;
            }
            return true;
        }

        public uint[] GetSums()
        {
            // Returns null rather than an empty array when nothing was parsed; GetXOR follows the
            // same rule.
            if (this.Info == null || this.Info.Length <= 0)
                return null;
            uint[] sums = new uint[Info.Length];
            for (int i = 0; i < Info.Length; ++i)
            {
                sums[i] = this.Info[i].Sum;
            }
            return sums;
        }

        /// <summary>
        /// Size is the largest EndPos, not a sum of ranges: entries ending at 100, 250 and 180 give
        /// 250.
        /// </summary>
        public int GetSize()
        {
            if (this.Info == null || this.Info.Length <= 0)
            {
                return 0;
            }

            int size = 0;
            for (int i = 0; i < this.Info.Length; i++)
            {
                size = Math.Max(size, this.Info[i].EndPos);
            }
            return size;
        }

        public byte[] GetXOR()
        {
            if (this.Info == null || this.Info.Length <= 0)
                return null;
            byte[] xors = new byte[Info.Length];
            for (int i = 0; i < Info.Length; ++i)
            {
                xors[i] = this.Info[i].Xor;
            }
            return xors;
        }
    }

    public const string ConfigDataVersionName = "cdv.txt";
    public const string ResVersionName = "rpv.txt";
    public const string UpdatedResVersionName = "crpv.txt";
    public const string ResourceExt = ".dcf";

    public int ConfigDataVersion;
    public string ConfigDataURL_1;
    public string ConfigDataURL_2;
    public FileDownloadInfo ConfigDataDownloadInfo = new FileDownloadInfo();

    public int ResVer;
    public string ResURL;
    public string ResBackURL;
    public JsonData ResPatches;

    public int PackagesVersion;
    public int PackagesMethod;
    public string PackagesURL;
    public FileDownloadInfo PackagesDownloadInfo = new FileDownloadInfo();
    public bool PackagesOpenRecharge = true;

    public bool IsAppstoreRecharge = true;

    public string OBBURL;
    public FileDownloadInfo OBBDownloadInfo = new FileDownloadInfo();

    public string appId;
    public string appSecret;

    public int useBDC;

    public int webSocket;

    public int loadType;

    public string appChannelId;

    /// <summary>
    /// Returns false at the first value that throws, but fields assigned before it keep their new
    /// values.
    /// </summary>
    public bool Init(JsonData jData)
    {
        try
        {
            // ToIntEx throws unless the text is a plain integer, which sends Init to the catch.
            this.ConfigDataVersion = jData["ConfigDataVersion"].ToIntEx();
            this.ConfigDataURL_1 = jData["ConfigDataURL_1"].ToString();
            this.ConfigDataURL_2 = jData["ConfigDataURL_2"].ToString();
            // The boolean from Parse is ignored here, so a failed block only logs and leaves that
            // info as Parse left it.
            this.ConfigDataDownloadInfo.Parse(jData["ConfigDataCheckCode"]);


            ResVer = jData["ResVer"].ToIntEx();
            ResURL = jData["ResURL"].ToString();
            ResBackURL = jData["BACKUP_ResURL"].ToString();
            ResPatches = jData["ResPatches"];

            // Plain ToInt is lenient and takes whatever AsInt returns instead of throwing.
            this.PackagesVersion = jData["PackagesVersion"].ToInt();
            this.PackagesMethod = jData["PackagesMethod"].ToInt();
            this.PackagesURL = jData["PackagesURL"].ToString();
            this.PackagesDownloadInfo.Parse(jData["PackagesCheckCode"]);
            this.OBBURL = jData["OBBURL"].ToString();
            this.OBBDownloadInfo.Parse(jData["OBBMD5"]);

            // Each optional setting is reset to its default before the lookup, so a repeated Init
            // on data without that key does not keep the earlier value.
            this.PackagesOpenRecharge = true;
            if (jData.ContainsKey("PackagesOpenRecharge"))
            {
                this.PackagesOpenRecharge = jData["PackagesOpenRecharge"].ToBooleanEx();
            }

            this.IsAppstoreRecharge = true;
            if (jData.ContainsKey("IsAppstoreRecharge"))
            {
                this.IsAppstoreRecharge = jData["IsAppstoreRecharge"].ToBooleanEx();
            }

            this.useBDC = jData["useBDC"].ToIntEx();

            this.appChannelId = jData["appChannelId"].ToString();

            this.webSocket = 0;
            if (jData.ContainsKey("webSocket"))
            {
                this.webSocket = jData["webSocket"].ToIntEx();
            }

            this.loadType = 0;
            if (jData.ContainsKey("loadType"))
            {
                this.loadType = jData["loadType"].ToIntEx();
            }

        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(e.ToString());
            return false;
        }
        return true;
    }

    public bool HasPatchVer(int ver)
    {
        // Patch entries are keyed by the decimal version string, so version 12 looks up "12".
        return ResPatches.ContainsKey(ver.ToString());
    }

    public string GetResPatchFileName(int ver)
    {
        JsonData jd = ResPatches[ver.ToString()];
        if (jd != null)
        {
            return jd["ResPatchFileName"].ToString();
        }
        return string.Empty;
    }

    public FileDownloadInfo GetResPatchMD5(int ver)
    {
        JsonData jd = ResPatches[ver.ToString()];
        if (jd != null)
        {
            FileDownloadInfo md5 = new FileDownloadInfo();
            // A CheckCode block that fails to parse yields null rather than a partly filled info.
            if (md5.Parse(jd["CheckCode"]))
            {
                return md5;
            }
            return null;
        }
        return null;
    }
}

public static class VersionTools
{
    /// <summary>
    /// 比较两个版本号
    /// </summary>
    public static int CompareVersion(string versionA, string versionB)
    {
        // Segments compare as integers, so "1.10" is newer than "1.9" because 10 > 9. A missing
        // segment counts as 0, so "1.2" equals "1.2.0", and a non-numeric segment makes int.Parse
        // throw.
        string[] a = versionA.Split('.');
        string[] b = versionB.Split('.');

        int len = Math.Max(a.Length, versionB.Length);
        for (int i = 0; i < len; ++i)
        {
            int vA = 0, vB = 0;
            if (i < a.Length)
            {
                vA = int.Parse(a[i]);
            }
            if (i < b.Length)
            {
                vB = int.Parse(b[i]);
            }
            // At the first differing segment, returns 1 when A is greater and -1 when B is.
            if (vA > vB)
            {
                return 1;
            }
            else if (vA < vB)
            {
                return -1;
            }
        }
        return 0;
    }

    public static string NormalizePath(string path)
    {
        // Appends a slash if missing and creates the directory along with any missing parents, so
        // "cache" becomes "cache/" and exists on return.
        if (!path.EndsWith("/"))
            path += "/";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        return path;
    }
}
