/*
 * A soul stone shop entry that draws one hero-list record into labels and a class icon. Its select
 * button opens the select gacha panel for that record.
 */
using UnityEngine;

public class UIItem_SoulStoneShop : MonoBehaviour
{
    public UILabel              label_Title;
    public UILabel              label_Desc;
    public UILabel              label_SubDesc;
	public GameObject			soulstone;
    public UILabel              label_soulstone;
    public UIClassIcon  		classIcon;

	
    public Record_SoulStoneHeroList 	recordSoulStoneHeroList
    {
        get;
        set;
    }
	
	void Start()
	{
	}
	
	public void UpdateInfo()
    {
		// Title and description are cleared before the null check, so a null record blanks them
		// but leaves the soul stone, sub-description and icon as before.
		label_Title.text = string.Empty;
		label_Desc.text = string.Empty;

		if (recordSoulStoneHeroList == null)
            return;
		
        // The "#,0" format adds group separators with no decimals, so 12345 shows as "12,345"
        // under a culture that groups with commas.
        label_soulstone.text = string.Format("{0:#,0}", recordSoulStoneHeroList.SoulStone);
		label_Title.text = string.Format(LocaleString.Find(recordSoulStoneHeroList.TitleKey),recordSoulStoneHeroList.Class);
		// The description format receives SelectCount first and Class twice, so the localized text
		// can use indices 0 to 2.
		label_Desc.text = string.Format(LocaleString.Find(recordSoulStoneHeroList.DescKey),recordSoulStoneHeroList.SelectCount,recordSoulStoneHeroList.Class,recordSoulStoneHeroList.Class);

		if(string.IsNullOrEmpty(recordSoulStoneHeroList.SubDescKey))
		{	label_SubDesc.text = 	string.Empty;	}
		else
		{	label_SubDesc.text = 	LocaleString.Find(recordSoulStoneHeroList.SubDescKey);	}
		
		// The record's class is passed as both arguments.
		classIcon.SetHeroClass((int)recordSoulStoneHeroList.Class, (int)recordSoulStoneHeroList.Class);
    }
	
	void OnClick_SelectHero()
	{
		if( UITouchBlocker.TryLock(string.Empty) == false )
		{
			return;
		}
		
		// The touch lock is taken before this check, so a null record returns while the lock is
		// held.
		if(recordSoulStoneHeroList == null)	return;
		
		// The record is handed over first, so the panel's UpdateInfo draws this entry's data.
		PanelRoot.Show<UIPanel_SoulStoneSelectGacha>().recordSoulStoneHeroList	=	recordSoulStoneHeroList;
		PanelRoot.Show<UIPanel_SoulStoneSelectGacha>().UpdateInfo();
	}
}
