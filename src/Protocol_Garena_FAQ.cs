/*
 * Builds the FAQ address by putting the stored login token into a localized format string, and
 * logs the result.
 */
using System;
using JsonFx.Json;
using UnityEngine;

public class Protocol_Garena_FAQ
{
	#region 参数

	#endregion

	#region 函数

	public Protocol_Garena_FAQ ()
	{
	}

	public static string GetFAQ()
	{
		string token=string.Empty;
		if (Player_Info.instance.GarenaLoginInfo.token != null && Player_Info.instance.GarenaLoginInfo.token.Count>0)
		{
			// Takes the first token whose type is 1; if there is none, token stays empty and the
			// address gets an empty slot.
			TORVITRO.TokenRet rTR=Player_Info.instance.GarenaLoginInfo.token.Find(delegate(TORVITRO.TokenRet tr){return tr.type==1;});
			if(rTR!=null)
			{
				token=rTR.value;
			}
		}

		string strRet= string.Format(LocaleString.Find("System.Garena.protocol.FAQ"),token);
		DebugEditor.Log(strRet);
		return strRet;
	}

	#endregion
}

// The same FAQ address, as the setting panel names it
public static class Protocol_Calsaria_FAQ { public static string GetFAQ() { return Protocol_Garena_FAQ.GetFAQ(); } }
