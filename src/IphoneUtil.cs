/*
 * Static pass-throughs to IPhoneExternal's native iOS functions for IPv6 host lookup, free disk
 * space, clipboard copy, image picking and image-save setup.
 */
using UnityEngine;
public static class IPhoneUtil
{
    public static string getIPv6(string host, string port)
    {
        return IPhoneExternal.getIPv6(host, port);
    }

    public static long GetFreeDiskSpace()
    {
        return IPhoneExternal.GetFreeDiskSpace();
    }

    //复制字符串
    public static void CopyStringToClipBoard(string content)
    {
        IPhoneExternal.CopyStringToClipBoard(content);
    }

    //iPhone Picker type:0相册 1拍照 width height 图片文件大小
    public static string ImagePickerOpen(int type, int width, int height)
    {
        return IPhoneExternal._ImagePickerOpenWithSize(type, width, height);
    }

    public static void InitSaveImage() {
        IPhoneExternal._InitSaveImage();
    }
}
