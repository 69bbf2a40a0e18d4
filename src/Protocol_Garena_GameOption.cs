/*
 * Builds the address of a JSON options file on the CDN, named after the last segment of the patch
 * folder path.
 */
using System;
using JsonFx.Json;
using UnityEngine;

public class Protocol_Garena_GameOption
{
	#region 函数

	public Protocol_Garena_GameOption ()
	{
	}

	public static string GetGameOption()
	{
		string Rev_CDNFolderName = string.Empty;
		string[] RevFolder = SystemValue.CDN_Pach_Folder.Split ('/');
		if (RevFolder.Length > 0) {
			// For 'patch/v2' the name is 'v2'; a trailing slash leaves it empty.
			Rev_CDNFolderName = RevFolder [RevFolder.Length - 1];
		}

		string strRet = SystemValue.cdn_url + "/gameOption." + Rev_CDNFolderName + ".json?nocache=" + DateTime.Now.Second;
		DebugEditor.Log(strRet);
		return strRet;
	}

	#endregion
}
