using UnityEngine;
using Object = UnityEngine.Object;

public class VersionConfig
{

    /// <summary>
    /// 补丁版本号
    /// </summary>
    public const string PatchVersion = "4000";

    /// <summary>
    /// 压缩文件扩展名
    /// </summary>
    public const string COMPRESSED_FILE_EXTENSION = ".zip";

    /// <summary>
    /// 默认连接超时秒数
    /// </summary>
    public const float DEFALUT_CONNECT_TIMEOUT = 1.0F;

    /// <summary>
    /// 默认请求超时秒数
    /// </summary>
    public const float DEFALUT_REQUEST_TIMEOUT = 15.0F;

    /// <summary>
    /// 当前版本
    /// </summary>
    public static int PackageVersion = 0;

    /// <summary>
    /// 检测微端是否需要更新的URL
    /// </summary>
    public static string CheckURLPrefix(string ip, string port, int version)
    {
        string platform = UtilEx.GetPlatformDir();
        return "http://"+ UtilEx.GetIPv6(ip, port) + "/v" + version + "?platform=" + platform + "&platformName=";
    }
    
}
