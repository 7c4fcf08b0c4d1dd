/*
 * Shared constants for data, config and mod paths and the update manifest, plus a writable
 * platform folder name.
 */
using UnityEngine;

public class AppConstEx {

    public static string  osDir = "Android";

	public const string DataFolder = "Data/";
	public const string ConfigFolder = "Configs/";
	public const string ModDir = "mod";
	public const string ModTempFile = "mod.bytes";
	public const string UpdateManifest = "project.manifest";

}
