/*
 * Serializable holder that ties a buff's parent object, icon and level label to an index and a
 * BuffInfo, exposed through plain get/set properties.
 */
using UnityEngine;


[System.Serializable]
public class Guild_Buff_ButtonInfo	
{
	// 부모 오브젝트
	public GameObject buff;
	// 버프 아이콘
	public UISprite icon;
	// 버프 레벨
	public UILabel Lv;
	// 스킬레벨/버프타입 순서
	private int index;
	private BuffInfo m_buffinfo;


	public int Index
	{
		get
		{
			return index;
		}

		set
		{
			index = value;
		}
	}

	public BuffInfo buffinfo
	{
		get
		{
			return m_buffinfo;
		}

		set
		{
			m_buffinfo = value;
		}
	}
}
