/*
 * Shows one crafting material as a colored icon with a localized name, chosen by materialType from
 * the four essences and karma. UpdateInfo should be called after materialType is set. label_Count
 * only gets a color here; its text is set elsewhere.
 */
using UnityEngine;

public class UIItem_CrushMaterial_Result : MonoBehaviour
{
    public UILabel label_Name;
    public UILabel label_Count;
    public UISprite sprite_icon;

    /// <summary>
    /// Fire essence is the default when the inspector sets nothing else.
    /// </summary>
    public Player_Info.eMaterial materialType = Player_Info.eMaterial.eEssence_Fire;

    #region public methods
    public void UpdateInfo()
    {        
        // Each case colors both labels and sets the sprite, localized name and icon scale; the
        // height is always 48 and only the width varies. Any other eMaterial value changes
        // nothing.
        switch( materialType )
        {
        case Player_Info.eMaterial.eEssence_Fire:
            label_Count.color = label_Name.color = Color.red;
            sprite_icon.spriteName = "essence_f";
            label_Name.text = LocaleString.Find("Common.FireEssence");
            sprite_icon.transform.localScale = new Vector3(45.6f, 48.0f, 1.0f);
            break;
        case Player_Info.eMaterial.eEssence_Ice:
            label_Count.color = label_Name.color = Player_Info.color_blue;
            sprite_icon.spriteName = "essence_i";
            label_Name.text = LocaleString.Find("Common.IceEssence");
            sprite_icon.transform.localScale = new Vector3(43.8f, 48.0f, 1.0f);
            break;
        case Player_Info.eMaterial.eEssence_Electric:
            label_Count.color = label_Name.color = Color.yellow;
            sprite_icon.spriteName = "essence_e";
            label_Name.text = LocaleString.Find("Common.ElectricEssence");
            sprite_icon.transform.localScale = new Vector3(45.0f, 48.0f, 1.0f);
            break;
        case Player_Info.eMaterial.eEssence_Earth:
            label_Count.color = label_Name.color = Color.green;
            sprite_icon.spriteName = "essence_n";
            label_Name.text = LocaleString.Find("Common.EarthEssence");
            sprite_icon.transform.localScale = new Vector3(47.4f, 48.0f, 1.0f);
            break;
        case Player_Info.eMaterial.eKarma:
            label_Count.color = label_Name.color = Player_Info.color_pupple;
            sprite_icon.spriteName = "karma";
            label_Name.text = LocaleString.Find("Common.Karma");
            sprite_icon.transform.localScale = new Vector3(42.6f, 48.0f, 1.0f);
            break;
        }     
    }
    #endregion
}
