using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using FairyGUI;
using UnityEngine;
using RalriVel.USpeak.Core;
using System.Text.RegularExpressions;
using LuaFramework;
using LuaInterface;
using Object = UnityEngine.Object;

/// <summary>
/// Lua扩展接口实现
/// 功能：功能导出
/// </summary>
public class LuaFrameworkUtilEx : IUtilEx
{
    public string DataPath
    {
        get { return Util.DataRoot + "Data/"; }
    }
    public string ConfigPath
    {
        get 
        {
            string platform = "Configs/";
            return Util.DataRoot + platform;
        }
    }
    public string AppContentPath()
    {
        return null;
    }
}

public static class UtilEx
{
    public static void ScreenLog(string log)
    {
        AppMain.screenLog = log;
    }
    public static void LogSwitch()
    {
        AppMain.LogSwitch();
    }

    public static void AddComponent(GameObject go, string type)
    {
        go.AddComponent(System.Type.GetType(type));
    }

    public static string rawDataFlag
    {
        get { return string.Empty; }
    }
    public static string getConfigFolder()
    {
        return "Configs/";
    }

    public static string DecryptCode(string data, string key, string iv)
    {
        byte[] dataBytes = Convert.FromBase64String(data);
        byte[] keyBytes = Encoding.UTF8.GetBytes(key);
        byte[] ivBytes = Encoding.UTF8.GetBytes(iv);
        SymmetricAlgorithm mcrpy = new DESCryptoServiceProvider();
        ICryptoTransform cryptoTransform = mcrpy.CreateDecryptor(keyBytes, ivBytes);

        using (MemoryStream ms = new MemoryStream(dataBytes))
        {
            using (CryptoStream cs = new CryptoStream(ms, cryptoTransform, CryptoStreamMode.Read))
            {
                using (StreamReader sr = new StreamReader(cs))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }

    public static System.Delegate FairyGUI_EventCallback1(LuaFunction func)
    {
        return DelegateFactory.CreateDelegate(typeof(EventCallback1), func);
    }

    public static SimpleJson.JsonObject JsonDeserialize(string json)
    {
        return SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(json);
    }

    public static string JsonSerialize(SimpleJson.JsonObject jsonObject)
    {
        return SimpleJson.SimpleJson.SerializeObject(jsonObject);
    }

    public static void sendUnityMessage(Object obj, params object[] args)
    {
        object[] newArgs = new object[args.Length + 1];
        newArgs[0] = obj.GetInstanceID();

        args.CopyTo(newArgs, 1);
        Util.CallMethod("unityMessageListener", "sendUnityMessage", newArgs);
    }

    /// <summary>
    /// 格式化时间戳 "1478129418" 格式字符串为时间
    /// </summary>
    /// <returns>The time stamp new data time.</returns>
    /// <param name="timeStamp">Timestamp.</param>
    public static DateTime StampToDateTime(string timeStamp)
    {
        long longTimeStamp = long.Parse(timeStamp + "000");
        return StampToDateTimeMilliseconds(longTimeStamp);

    }

    public static DateTime StampToDateTime(int timeStamp)
    {
        long longTimeStamp = timeStamp * 1000L;
        return StampToDateTimeMilliseconds(longTimeStamp);
    }

    public static DateTime StampToDateTimeMilliseconds(long lTime)
    {
        DateTime st = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        TimeSpan toNow = TimeSpan.FromMilliseconds(lTime);
        return st.Add(toNow);
    }

    public static int DateTimeToStamp(DateTime time)
    {
        DateTime st = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        return (int)(time - st).TotalSeconds;
    }

    public static long DateTimeToStampMilliseconds(DateTime time)
    {
        DateTime st = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        return (long)(time - st).TotalMilliseconds;
    }

    /// <summary>
    /// 根据字符串获取合格字符  
    /// </summary>
    /// <param name="strs">字符串</param>
    /// <param name="len">整数位置字符串最大长度</param>
    /// <param name="accLen">有效小数位数</param>
    /// <returns></returns>
    public static string getMatch(string strs, int len, int accLen)
    {
        if (strs == null || strs == string.Empty)
        {
            return "0";
        }

        //处理空格
        strs = strs.Trim();

        if (len < 1)
        {
            len = 1;
        }
        if (accLen <= 0)
        {
            accLen = 0;
        }

        string numStr = "0123456789";

        string rt = string.Empty;
        string rule = string.Empty;

        //先剔除非法字符
        for (int i = strs.Length - 1; i >= 0; i--)
        {
            string c = strs[i].ToString();
            int index = numStr.IndexOf(c);

            if (index == -1)
            {
                //处理数字负号
                if (c == "-" && i == 0)
                {
                    continue;
                }
                //处理数字小数点
                else if (c == "." && strs.IndexOf(".") == i)
                {
                    continue;
                }
                else
                {
                    strs = strs.Remove(i, 1);
                }
            }
        }

        //根据依据获取整数位置
        if (len > 1)
        {
            rule = "-?\\d{0," + len + "}";
        }
        else
        {
            rule = "-?[1-9]";
        }

        //根据依据获取小数位置
        if (accLen == 1)
        {
            rule += "(\\.{1,1}\\d{0,1})?";
        }
        else if (accLen > 1)
        {
            rule += "(\\.{1,1}\\d{0," + accLen + "})?";
        }

        //检测匹配
        Match matchResoule = Regex.Match(strs, rule);

        rt = matchResoule.Value;

        if (string.IsNullOrEmpty(rt))
        {
            rt = "0";
        }

        return rt;
    }

    /// <summary>
    /// 根据emoji的unicode码值  生成char
    /// </summary>
    /// <param name="emojiUnicode"></param>
    /// <returns></returns>
    public static string getEmojiChar(int emojiUnicode)
    {
        string emojiChar = char.ConvertFromUtf32(emojiUnicode);

        return emojiChar;
    }

    /// <summary>
    /// 根据emoji 的字符获取 该32位编码值
    /// </summary>
    /// <param name="emoji"></param>
    /// <returns></returns>
    public static int getEmojiUtf32(string emoji)
    {
        int _32Char = char.ConvertToUtf32(emoji, 0);

        return _32Char;
    }

    public static byte[] compressAudioClip(AudioClip audioClipTemp)
    {
        int outputSize;
        return USpeakAudioClipCompressor.CompressAudioClip(audioClipTemp, out outputSize, BandMode.Narrow, 1f);
    }

    public static AudioClip decompressAudioClip(byte[] audioData)
    {
        return USpeakAudioClipCompressor.DecompressAudioClip(audioData, 0, 1, false, BandMode.Narrow, 1f);
    }

    public static float getGearXYTotalTime(GComponent component)
    {
        GearXY gearXY = component.gearXY;
        if (gearXY == null)
        {
            return 0;
        }

        float totalTime = gearXY.tweenTime + gearXY.delay;
        return totalTime;
    }

    /// <summary>
    /// 获取list-》selection的选中项  
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static Array getSelectionByGlist(GList list)
    {                                        
        return list.GetSelection().ToArray();
    }

    /// <summary>
    /// 获取动态animatorController  
    /// </summary>
    public static AnimatorOverrideController createAnimatorOverrideController(Animator animator)
    {
        var controller = animator.runtimeAnimatorController as AnimatorOverrideController;
        if (controller == null)
        {
            controller = new AnimatorOverrideController();
            controller.runtimeAnimatorController = GetOverrideController(animator);
        }
        return controller;
    }

    public static RuntimeAnimatorController GetOverrideController(Animator animator)
    {
        RuntimeAnimatorController ac = animator.runtimeAnimatorController;
        var currentOverrideController = ac as AnimatorOverrideController;
        while (currentOverrideController != null)
        {
            ac = currentOverrideController.runtimeAnimatorController;
            currentOverrideController = ac as AnimatorOverrideController;
        }
        return ac;
    }

    /// <summary>
    /// 向指定文件路径写入json  
    /// </summary>
    public static void WriteJson(string filepath, string json)
    {
        File.WriteAllText(filepath, json);
    }

    /// <summary>
    /// 判断一个Lua需要释放的对象是否已经被销毁  
    /// </summary>
    public static bool IsInvalidObject(object gameObject)
    {
        return gameObject as UnityEngine.Object == null;
    }

    public static bool IfDefineUnityEditor()
    {
#if UNITY_EDITOR
        return true;
#else
        return false;
#endif
    }

    public static bool IfDefineUnityAndroid()
    {
#if UNITY_ANDROID
        return true;
#else
        return false;
#endif
    }

    public static bool IfDefineUnityIPhone()
    {
#if UNITY_IOS
        return true;
#else
        return false;
#endif
    }

    public static bool IfDefineEnableLuaFileLog()
    {
#if ENABLE_LUA_FILE_LOG
        return true;
#else
        return false;
#endif
    }

    public static string GetOsDir()
    {
        return AppConstEx.osDir;
    }

    public static string GetPlatformDir()
    {
        string platform = GetOsDir();

        // 编辑器的打包设置为PC，但是运行平台是UnityEditor
        if (platform.Equals("PC") || platform.Equals("Mac"))
        {
            platform = "UnityEditor";
        }
        return platform;
    }

    public static string GetOfficialChannelType()
    {
        string platform = GetPlatformDir();

        string channel = "999";
        if (platform == "IOS")
        {
            channel = "I001";
        }
        else if (platform == "Android")
        {
            channel = "0";
        }

        return channel;
    }

    public static GameObject HitTest(Vector2 screenPoint)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(screenPoint);
        if (Physics.Raycast(ray, out hit))
        {
            return hit.transform.gameObject;
        }
        return null;
    }

    public static string PrintGObjectPath(FairyGUI.GObject gObject)
    {
        if (gObject == null)
        {
            Debug.LogError("PrintGObjectPath - object is null");
            return null;
        }

        List<string> nameList = new List<string>();
        List<string> gListNameList = new List<string>();
        int itemIndex = -1;

        List<string> list = nameList;
        GObject tmp = gObject;
        GObject lastTmp = null;

        do
        {
            if (!(tmp is GComponent))
            {
                tmp = tmp.parent;
            }
            else
            {
                break;
            }
        }
        while (tmp != null);

        do
        {
            // 如果祖先是列表，则item不会有index，要全部遍历匹配
            if (tmp is GList && list.Count >= 1)
            {
                list.RemoveAt(list.Count - 1);
                list = gListNameList;
                var childIndex = (tmp as GList).GetChildIndex(lastTmp);
                itemIndex = (tmp as GList).ChildIndexToItemIndex(childIndex);
            }

            lastTmp = tmp;
            tmp = tmp.parent;
            
            if (tmp is Window)
            {
                lastTmp = tmp;
                tmp = tmp.parent;
            }

            list.Add(lastTmp.name);
        }
        while (tmp != null);

        StringBuilder stringBuilder = new StringBuilder();
        StringBuilder listPath = new StringBuilder();
        StringBuilder combinePath = new StringBuilder();

        for (int i = gListNameList.Count - 1; i >= 0; i--)
        {
            string name = gListNameList[i];
            listPath.Append(name);
            if (i != 0)
            {
                listPath.Append(".");
            }
        }

        // 重新转存到1个字符串中
        if (itemIndex >= 0)
        {
            combinePath.Append(listPath).Append("|").Append(itemIndex);
            if (nameList.Count > 0)
            {
                combinePath.Append("|");
            }
        }

        for (int i = nameList.Count - 1; i >= 0; i--)
        {
            string name = nameList[i];
            stringBuilder.Append(name);
            if (i != 0)
            {
                stringBuilder.Append(".");
            }
        }
        combinePath.Append(stringBuilder);
        Debug.LogError("ui path - "  + combinePath);
        return combinePath.ToString();
    }

    public static string PrintGameObjectPath(GameObject obj)
    {
        if (obj == null)
        {
            Debug.LogError("PrintGameObjectPath - object is null");
            return null;
        }

        List<string> list = new List<string>();
        Transform tmp = obj.transform;
        do
        {
            list.Add(tmp.name);
            tmp = tmp.parent;
        }
        while (tmp != null);

        StringBuilder stringBuilder = new StringBuilder();
        for (int i = list.Count - 1; i >= 0; i--)
        {
            string name = list[i];
            stringBuilder.Append(name);
            if (i != 0)
            {
                stringBuilder.Append(".");
            }
        }
        Debug.LogError("gameObject path - " + stringBuilder);
        return stringBuilder.ToString();
    }

    public static string GetIPv6(string host, string port)
    {
        string platform = GetOsDir();
        if (platform.Equals("IOS"))
        {
            return IPhoneExternal.getIPv6(host, port);
        }

        if (port == null)
        {
            return host;
        }

        return string.Format("{0}:{1}", host, port);
    }

    public static Texture2D screenShot(Camera camera, string path)
    {
        path = Application.dataPath + path + ".png";
        return _screenShot(camera, path, 1000, 2767);
    }

    public static string screenShot(Camera camera, string path, int picWidth, int picHeight)
    {
        path = Application.persistentDataPath + "/" + path + ".png";
        Texture2D sceenShotTexture = _screenShot(camera, path, picWidth, picHeight);

        // 只是截图保存1份数据到本地，图片本身是不需要加载，这里要释放图片立即
        UnityEngine.Object.Destroy(sceenShotTexture);
        return path;
    }

    private static Texture2D _screenShot(Camera camera, string path, int picWidth, int picHeight)
    {
        RenderTexture render = new RenderTexture(picWidth, picHeight, 24, RenderTextureFormat.ARGB32)
        {
            antiAliasing = 8,
            filterMode = FilterMode.Trilinear,
            anisoLevel = 2,
            useMipMap = false
        };
        camera.targetTexture = render;
        var rect = new Rect(0, 0, camera.targetTexture.width, camera.targetTexture.height);

        camera.Render();
        RenderTexture.active = camera.targetTexture;
        Texture2D screenShot = new Texture2D(camera.targetTexture.width, camera.targetTexture.height, TextureFormat.ARGB32, false);
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();

        camera.targetTexture = null;
        RenderTexture.active = null;
        UnityEngine.Object.Destroy(render);

        byte[] bytes = screenShot.EncodeToPNG();
        System.IO.File.WriteAllBytes(path, bytes);
        
        return screenShot;
    }
    
    /// <summary>
    /// 查找字符串
    /// </summary>
    public static int lastIndexOf(string resStr, string extendName)
    {
        return resStr.LastIndexOf(extendName);
    }

    /// <summary>
    /// 复制内容到剪切板 
    /// </summary>
    public static void CopyToClipBoard(string content)
    {
        AndroidUtil.CopyStringToClipBoard(content);
    }
    /// <summary>
    /// 正则替换，忽略大小写：RegexOptions.IgnoreCase
    /// </summary>
    public static string RegexReplaceIgnore(string finalString, string mathString, string replaceString)
    {
        return Regex.Replace(finalString, mathString, replaceString, RegexOptions.IgnoreCase);
    }
    /// <summary>
    /// 替换字符串
    /// </summary>
    public static string Replace(string sourceString, string matchString, string replaceString)
    {
        return sourceString.Replace(matchString, replaceString); 
    }
    /// <summary>
    /// 颜色转换
    /// </summary>
    public static Color HexToColor(string hex)
    {
        byte r = 0, g = 0, b = 0;
        byte.TryParse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber, null, out r);
        byte.TryParse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber, null, out g);
        byte.TryParse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber, null, out b);
        return new Color(r / 255f, g / 255f, b / 255f);
    }

    /// <summary>
    /// 调试打印调用堆栈
    /// </summary>
    public static void PrintCallStack(string mark)
    {
        Debug.LogError(mark);

        string str = new System.Diagnostics.StackTrace().ToString();
        Debug.LogError(str);
    }

    /// <summary>
    /// 充值送eventBehavior埋点
    /// </summary>
    public static void TrackAppsFlyerEvent(string param)
    {
        Debug.LogError("TrackAppsFlyerEvent param >>>> " + param);
        Dictionary<string, string> additionalParam = new Dictionary<string, string>();
        AppsFlyer.trackRichEvent(param, additionalParam);
    }

    public static void TrackAppsFlyerEventPurchased(float money)
    {
        Dictionary<string, string> additionalParam = new Dictionary<string, string>();
        additionalParam.Add("af_revenue", money.ToString("F2"));
        additionalParam.Add("af_currency", "USD");
        AppsFlyer.trackRichEvent("Purchased", additionalParam);
    }
}
