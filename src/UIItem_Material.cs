/*
 * Shows one material entry with a count. UpdateInfo first hides every type sprite through Clear,
 * then turns on the sprite matching the item type, tints the name and writes "x" followed by the
 * count. UpdateFinalityStrengthenInfo redraws the entry, then colours the count red when the
 * player holds fewer than the entry's count.
 */
using UnityEngine;

public class UIItem_Material : cUIScrollListBase {

 
    /// <summary>
    /// Indexed by the essence material type cast to int, so those enum values must fall in 0 to 3
    /// to match the four entries Clear switches off.
    /// </summary>
    public GameObject[] sprite_Essence = new GameObject[4];
    public GameObject sprite_Karma;
    public GameObject sprite_Frame;
    public GameObject sprite_CrushStemp;
    public GameObject sprite_RandomEvolutionTicket;
    public UILabel label_Count;
    public UILabel label_Name;
    
    private MaterialItemInfo m_itemInfo = null;

    public MaterialItemInfo itemInfo
    {
        get { return m_itemInfo; }
        set { m_itemInfo = value; }
    }

    public void UpdateInfo()
    {
        Clear();

        // A null item hides the frame; Clear has already blanked both labels.
        if (m_itemInfo == null)
        {
            sprite_Frame.SetActive(false);
            label_Count.text = string.Empty;
            return;
        }

        sprite_Frame.SetActive(true);

        if (m_itemInfo.Type == MaterialItemInfo.eType.essence)
        {
            sprite_Essence[(int)(m_itemInfo.MaterialType)].SetActive(true);

            if (m_itemInfo.MaterialType == Record_HeroEssenceStampPriceInfo.eMaterialType.fire)
                label_Name.color = Color.red;
            else if (m_itemInfo.MaterialType == Record_HeroEssenceStampPriceInfo.eMaterialType.water)
                label_Name.color = Player_Info.color_blue;
            else if (m_itemInfo.MaterialType == Record_HeroEssenceStampPriceInfo.eMaterialType.electric)
                label_Name.color = Color.yellow;
            else if (m_itemInfo.MaterialType == Record_HeroEssenceStampPriceInfo.eMaterialType.earth)
                label_Name.color = Color.green;
        }
        else if (m_itemInfo.Type == MaterialItemInfo.eType.karma)
        {
            label_Name.color = Player_Info.color_pupple;
            sprite_Karma.SetActive(true);
        }
        else if (m_itemInfo.Type == MaterialItemInfo.eType.crushStamp)
        {
            // Each hex channel is divided by 255 to give a 0 to 1 component, for example 0xEE /
            // 0xFF ≈ 0.933.
            label_Name.color = new Color((float)(0xEE) / (float)(0xFF), (float)(0xDC) / (float)(0xFF), (float)(0x8E) / (float)(0xFF));
            sprite_CrushStemp.SetActive(true);            
        }
        else if (m_itemInfo.Type == MaterialItemInfo.eType.randomEvolutionTicket)
        {
            sprite_RandomEvolutionTicket.SetActive(true);
            label_Name.color = Color.green;
        }

        // A count of 5, for example, shows as "x5".
        label_Count.text = "x" + m_itemInfo.ItemCount;

       label_Name.text = m_itemInfo.Name();
    }

    /// <summary>
    /// Default count colour: red 0, green 1 and blue 0x95 / 0xFF ≈ 0.584.
    /// </summary>
    private static Color Ori_Color = new Color((float)(0x00)/(float)(0xff), (float)(0xff)/(float)(0xff), (float)(0x95)/(float)(0xff));

    public void UpdateFinalityStrengthenInfo(int i_HaveCount)
    {
        UpdateInfo();

        // Reads m_itemInfo.ItemCount after the redraw, so itemInfo must be set. Example: with a
        // count of 3, holding 2 turns the count red, and holding 3 or more restores the default
        // colour.
        if (i_HaveCount < m_itemInfo.ItemCount)
        {
            label_Count.color = Color.red;
        }
        else
        {
            label_Count.color = Ori_Color;
        }
    }


    public void Clear()
    {
        sprite_Essence[0].SetActive(false);
        sprite_Essence[1].SetActive(false);
        sprite_Essence[2].SetActive(false);
        sprite_Essence[3].SetActive(false);

        sprite_Karma.SetActive(false);
        sprite_CrushStemp.SetActive(false);
        sprite_RandomEvolutionTicket.SetActive(false);
        this.label_Count.text = string.Empty;
        this.label_Name.text = string.Empty;
    }
}
