/*
 * Shows one of three result objects and plays that object's sound once, based on Result. Start
 * reads Result only once, so a caller must set it after the panel is created and before Start
 * runs. If nothing sets Result, the panel shows the ultra great success state.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_StrengthenEvent", "Anchor_Center")]
public class UIPanel_StrengthenEvent : MonoBehaviour
{
	public GameObject Success;
	public GameObject GreatSuccess;
	public GameObject UltraGreatSuccess;
		
	/// <summary>
	/// Defaults to the highest result, so a panel whose Result is never set plays the ultra great
	/// success sound and object.
	/// </summary>
	private UIPanel_Strengthen.eResult result = UIPanel_Strengthen.eResult.eUltraGreatSuccess;
    public UIPanel_Strengthen.eResult Result
	{
		get{ return result; }
	
		set{result = value;}
	}
	
	public string sound_Success_PopUp;
	public string sound_GreatSuccess_PopUp;
	public string sound_UltraGreatSuccess_PopUp;
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_StrengthenEvent>(this);
	}
	
	void Start()
	{
		// Each case turns on exactly one of the three objects and turns off the other two. Any
		// other enum value matches no case, plays nothing and leaves all three objects as the
		// prefab left them.
		switch(result)
		{
		case UIPanel_Strengthen.eResult.eSuccess:
			// 사운드 출력
			AudioManager.instance.PlayOneShot(2, sound_Success_PopUp, true);
			Success.SetActive(true);
			GreatSuccess.SetActive(false);
			UltraGreatSuccess.SetActive(false);
			break;
		case UIPanel_Strengthen.eResult.eGreatSuccess:
			// 사운드 출력
			AudioManager.instance.PlayOneShot(2, sound_GreatSuccess_PopUp, true);
			Success.SetActive(false);
			GreatSuccess.SetActive(true);
			UltraGreatSuccess.SetActive(false);
			break;
		case UIPanel_Strengthen.eResult.eUltraGreatSuccess:
			// 사운드 출력
			AudioManager.instance.PlayOneShot(2, sound_UltraGreatSuccess_PopUp, true);
			Success.SetActive(false);
			GreatSuccess.SetActive(false);
			UltraGreatSuccess.SetActive(true);
			break;
		}
	}
	
}
