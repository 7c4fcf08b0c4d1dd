/*
 * Turns inspector-set values into runtime configuration: a JSON object of key/value pairs and
 * server addresses, a platform-to-channel map, a per-platform package version and an update URL.
 * Awake stores the package version in VersionConfig, switches logging, and loads the check-word
 * list from a language text resource.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SimpleJson;

public class Config : MonoBehaviour 
{

	[SerializeField]
	private string[] keys;
	[SerializeField]
	private string[] values;

	[SerializeField]
	private string[] platformKey;

	[SerializeField]
	private string[] platformValue;

	[SerializeField]
	private LanguageType languageType;

	[SerializeField]
	private string ip;
	[SerializeField]
	private string port;
	[SerializeField]
	private string logIp;
	[SerializeField]
	private string logPort;

	[SerializeField]
	private int iosVersion;
	[SerializeField]
	private int andriodVersion;
	[SerializeField]
	private int unityEditorVersion;
	[SerializeField]
	private string operationVersion;
	[SerializeField]
	private int packageVersion;
	[SerializeField]
	private int serverVersion;
	[SerializeField]
	private bool closeLog;


	void Awake(){
        VersionConfig.PackageVersion = packageVersion;
		Debug.logger.logEnabled = !closeLog;

        //检查语言文件
        string path = "Language/" + languageType.ToString().ToLower();
        // Loads the resource Language/ followed by the language name in lower case. Line endings
        // are normalised to \n before splitting, so each line becomes one word and a trailing
        // newline adds an empty last entry.
        TextAsset asset = Resources.Load<TextAsset>(path);
        string text = asset.text;
        text = text.Replace("\r\n", "\n");
        checkWorlds = text.Split('\n');
    }

    /// <summary>
    /// GenConfigs 生成配置
    /// </summary>
    /// <returns>The config.</returns>
    public SimpleJson.JsonObject GenConfigs(){
		JsonObject jsonObject = new JsonObject();
        // Keys and values pair by index up to the shorter array. A repeated key keeps its last
        // value, and the fixed entries below overwrite any key with the same name.
        int length = Mathf.Min(keys.Length,values.Length);

		for( int i=0;i<length;++i){
			var key = keys[i];
			var value = values[i];
			jsonObject[key] = value;
		}

		jsonObject["ip"] = ip;
		jsonObject["port"] = port;
		jsonObject["logIp"] = logIp;
		jsonObject["logPort"] = logPort;
		jsonObject["operationVersion"] = operationVersion;
        jsonObject["packageVersion"] = packageVersion;
        jsonObject["version"] = GetPackageVersion();
        return jsonObject;
	}

    /// <summary>
    /// GenPlatformMap 平台渠道映射map
    /// </summary>
    /// <returns>The platform map.</returns>
    public Dictionary<string,string> GenPlatformMap(){
		Dictionary<string,string> map = new Dictionary<string,string>();
		// Pairs the two arrays by index the same way. Extra entries in the longer array are
		// ignored, and a repeated key keeps its last value.
		int length = Mathf.Min(platformKey.Length,platformValue.Length);
		for( int i=0;i<length;++i){
            var key = platformKey[i];
            var value = platformValue[i];
            map[key] = value;
		}
		return map;
	}

    /// <summary>
    /// GetPackageVersion 获取包版本
    /// </summary>
    /// <returns>The package version.</returns>
    public int GetPackageVersion()
	{
        // Platform folder "IOS" selects the iOS version and "Android" the Android version. Any
        // other value selects the editor version.
        string osDir = UtilEx.GetPlatformDir();
        if (osDir.Equals("IOS"))
        {
            return iosVersion;
        }
        else if (osDir.Equals("Android"))
        {
            return andriodVersion;
        }
        return unityEditorVersion;
    }

    private string[] checkWorlds;

	/// <summary>
	/// GetCheckWords 检查词
	/// </summary>
	/// <returns>The check words.</returns>
	public string[] GetCheckWords(){
		return checkWorlds;
	}

    public string GetUpdateURL()
    {
        var channelTable = GenPlatformMap();
        var url = string.Empty;
        var platformListener = PlatformListener.instance;
        var zalteFen = PlatformListener.zalteFen;
        var channelType =string.Empty;
        // A missing listener counts as official. Otherwise the channel type is the app id from
        // zalteFen.
        if (platformListener && !platformListener.isOfficial())
        {
            
            channelType = zalteFen.getAppId();

        }
        else
        {
            channelType = UtilEx.GetOfficialChannelType();
        }
        string urlPostfix = string.Empty;
        int version = GetPackageVersion();
        string urlPrefix = VersionConfig.CheckURLPrefix(ip, port, version);
        // A channel missing from the platform map falls back to "ZalteFen" followed by the channel
        // type.
        if (channelTable.TryGetValue(channelType, out urlPostfix))
        {
            url = urlPrefix + urlPostfix;
        }else
        {
            url = urlPrefix + "ZalteFen"+ channelType;
        }

        return url;
    }
}
