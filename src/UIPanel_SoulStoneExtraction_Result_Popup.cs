/*
 * Shows a soul stone extraction result at one of three tiers. Awake registers the panel with
 * PanelRoot and stacks its close handler on UndoRoot. ShowMessage starts a fade, spawns an effect,
 * writes the message and enables one tier with its sound, while Update refreshes the soul stone
 * count every frame.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/SoulStoneShop/Panel_SoulStoneExtraction_Result_Popup", "Anchor_Center")]
public class UIPanel_SoulStoneExtraction_Result_Popup : MonoBehaviour 
{
	public GameObject	Success;
	public GameObject	GreatSuccess;
	public GameObject	UltraGreatSuccess;

	public string		sound_Success_PopUp;
	public string		sound_GreatSuccess_PopUp;
	public string		sound_UltraGreatSuccess_PopUp;

	public GameObject	FxTrans;
	public GameObject	FxPrefab;
	
	public UILabel		label_Msg;
	public UILabel		label_SoulStone;

	void Awake()
	{	
		PanelRoot.Register<UIPanel_SoulStoneExtraction_Result_Popup>(this);
		UndoRoot.StackCommand(this, OnClick_Button_Close);
	}

	void Start()
	{}

	public void ShowMessage( int i_type, int i_takeSoulStone )
	{	
		// The coroutine runs on this panel, so it stops if the panel's object is deactivated or
		// destroyed.
		StartCoroutine( SceneState_SelectChar.instance.Coroutine_WhiteFadein() );

		GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
		// Reparenting keeps the effect's world position at FxTrans.
		fx.transform.parent = FxTrans.transform;
		
		label_Msg.text = string.Format(LocaleString.Find("Lobby.TeamSetting.TakeSoulStone"), i_takeSoulStone );
		
		// Values other than 0, 1 and 2 play no sound and leave the three tier objects as they
		// were.
		switch( i_type )
		{
			case 0:
				AudioManager.instance.PlayOneShot( AudioType.EFFECT, sound_Success_PopUp );
				Success.SetActive( true );
				GreatSuccess.SetActive( false );
				UltraGreatSuccess.SetActive( false );
				break;
			case 1:
				AudioManager.instance.PlayOneShot( AudioType.EFFECT, sound_GreatSuccess_PopUp );
				Success.SetActive( false );
				GreatSuccess.SetActive( true );
				UltraGreatSuccess.SetActive( false );
				break;
			case 2:
				AudioManager.instance.PlayOneShot( AudioType.EFFECT, sound_UltraGreatSuccess_PopUp );
				Success.SetActive( false );
				GreatSuccess.SetActive( false );
				UltraGreatSuccess.SetActive( true );
				break;
		}
	}

	void Update()
	{
		label_SoulStone.text	= Player_Info.instance.SoulStone.ToString("#,0");
	}

	void OnClick_Button_Close()
	{	
		PanelRoot.Hide(this);
	}	
}
