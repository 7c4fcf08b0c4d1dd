/*
 * Uploads data through WebRequestUtil.PostFile under a fresh GUID sent in a "filename" header, and
 * reports back with the caller's id. A 200 response passes true and the GUID. A 601 response
 * starts the whole upload again with a new GUID, and any other code logs and passes false with an
 * empty key.
 */
using UnityEngine;
using System;
using System.Collections;
//向文件服务器上传文件工具类
public class WebUploadToFileServer
{
    public delegate void UploadFinishDelegate(bool isSuccess, string key, int id);
    public static void Upload(String url, byte[] data, int id, UploadFinishDelegate callback)
    {
        string key = Guid.NewGuid().ToString();
        Hashtable header = new Hashtable();
		header.Add("filename", key);
		WebRequestUtil.PostFile(url, data, header, delegate(HTTPTaskBase task) 
        {
            switch (task.ResponseCode) 
            {
                case 200:
					callback(true, key, id);
                    break;
                case 601:
                    Upload(url, data, id, callback);
                    break;
                default:
                    UnityEngine.Debug.LogError("upload res code: " + task.ResponseCode);
                    callback(false, string.Empty, id);
                    break;
            }
        });
    }
}
