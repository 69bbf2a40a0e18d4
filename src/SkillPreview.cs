/*
 * Serializable data holder pairing a skill's name and description with two asset-bundle textures.
 */
using UnityEngine;

[System.Serializable]
public class SkillPreview
{
	public string SkillName;
	public string SkillDesc;
	public UITextureFromAssetBundle sprite_Skill;
	public UITextureFromAssetBundle sprite_Skill_BG;
	

}
