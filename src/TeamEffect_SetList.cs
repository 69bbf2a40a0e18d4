/*
 * Two serializable groups of inspector references: one holds a background and type sprite, the
 * other holds hero textures plus type and class icon objects.
 */
using System;
using UnityEngine;

[Serializable]
public class TypeSet_TeamEffect
{
	public UISprite					bg;
	public UISprite					type;
}

[Serializable]
public class HeroSet_TeamEffect
{
	public UITextureFromAssetBundle					bg;
	public UITextureFromAssetBundle					hero;
	public GameObject				TypeIcon;
	public GameObject				ClassIcon;
}
