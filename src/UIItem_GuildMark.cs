/*
 * Guild emblem slot on the foundation screen, used either for the front icon or, when IsBackIcon
 * is set, for the background. UpdateInfo hides the icon for index 0; otherwise it names the sprite
 * after the index and redraws the selection frame. A click clears every selection of the same kind
 * through UIGuild_Foundation, marks this slot as selected and reports its index.
 */
using UnityEngine;

public class UIItem_GuildMark : MonoBehaviour 
{
	public UITextureFromAssetBundle GuildIcon;
	// 라인 트는 거
	public GameObject sprite_Select;

	// 가장 뒤 칸이지
	public bool IsBackIcon;

	int iconIndex;
	bool isSelected;	// 선택되어 있는 지

	public int IconIndex
	{
		get
		{
			return iconIndex;
		}

		set
		{
			iconIndex = value;
		}
	}

	public bool IsSelected
	{
		get
		{
			return isSelected;
		}

		set
		{
			isSelected = value;
		}
	}


	void Start()
	{
	}

	public void UpdateInfo()
	{
		// 0번은 지워준다.
		if(iconIndex == 0)
		{
			GuildIcon.gameObject.SetActive(false);
			return;	
		}
		else
		{
			if(!GuildIcon.gameObject.activeSelf)
			{
				GuildIcon.gameObject.SetActive(true);
			}
		}
		
		// The sprite name is the index written as text; for example, index 12 loads sprite "12".
		GuildIcon.spriteName = IconIndex.ToString();

		UpdateSelectState();
	}

	// 선택 상태 업데이트
	public void UpdateSelectState()
	{
		if(isSelected)
		{
			if(!sprite_Select.activeSelf)
				sprite_Select.SetActive(true);
		}
		else
		{
			if(sprite_Select.activeSelf)
				sprite_Select.SetActive(false);
		}
	}

	// 상단 아이콘 클릭
	void OnClick_GuildMark()
	{
		if(!IsBackIcon)
		{
			PanelRoot.Get<UIPanel_Guild>().gameObject.GetComponent<UIGuild_Foundation>().ClearAllGuildIconSelect( false );
			isSelected = true;
			UpdateSelectState();
			PanelRoot.Get<UIPanel_Guild>().gameObject.GetComponent<UIGuild_Foundation>().OnSelectGuildIcon(iconIndex);
			return;
		}
		else
		{
			PanelRoot.Get<UIPanel_Guild>().gameObject.GetComponent<UIGuild_Foundation>().ClearAllGuildIconBackSelect( false );
			isSelected = true;
			UpdateSelectState();
			PanelRoot.Get<UIPanel_Guild>().gameObject.GetComponent<UIGuild_Foundation>().OnSelectGuildIconBack(iconIndex);
		}
		
	}
	
}
