/*
 * A single help menu button that reports its help type to the parent panel and shows the red
 * background only when that type is the active one.
 */
using UnityEngine;

using NewbieGuideConst;


public class UIPanel_HelpItem: MonoBehaviour
{
	public UIPanel_Help m_Parent ;
	public UIPanel_Help.eHelpType m_HelpType ;

	public UISprite m_Background ;

	public void OnClick()
	{
		m_Parent.OnClick_Item(m_HelpType);
	}


	public void SetActiveItem(UIPanel_Help.eHelpType type)
	{
		if( m_HelpType == type )
		{
			m_Background.spriteName = "btn_default_r";
		}
		else
			m_Background.spriteName = "btn_default_g" ;
	}
}
