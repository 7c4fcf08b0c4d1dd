/*
 * Starts a native photo capture or album pick through AndroidUtil.TakePhoto, telling it to write
 * the image to a fixed file under Application.persistentDataPath.
 */
using UnityEngine;


public enum PickPhotoType
{
	TAKE_PHOTO,
	OPEN_ALBUM
}


public class PickPhotoUtil
{

	#region 获得照片
	/// <summary>
	/// targetfilePath 目标路径 使用所给路径
	/// </summary>
	/// <param name="type">0拍照 1相册</param>
	/// <param name="width">宽度</param>
	/// <param name="height">高度</param>
	public static void PickPhoto(PickPhotoType type,int width,int height)
	{
		string filepath = GetPhotoURL();
		string strType = null;
		// The enum value chooses the mode string sent to the native side; any other value sends
		// null.
		if(type == PickPhotoType.TAKE_PHOTO)
		{
			strType = "takePhoto";
		}
		else if(type == PickPhotoType.OPEN_ALBUM)
		{
			strType = "takeSave";
		}
		AndroidUtil.TakePhoto(strType,filepath,width,height);
	}

	/// <summary>
	/// 返回照片路径
	/// </summary>
	/// <returns></returns>
	public static string GetPhotoURL()
	{
		// Recomputed on each call, and always the same file name, so every pick targets the same
		// file.
		photoPath = Application.persistentDataPath;
		return photoPath + "/" + photoName ;
	}

	private static string photoPath;
	private const  string photoName = "targetPhoto.jpg";
	#endregion

}
