/*
 * Sets a scroll-list entry's name and description labels, tinting only the description with the
 * given color.
 */
using UnityEngine;

public class UIItem_Detail : cUIScrollListBase
{
    public UILabel Label_Name;
    public UILabel Label_Desc;

	public void UpdateDetainInfo( string i_name, string i_desc, Color i_color )
	{
        Label_Name.text = i_name;
        Label_Desc.text = i_desc;
        Label_Desc.color = i_color;
	}
}
