/*
 * Shows the materials gained from a crush as a popup. Awake registers the panel with PanelRoot and
 * pushes OnClick_Button_Close onto UndoRoot, so going back closes it. ShowResult then plays a
 * white fade-in, a spawned effect and a sound, and fills the preset slots in materialList in a
 * fixed order.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_HeroCrush_Result_Popup", "Anchor_Center")]
public class UIPanel_HeroCrush_Result_Popup : MonoBehaviour {
	
	public string				sound_Success_PopUp;	//성공시 팝업창 효과음
	public GameObject			FxTrans;
	public GameObject			FxPrefab;
	
	public UILabel				label_Msg;
	/// <summary>
	/// Slots are filled from the front, one for each positive amount, so the list needs as many
	/// entries as there can be nonzero amounts, up to five. Slots that are not filled keep whatever
	/// active state they already had.
	/// </summary>
	public List<GameObject> materialList=new List<GameObject>();
	
	#region Event Function
	
	private void Awake()
	{
		PanelRoot.Register<UIPanel_HeroCrush_Result_Popup>(this);
		
		UndoRoot.StackCommand(this, OnClick_Button_Close);
	}
	
	private void Start () {
	
	}

	#endregion

	#region Private
	
	public void ShowResult(int i_takeFireEssence,int i_takeIceEssence,int i_takeElectricEssence,int i_takeEarthEssence,int i_takeKarma)
	{
		StartCoroutine(SceneState_SelectChar.instance.Coroutine_WhiteFadein());
		
		GameObject Fx_UI=Instantiate(FxPrefab,FxTrans.transform.position,Quaternion.identity) as GameObject;
		// Setting the parent keeps the effect's world position and makes it a child of FxTrans, so
		// it is destroyed along with that object.
		Fx_UI.transform.parent=FxTrans.transform;
		
		AudioManager.instance.PlayOneShot(AudioManager.Channel.Assist_2,sound_Success_PopUp);
		
		int arrayNum=0;
		
		// Amounts of zero or less are skipped and take no slot. For example, fire 0, ice 3 and
		// karma 2 put ice in slot 0 and karma in slot 1.
		if(0<i_takeFireEssence)
		{
			UIItem_CrushMaterial_Result item=materialList[arrayNum].GetComponent<UIItem_CrushMaterial_Result>();
			item.materialType=Player_Info.eMaterial.eEssence_Fire;
			item.label_Count.text=string.Format(LocaleString.Find("Common.GoodsCount"),i_takeFireEssence);
			item.UpdateInfo();
			materialList[arrayNum].SetActive(true);
			
			arrayNum++;	// 카운트 증감
		}
		
		if(0<i_takeIceEssence)
		{
			UIItem_CrushMaterial_Result item=materialList[arrayNum].GetComponent<UIItem_CrushMaterial_Result>();
			item.materialType=Player_Info.eMaterial.eEssence_Ice;
			item.label_Count.text=string.Format(LocaleString.Find("Common.GoodsCount"),i_takeIceEssence);
			item.UpdateInfo();
			materialList[arrayNum].SetActive(true);
			
			arrayNum++;	// 카운트 증감
		}
		
		if(0<i_takeElectricEssence)
		{
			UIItem_CrushMaterial_Result item=materialList[arrayNum].GetComponent<UIItem_CrushMaterial_Result>();
			item.materialType=Player_Info.eMaterial.eEssence_Electric;
			item.label_Count.text=string.Format(LocaleString.Find("Common.GoodsCount"),i_takeElectricEssence);
			item.UpdateInfo();
			materialList[arrayNum].SetActive(true);
			
			arrayNum++;	// 카운트 증감
		}
		
		if(0<i_takeEarthEssence)
		{
			UIItem_CrushMaterial_Result item=materialList[arrayNum].GetComponent<UIItem_CrushMaterial_Result>();
			item.materialType=Player_Info.eMaterial.eEssence_Earth;
			item.label_Count.text=string.Format(LocaleString.Find("Common.GoodsCount"),i_takeEarthEssence);
			item.UpdateInfo();
			materialList[arrayNum].SetActive(true);
			
			arrayNum++;	// 카운트 증감
		}
		
		// Karma is the last check, so the counter is not advanced here.
		if(0<i_takeKarma)
		{
			UIItem_CrushMaterial_Result item=materialList[arrayNum].GetComponent<UIItem_CrushMaterial_Result>();
			item.materialType=Player_Info.eMaterial.eKarma;
			item.label_Count.text=string.Format(LocaleString.Find("Common.GoodsCount"),i_takeKarma);
			item.UpdateInfo();
			materialList[arrayNum].SetActive(true);
		}
	}
	
	private void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
	#endregion
}
