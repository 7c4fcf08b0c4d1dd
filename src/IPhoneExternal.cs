/*
 * Declares native functions bound through the "__Internal" library name, which Unity uses for code
 * linked statically into the iOS app itself; each entry point matches its C# method name, and
 * strings are marshalled by the default P/Invoke rules.
 */
using System.Runtime.InteropServices;

public class IPhoneExternal
{
    [DllImport("__Internal", EntryPoint = "getIPv6")]
    public static extern string getIPv6(string host, string port);

    [DllImport("__Internal", EntryPoint = "GetFreeDiskSpace")]
    public static extern long GetFreeDiskSpace();

    [DllImport("__Internal", EntryPoint = "CopyStringToClipBoard")]
    public static extern void CopyStringToClipBoard(string content);


    [DllImport("__Internal", EntryPoint = "_ImagePickerOpenWithSize")]
    public static extern string _ImagePickerOpenWithSize(int type, int width, int height);

    [DllImport("__Internal", EntryPoint = "_InitSaveImage")]
    public static extern void _InitSaveImage();
}
