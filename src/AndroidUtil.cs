/*
 * Wraps Unity's Android Java bridge so C# code can call static Java helpers on a utility class, a
 * storage class, a download class and a photo activity. Ensure lazily creates the utility class
 * and fetches the current Activity from the Unity player; the Activity property, Call and Call<T>
 * run it before use, so calling Initialize up front is optional. The byte-returning helpers go
 * through CallBytes, which funnels into the generic Call<T>. The storage and download classes are
 * created on first use of their properties and kept in static fields, independently of Ensure.
 */
using UnityEngine;

public static class AndroidUtil
{
    private const string U3D_PACKAGE = "com.unity3d.player.UnityPlayer";
    private const string U3D_ACTIVITY = "currentActivity";
    private const string U3D_UTIL = "com.unity3d.util.BaseUtil";
    private const string U3D_TAKE_PHOTO = "com.unity3d.takephoto.TakePhotoActivity";
	private const string U3D_STORAGE_UTIL = "com.unity3d.util.StorageUtil";
    private const string U3D_DOWNLOAD_UTIL = "com.unity3d.util.Download";

    private static AndroidJavaClass util;
    private static AndroidJavaObject activity;
    private static AndroidJavaClass takePhoto;
	private static AndroidJavaClass storageUtil;
    private static AndroidJavaClass downloadUtil;

    public static AndroidJavaObject currentActivity
    {
        // 提供当前Activity对象
        get
        {
            // 检测Activity对象是否存在，不存在则尝试获取
            Ensure();
            return activity;
        }
    }

    /// <summary>
    /// Both the utility class and the Activity are rebuilt when either one is missing, so a null
    /// Activity is looked up again on every later call.
    /// </summary>
    private static void Ensure()
    {
        // 检测Activity对象是否存在，不存在则尝试获取
        if (util == null || activity == null)
        {
            util = new AndroidJavaClass(U3D_UTIL);
            // 定义AndroidJavaClass对象
            var player = new AndroidJavaClass(U3D_PACKAGE);

            if (player != null)
            {
                // 调用静态方法获取当前Activity对象
                activity = player.GetStatic<AndroidJavaObject>(U3D_ACTIVITY);
            }
        }
    }

    public static void Initialize()
    {
        Ensure();
    }

    // 读取Android assets目录下文件
    public static byte[] OpenAssets(string filename)
    {
        return CallBytes("getAssets", currentActivity, filename);
    }

    /// <summary>
    /// Unlike the neighbouring helpers, no Activity is passed here; only the offset, size and file
    /// name go to the Java side.
    /// </summary>
    public static byte[] ReadBigDataAndroid(int offset, int size, string fName)
    {
        return CallBytes("ReadBigDataAndroid", offset, size, fName);
    }

    public static byte[] GetBigDataIndexAndroid(bool isObb)
    {
        return CallBytes("GetBigDataIndexAndroid",currentActivity,isObb);
    }

    public static byte[] CallBytes(string methodName, params object[] args)
    {
       byte[]bytes = Call<byte[]>(methodName, args);
       // Null stays null and a non-empty array is returned unchanged, but an empty array becomes
       // null, so callers need only one null check for "no data".
       return bytes == null || bytes.Length > 0 ? bytes : null; 
    }

    public static void CallReflection(string methodName, params object[] args)
    {
        // The Java static method named "call" receives the target method name plus the original
        // arguments packed as one object array.
        Call("call", methodName, args);
    }

    public static void Call(string methodName, params object[] args)
    {
        // 检测Activity对象是否存在，不存在则尝试获取
        Ensure();
        util.CallStatic(methodName, args);
    }

    public static T Call<T>(string methodName, params object[] args)
    {
        // 检测Activity对象是否存在，不存在则尝试获取
        Ensure();
        return util.CallStatic<T>(methodName, args);
    }

    public static void TakePhoto(string type, string url, int width, int height)
    {
        Ensure();
        // Unlike the storage and download classes, this class object is created again on every
        // call rather than reused.
        takePhoto = new AndroidJavaClass(U3D_TAKE_PHOTO);
        takePhoto.CallStatic("TakePhoto", activity, type, url, width, height);
    }

    public static bool isHaveNotch()
    {
        return Call<bool>("isHaveNotch", currentActivity);
    }

    public static void CopyStringToClipBoard(string content)
    {
        Call("copy", activity, content);
    }

    /// <summary>
    /// 获取屏幕宽高比
    /// </summary>
    /// <returns></returns>
    public static string getScreenSize()
    {
        return Call<string>("getScreenSize", currentActivity);
    }

	public static AndroidJavaClass strorageUtilInstance
	{
		get
		{
			// Created on first access and reused afterwards.
			if (storageUtil == null)
			{
				storageUtil = new AndroidJavaClass(U3D_STORAGE_UTIL);
			}
			return storageUtil;
		}
	}

	public static long  GetFreeDiskSpace()
	{
		return strorageUtilInstance.CallStatic<long>("GetFreeDiskSpace");
	}

    public static AndroidJavaClass downloadUtilInstance
    {
        get
        {
            if (downloadUtil == null)
            {
                downloadUtil = new AndroidJavaClass(U3D_DOWNLOAD_UTIL);
            }
            return downloadUtil;
        }
    }

    public static void InstallAPK(string dir, string fileName)
    {
        // Packing both values into an object array passes them as two separate Java arguments to
        // the params overload.
        var value = new object[] { dir, fileName };
        downloadUtilInstance.CallStatic("InstallAPK", value);
    }

    public static void SetVersionRes(int versionRes)
    {
        // This writes a Java static field directly rather than calling a method.
        downloadUtilInstance.SetStatic("versionRes", versionRes);
    }

    public static void SetVersionName(string versionName)
    {
        downloadUtilInstance.SetStatic("versionName", versionName);
    }

    public static string GetDataPath()
    {
        return downloadUtilInstance.CallStatic<string>("GetDataPath");
    }

    public static string GetObbFullPath()
    {
        return downloadUtilInstance.CallStatic<string>("getObbFullPath");
    }
}
