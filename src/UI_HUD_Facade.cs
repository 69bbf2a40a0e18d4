/*
 * Static pools and factories for floating HUD effects. Preload_UI_HUD registers text templates and
 * fills fixed ring buffers of 50 text, 20 gold and 20 honor instances under uiHudRoot, so it must
 * run before the Create_ calls that read those slots. Each Create_ call converts a world position
 * to the 1280x720 HUD space, configures the next slot, starts it with Go and advances that pool's
 * index, wrapping to 0 so the oldest effect is reused once all are taken. Beads and avatar HUDs
 * are created fresh instead of pooled.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_HUD_Facade 
{
	#region UI_HUD_Gold
	private static int	MaxHudGold		= 20;
	/// <summary>
	/// Next gold slot to hand out; with 20 slots, the 21st call reuses slot 0 even if that effect
	/// is still flying.
	/// </summary>
	private static int	currentHudGoldIndex = 0;
	private static UI_HUD_Gold[]	_UI_HUD_Gold	= new UI_HUD_Gold[MaxHudGold];

	private static int	MaxHudHonor		= 20;
	private static int	currentHudHonorIndex = 0;
	private static UI_HUD_Honor[]	_UI_HUD_Honor	= new UI_HUD_Honor[MaxHudHonor];

	private static int	MaxHudText		= 50;
	private static int	currentHudTextIndex = 0;
	private static UI_HUD_Text[]	_UI_HUD_Text	= new UI_HUD_Text[MaxHudText];

	/// <summary>
	/// Template text components keyed by prefab path; Create_UI_HUD_Text copies one into a pool
	/// slot.
	/// </summary>
	private static Dictionary<string, UI_HUD_Text>	_hudTextInfos = new Dictionary<string, UI_HUD_Text>();

	//===========================================================
	
	private enum AnchorType
	{
		LT,
		RT,
		C
	}
	
	/// <summary>
	/// Anchor points in the 1280x720 HUD space: top-left, top-right and centre; any other value
	/// gives the origin.
	/// </summary>
	private static Vector3 getAnchorPosition (AnchorType anchor)
	{
		switch (anchor)
		{
		case AnchorType.LT:
			return new Vector3(0f, 720f, 0f);
		case AnchorType.RT:
			return new Vector3(1280f, 720f, 0f);
		case AnchorType.C:
			return new Vector3(640f, 360f, 0f);
		}
		
		return Vector3.zero;
	}
	
	/// <summary>
	/// Adds a local offset to an anchor, dividing the x offset by how much wider than 16:9 the
	/// screen is.
	/// </summary>
	private static Vector3 getTk2DPosition (AnchorType anchor, Vector3 positionNGUILocal)
	{
		Vector3 anchorPosition = getAnchorPosition(anchor);

		// Equals the aspect ratio divided by 16/9: 1920x1080 gives 1.0 and keeps offsets as they
		// are, while 2560x1080 gives about 1.33, so an x offset of 200 becomes about 150.
		float	scalingFactor	=  ((float)Screen.width / (float)Screen.height) * 720.0f / 1280.0f;
		if(scalingFactor > 1.0f)
		{
			return new Vector3(	anchorPosition.x + positionNGUILocal.x / scalingFactor,
		                  anchorPosition.y + positionNGUILocal.y,
		                  0f);	
		}
		else
		{
			return new Vector3(	anchorPosition.x + positionNGUILocal.x,
		                  anchorPosition.y + positionNGUILocal.y,
		                  0f);
		}
	}

	/// <summary>
	/// Flies a pooled gold effect from a world transform toward the gold notice text; a null start
	/// returns before any slot is used.
	/// </summary>
	public static void Create_UI_HUD_Gold (Transform i_transformStart, int i_iGold)
	{
		if (null == i_transformStart)
			return;

		_UI_HUD_Gold[currentHudGoldIndex].destination = getTk2DPosition(AnchorType.C, SceneState_Level.instance.mainPanel.
		                                       levelNoticePanel.goldNoticeText.transform.localPosition);
		_UI_HUD_Gold[currentHudGoldIndex].gold = i_iGold;
		// World to screen pixels, then rescaled so the start matches the 1280x720 space the
		// destination uses.
		Vector3 screenPosition = Camera.main.WorldToScreenPoint(i_transformStart.position);
		screenPosition.x = (screenPosition.x / Screen.width) * 1280f;
		screenPosition.y = (screenPosition.y / Screen.height) * 720f;
		screenPosition.z = 0;

		_UI_HUD_Gold[currentHudGoldIndex].transform.position	= screenPosition;
		// Setting the parent after the position keeps the world position in place.
		_UI_HUD_Gold[currentHudGoldIndex].transform.parent		= SceneState_Level.instance.uiHudRoot.transform;
		_UI_HUD_Gold [currentHudGoldIndex].Go ();
		currentHudGoldIndex++;
		if (currentHudGoldIndex >= MaxHudGold)
			currentHudGoldIndex = 0;
	}
	#endregion

	/// <summary>
	/// Same flow as the gold path, aimed at the honor notice text and using the honor pool.
	/// </summary>
	public static void Create_UI_HUD_Honor (Transform i_transformStart, int i_iHonor)
	{
		if (null == i_transformStart)
			return;
		
		_UI_HUD_Honor[currentHudHonorIndex].destination = getTk2DPosition(AnchorType.C, SceneState_Level.instance.mainPanel.
		                                                                   levelNoticePanel.honorNoticeText.transform.localPosition);
		_UI_HUD_Honor[currentHudHonorIndex].honor = i_iHonor;
		Vector3 screenPosition = Camera.main.WorldToScreenPoint(i_transformStart.position);
		screenPosition.x = (screenPosition.x / Screen.width) * 1280f;
		screenPosition.y = (screenPosition.y / Screen.height) * 720f;
		screenPosition.z = 0;
		
		_UI_HUD_Honor[currentHudHonorIndex].transform.position	= screenPosition;
		_UI_HUD_Honor[currentHudHonorIndex].transform.parent		= SceneState_Level.instance.uiHudRoot.transform;
		_UI_HUD_Honor [currentHudHonorIndex].Go ();
		currentHudHonorIndex++;
		if (currentHudHonorIndex >= MaxHudHonor)
			currentHudHonorIndex = 0;
	}
	
	/// <summary>
	/// Spawns a new bead aimed at the player's MP bar, anchored top-left; a null start or a failed
	/// prefab load skips it.
	/// </summary>
	public static void Create_UI_HUD_Bead (Transform i_transformStart)
	{
		if (null == i_transformStart)
			return;
		
		GameObject objectHUD_Bead = ResourceManager.instance.CreateObject<GameObject>("Prefabs/UI/UI_HUD_Bead", null, Vector3.zero);
		if (null == objectHUD_Bead)
			return;
		
		UI_HUD_Bead hudBead = objectHUD_Bead.GetComponent<UI_HUD_Bead>();
		hudBead.destination = getTk2DPosition(AnchorType.LT, SceneState_Level.instance.mainPanel.playerPanel.playHeroStatus.mpProgressBar.gameObject.transform.localPosition);
		Vector3 screenPosition = Camera.main.WorldToScreenPoint(i_transformStart.position);
		screenPosition.x = (screenPosition.x / Screen.width) * 1280f;
		screenPosition.y = (screenPosition.y / Screen.height) * 720f;
		screenPosition.z = 0;
		
		objectHUD_Bead.transform.position = screenPosition;
		objectHUD_Bead.transform.parent = SceneState_Level.instance.uiHudRoot.transform;
	}
	
	/// <summary>
	/// Shows text on a target using the template registered under the prefab path; an unknown path
	/// returns silently. The slot copies the template's settings, then gets its own height, target,
	/// text and colour before Go.
	/// </summary>
	public static void Create_UI_HUD_Text (string i_stringPrefabName, Transform i_transformTarget, float height, string i_stringText, Color i_color)
	{
		UI_HUD_Text hudText = null;
		if(!_hudTextInfos.TryGetValue(i_stringPrefabName, out hudText))
			return;

		_UI_HUD_Text[currentHudTextIndex].CopyInfo(ref hudText);
		_UI_HUD_Text[currentHudTextIndex].Height = height;
		_UI_HUD_Text[currentHudTextIndex].target = i_transformTarget;
		_UI_HUD_Text[currentHudTextIndex].SetText(i_stringText, i_color);
		_UI_HUD_Text[currentHudTextIndex].Go();

		currentHudTextIndex++;
		if (currentHudTextIndex >= MaxHudText)
			currentHudTextIndex = 0;
		
	}
	
	#region UI_AvatarHUD

	/// <summary>
	/// The prefab must exist and carry a UI_AvatarHUD component, since both results are used
	/// directly.
	/// </summary>
	public static UI_AvatarHUD Create_UI_AvatarHUD(string i_stringPrefabName, Avatar i_avatar)
	{
		GameObject objectAvatarHUD = ResourceManager.instance.CreateObject<GameObject>(i_stringPrefabName, null, Vector3.zero);
		UI_AvatarHUD avatarHUD = objectAvatarHUD.GetComponent<UI_AvatarHUD>();

		avatarHUD.avatar = i_avatar;
		avatarHUD.transform.parent = SceneState_Level.instance.uiHudRoot.transform;
		
		return avatarHUD;
	}

	#endregion

	/// <summary>
	/// Sets scalingFactor on each text template that has scale effects; templates with an empty
	/// scaleEffectList and pool slots already created are left unchanged. An empty registry returns
	/// at once.
	/// </summary>
	public static void Modify_UI_HUD_Scale(float scalingFactor)
	{
		if(_hudTextInfos.Count == 0)
			return;

		Dictionary<string, UI_HUD_Text>.Enumerator iter;
		for(iter = _hudTextInfos.GetEnumerator(); iter.MoveNext();)
		{
			if((iter.Current.Value.scaleEffectList.Count == 0))
				continue;
			
			iter.Current.Value.scalingFactor = scalingFactor;
		}
	}

	public static void Preload_UI_HUD()
	{
		// Instances are spawned 1000 units below the origin.
		Vector3 vLocalPosition = new Vector3(0f, -1000f, 0f);

		GameObject go;

		// Each template path is instantiated once on the Default layer with a DestroyTimer before
		// the registry below looks up a preloaded object for the same path.
		go = ResourceManager.instance.CreateObject<GameObject>("Prefabs/UI/UI_HUD_Text_Damage", null, vLocalPosition);
		if(null != go)
		{
			go.layer = LayerMask.NameToLayer("Default");
			go.AddComponent<DestroyTimer>();
		}

		go = ResourceManager.instance.CreateObject<GameObject>("Prefabs/UI/UI_HUD_Text_Damage_Critical", null, vLocalPosition);
		if(null != go)
		{
			go.layer = LayerMask.NameToLayer("Default");
			go.AddComponent<DestroyTimer>();
		}

		go = ResourceManager.instance.CreateObject<GameObject>("Prefabs/UI/UI_HUD_Text_DamageDec", null, vLocalPosition);
		if(null != go)
		{
			go.layer = LayerMask.NameToLayer("Default");
			go.AddComponent<DestroyTimer>();
		}

		go = ResourceManager.instance.CreateObject<GameObject>("Prefabs/UI/UI_HUD_Text_AddDamage", null, vLocalPosition);
		if(null != go)
		{
			go.layer = LayerMask.NameToLayer("Default");
			go.AddComponent<DestroyTimer>();
		}

		go = ResourceManager.instance.CreateObject<GameObject>("Prefabs/UI/UI_HUD_Text", null, vLocalPosition);
		if(null != go)
		{
			go.layer = LayerMask.NameToLayer("Default");
			go.AddComponent<DestroyTimer>();
		}

		currentHudTextIndex = 0;
		// Clearing first lets a second call rebuild the registry, since Dictionary.Add throws on a
		// duplicate key.
		_hudTextInfos.Clear();
		_hudTextInfos.Add("Prefabs/UI/UI_HUD_Text",					ResourceManager.instance.GetPreloadObject("Prefabs/UI/UI_HUD_Text").GetComponent<UI_HUD_Text>());
		_hudTextInfos.Add("Prefabs/UI/UI_HUD_Text_Damage",			ResourceManager.instance.GetPreloadObject("Prefabs/UI/UI_HUD_Text_Damage").GetComponent<UI_HUD_Text>());
		_hudTextInfos.Add("Prefabs/UI/UI_HUD_Text_Damage_Critical", ResourceManager.instance.GetPreloadObject("Prefabs/UI/UI_HUD_Text_Damage_Critical").GetComponent<UI_HUD_Text>());
		_hudTextInfos.Add("Prefabs/UI/UI_HUD_Text_AddDamage", ResourceManager.instance.GetPreloadObject("Prefabs/UI/UI_HUD_Text_AddDamage").GetComponent<UI_HUD_Text>());
		_hudTextInfos.Add("Prefabs/UI/UI_HUD_Text_DamageDec",		ResourceManager.instance.GetPreloadObject("Prefabs/UI/UI_HUD_Text_DamageDec").GetComponent<UI_HUD_Text>());

		// Pool slots start inactive; Go activates them when used.
		for(int i = 0; i < MaxHudText; ++i)
		{
			_UI_HUD_Text[i] = ResourceManager.instance.CreateObject<GameObject>("Prefabs/UI/UI_HUD_Text", SceneState_Level.instance.uiHudRoot.transform, vLocalPosition).GetComponent<UI_HUD_Text>();
			_UI_HUD_Text[i].gameObject.SetActive(false);
		}

		//=====================================================================
		GameObject goldGO = ResourceManager.instance.CreateObject<GameObject>("Prefabs/UI/UI_HUD_Gold", null, vLocalPosition);
		UI_HUD_Gold gold;
		
		if(null != goldGO)
		{
			gold = goldGO.GetComponent<UI_HUD_Gold>();
			if(null != gold)
			{
				// Only this gold instance has its sounds cleared; the pool entries below are
				// separate instances.
				gold.startSound = null;
				gold.arriveSound = null;
			}
			
			goldGO.layer = LayerMask.NameToLayer("Default");
			goldGO.AddComponent<DestroyTimer> ();
		}
		
		currentHudGoldIndex = 0;
		for (int i = 0; i < MaxHudGold; ++i) 
		{
			_UI_HUD_Gold[i] = ResourceManager.instance.CreateObject<GameObject>("Prefabs/UI/UI_Hud_Gold", SceneState_Level.instance.uiHudRoot.transform , vLocalPosition).GetComponent<UI_HUD_Gold>();
			_UI_HUD_Gold[i].gameObject.SetActive(false);
		}

		//=====================================================================
		GameObject honorGO = ResourceManager.instance.CreateObject<GameObject>("Prefabs/UI/UI_HUD_Honor", null, vLocalPosition);
		



		if(null != honorGO)
		{
			UI_HUD_Honor honor = honorGO.GetComponent<UI_HUD_Honor>();
			if(null != honor)
			{
				honor.startSound = null;
				honor.arriveSound = null;
			}
			
			honorGO.layer = LayerMask.NameToLayer("Default");
			honorGO.AddComponent<DestroyTimer> ();
		}
		
		// Same setup for honor: index reset, then 20 inactive instances under uiHudRoot.
		currentHudHonorIndex = 0;
		for (int i = 0; i < MaxHudHonor; ++i) 
		{
			_UI_HUD_Honor[i] = ResourceManager.instance.CreateObject<GameObject>("Prefabs/UI/UI_HUD_Honor", SceneState_Level.instance.uiHudRoot.transform , vLocalPosition).GetComponent<UI_HUD_Honor>();
			_UI_HUD_Honor[i].gameObject.SetActive(false);
		}
		//=====================================================================
	}
}
