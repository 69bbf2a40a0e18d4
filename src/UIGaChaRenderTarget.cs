/*
 * Runs the gacha reveal for one drawn hero as a timed state machine driven by Update. GaChaPlay
 * switches on the render camera, hides the lobby background, prepares the avatar hidden, creates
 * the class effects, fills the result popup and sets step to 1. Update then waits, reveals and
 * fades in the avatar, adds a tail effect that depends on whether the hero's index was revealed
 * before, and finally tweens the camera and shows the popup. GaChaSkip jumps to the camera step,
 * and LastGaChaEnd restores the camera, lobby and effects. Audio cues go to each ChildAudioObject
 * in AudioObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGaChaRenderTarget : MonoBehaviour
{
    //---------------------------------------------------------------------<public>
    public Camera randerCamera;
    /// <summary>
    /// Played in TweenCamera after CameraOffSet; LastGaChaEnd disables it before putting the camera
    /// back at SaveCameraTrans.
    /// </summary>
    public TweenTransform TweenRanderCamera;
	public Transform SaveCameraTrans;
	public Transform SaveToCameraTrans;
	/// <summary>
	/// Raised by CameraOffSet for tall heroes and put back at SaveToCameraTrans by LastGaChaEnd;
	/// the raise is added to the current position, so that reset keeps offsets from stacking over
	/// repeated draws.
	/// </summary>
	public GameObject TweenToGameObject;

    //---------------------------------------------------------------------<inspector>
    [SerializeField]
    public float defaultHight = 1.8f;
    public GameObject FX_TargetObject;
    public GameObject Avater_Target;

    //---------------------------------------------------------------------<private>
    private GameObject FX_Object;
    /// <summary>
    /// Each effect slot holds at most one instance: every creator destroys the previous one first,
    /// and LastGaChaEnd destroys all four.
    /// </summary>
    private GameObject FX_Tail_Object;
    private GameObject FX_Tail_Object_Stretch;
    private GameObject FX_Tail_NoIllustObject;

    /// <summary>
    /// 0 = idle, 1 = wait after the class effect, 2 = wait after the avatar appears, 3 = add the
    /// tail effect, 4 = wait before the camera, 5 = tween the camera, 6 = done; the switch in
    /// Update does nothing for 0 and 6.
    /// </summary>
    private int step = 0;
    /// <summary>
    /// Each *_check accumulates Time.deltaTime until it exceeds its *_factor in seconds; the 3.0
    /// start value here is replaced by FX_Create_Class on every draw.
    /// </summary>
    private float step_1_factor = 3.0f;
    private float step_1_check = 0;

    private float step_2_factor = 1.0f;
    private float step_2_check = 0;

    private float step_4_factor = 2.5f;
    private float step_4_check = 0;

    /// <summary>
    /// The avatar fade lasts shader_factor seconds: from step 4 on, Update passes shader_check /
    /// shader_factor, rising from 0 to 1.
    /// </summary>
    private float shader_factor = 4.5f;
    private float shader_check = 0;

    private HeroInfo m_heroInfo;
    public HeroInfo heroInfo
    {
        get { return m_heroInfo; }
        set { m_heroInfo = value; }
    }

    //---------------------------------------------------------------------<event>
    private BaseAudioObject.eType EventType;
    public List<BaseAudioObject> AudioObject;

    void Awake()
    {
    }

    void Start()
    {
    }

    /// <summary>
    /// Example for class 4: about 7.8 s in step 1, 1 s in step 2, one frame in step 3 and 2.5 s in
    /// step 4, so the camera moves roughly 11.3 s after GaChaPlay; classes other than 4, 5 and 6
    /// wait 3.8 s in step 1, about 7.3 s in all.
    /// </summary>
    void Update()
    {
        switch (step)
        {
            case 1:
                // Adding time and changing step are exclusive branches, so each timer runs one
                // frame past its limit before the step changes.
                if (step_1_check <= step_1_factor)
                    step_1_check += Time.deltaTime;
                else if (step_1_check > step_1_factor)
                {
                    step = 2;

                    PlayAudioEvent(BaseAudioObject.eType.GachaPlay_Step2);
                    
                    // The avatar is revealed only here in normal play, with its shaders swapped to
                    // the fading variant so UpdateRenderTargetAvatarShader can act on them.
                    Avater_Target.SetActive(true);
                    SelectRenderTargetAvatarShader();
                }
                break;
            case 2:
                if (step_2_check <= step_2_factor)
                    step_2_check += Time.deltaTime;
                else if (step_2_check > step_2_factor)
                {
                    step = 3;
                }
                break;
            case 3:
                // CreateHeroModel sets step to 4 itself, so it runs on a single frame.
                CreateHeroModel();
                break;
            case 4:
                if (step_4_check <= step_4_factor)
                    step_4_check += Time.deltaTime;
                else if (step_4_check > step_4_factor)
                {
                    PlayAudioEvent(BaseAudioObject.eType.GachaPlay_Step5);

                    step = 5;
                }
                break;
            case 5:
                // TweenCamera sets step to 6, so the camera tween starts once.
                TweenCamera();
                break;
        }

        // The fade keeps running through steps 5 and 6; because the bound is checked before
        // deltaTime is added, the value passed never exceeds 1, e.g. 2.25 s after step 4 begins it
        // is 0.5.
        if (step >= 4 && (shader_check / shader_factor) <= 1)
        {
            UpdateRenderTargetAvatarShader(shader_check / shader_factor);
            shader_check += Time.deltaTime;
        }
    }

    //---------------------------------------------------------------------
    public void GaChaPlay(HeroInfo heroInfo, int oneMore_Cost, bool IsUseGem, ShopItemInfo shopItemInfo)
    {
        // The avatar is built hidden here and only shown at step 2, and FX_Create_Class must run
        // because it sets step to 1 and chooses the step 1 wait; the popup receives the hero,
        // next-draw cost, shop entry and currency flag.
        randerCamera.gameObject.SetActive(true);
        RootScript.Get<LobbyBGRoot>().gameObject.SetActive(false);

        m_heroInfo = heroInfo;

        SceneState_SelectChar.instance.ChangeGaChaRenderTargetAvatar(m_heroInfo, false);        
        Avater_Target.SetActive(false);        

        FX_Create_Class(m_heroInfo.Class);
        FX_Create_ClassTail_Stretch(m_heroInfo.Class);

        PanelRoot.Show<UIPanel_GaChaHeroInfo_PopupButton>();
        PanelRoot.Show<UIPanel_GaChaHeroInfo_Popup>().heroInfo = m_heroInfo;
        PanelRoot.Get<UIPanel_GaChaHeroInfo_Popup>().OneMore_Cost = oneMore_Cost;
        PanelRoot.Get<UIPanel_GaChaHeroInfo_Popup>().ShopItemInfo = shopItemInfo;
        PanelRoot.Get<UIPanel_GaChaHeroInfo_Popup>().IsUseGem = IsUseGem;
    }

    /// <summary>
    /// The static UIPanel_Store.BeforIllustList records hero indexes already revealed: a first
    /// reveal gets the First tail effect and new-hero audio and adds the index, and later reveals
    /// of that index get the St effect and old-hero audio.
    /// </summary>
    private void CreateHeroModel()
    {
        // fx
        if (!UIPanel_Store.BeforIllustList.Contains((int)m_heroInfo.index))
        {
            FX_Create_ClassTail(m_heroInfo.Class);
            UIPanel_Store.BeforIllustList.Add((int)m_heroInfo.index);

            PlayAudioEvent(BaseAudioObject.eType.GachaPlay_Step3_NewHero);
        }
        else
        {
            FX_Create_ClassTail_NoIllustList(m_heroInfo.Class);

            PlayAudioEvent(BaseAudioObject.eType.GachaPlay_Step3_OldHero);
        }

        PlayAudioEvent(BaseAudioObject.eType.GachaPlay_Step4);

        step = 4;
        step_4_check = 0;
        step_4_factor = 2.5f;
    }

    //---------------------------------------------------------------------
    private void SelectRenderTargetAvatarShader()
    {
        // Each skinned renderer whose shader is the diffuse-add one gets the invisible-character
        // shader; material is instanced per renderer, so only this avatar's materials change.
        if (SceneState_SelectChar.instance.GaChaRenderTargetAvatar != null)
        {
            SkinnedMeshRenderer[] msrArray = SceneState_SelectChar.instance.GaChaRenderTargetAvatar.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < msrArray.Length; i++)
            {
                if (msrArray[i].material.shader.name.Equals("Norvaria/Mobile/Diffuse-Add"))
                    msrArray[i].material.shader = Shader.Find("Norvaria/Mobile/Mobile-InvisibleCharactor");
            }
        }
    }

    private void UpdateRenderTargetAvatarShader(float factor)
    {
        if (SceneState_SelectChar.instance.GaChaRenderTargetAvatar != null)
        {
            SkinnedMeshRenderer[] msrArray = SceneState_SelectChar.instance.GaChaRenderTargetAvatar.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < msrArray.Length; i++)
            {
                // Only renderers already swapped by SelectRenderTargetAvatarShader receive the
                // fade value, so that swap must happen first.
                if (msrArray[i].material.shader.name.Equals("Norvaria/Mobile/Mobile-InvisibleCharactor"))
                {
                    msrArray[i].material.SetFloat("_DrakFactor", factor);
                }
            }
        }
    }

    private void TweenCamera()
    {
        if (SceneState_SelectChar.instance.GaChaRenderTargetAvatar != null)
        {
            SceneState_SelectChar.instance.GaChaRenderTargetAvatar.SpecialIdle();
        }

        PanelRoot.Get<UIPanel_GaChaHeroInfo_Popup>().TweenAllObject.SetActive(true);
        PanelRoot.Get<UIPanel_GaChaHeroInfo_Popup>().TweenAllObject.GetComponent<TweenAlpha>().Reset();
        PanelRoot.Get<UIPanel_GaChaHeroInfo_Popup>().TweenAllObject.GetComponent<TweenAlpha>().Play(true);

        // The offset is applied before the camera tween is reset and played.
        CameraOffSet();

        TweenRanderCamera.Reset();
        TweenRanderCamera.Play(true);
        
        // Stops the GachaStart cue, which FX_Create_Class starts for classes other than 4, 5 and
        // 6, before the end cue plays.
        EndAudioEvent(BaseAudioObject.eType.GachaStart);
        PlayAudioEvent(BaseAudioObject.eType.GachaEnd);

        PanelRoot.Get<UIPanel_GaChaHeroInfo_Popup>().UpdateOneMore();

        UITouchBlocker.ForcedUnlock();

        step = 6;
    }

    /// <summary>
    /// Does nothing before a draw has started. During steps 1 to 4 it resets the timers and sets
    /// shader_check to shader_factor, so the next Update applies the final fade value 1 once. It
    /// then destroys the tail effects and jumps to step 5, where the next Update runs TweenCamera;
    /// the class effect in FX_Object is kept.
    /// </summary>
    public void GaChaSkip()
    {
        if (step == 0) return;

        if (step <= 4)
        {
            step_1_factor = 3.0f;
            step_1_check = 0;

            step_2_factor = 1.0f;
            step_2_check = 0;

            step_4_factor = 2.5f;
            step_4_check = 0;

            shader_factor = 4.5f;
            shader_check = shader_factor;

            if (FX_Tail_Object_Stretch != null)
                Destroy(FX_Tail_Object_Stretch);

            if (FX_Tail_Object != null)
                Destroy(FX_Tail_Object);

            if (FX_Tail_NoIllustObject != null)
                Destroy(FX_Tail_NoIllustObject);

            step = 5;
        }

        // A skip during step 1 bypasses the reveal in Update, so the avatar is shown and its
        // shaders swapped here.
        if (!Avater_Target.activeSelf)
        {
            Avater_Target.SetActive(true);
            SelectRenderTargetAvatarShader();
        }
    }

    /// <summary>
    /// Leaves step at 6 so the switch in Update runs no further step, and puts the timers and fade
    /// back to their start values for the next GaChaPlay.
    /// </summary>
    public void LastGaChaEnd()
    {
        step = 6;

        step_1_factor = 3.0f;
        step_1_check = 0;

        step_2_factor = 1.0f;
        step_2_check = 0;

        step_4_factor = 2.5f;
        step_4_check = 0;

        shader_check = 0;
        shader_factor = 4.5f;

        TweenRanderCamera.enabled = false;
		randerCamera.transform.position = SaveCameraTrans.position;
		randerCamera.transform.rotation = SaveCameraTrans.rotation;
        randerCamera.gameObject.SetActive(false);

		ResetTweenToGameOjbect();

        // Undoes what GaChaPlay changed: the lobby background returns after the render camera is
        // switched off.
        RootScript.Get<LobbyBGRoot>().gameObject.SetActive(true);

        if (FX_Object != null) Destroy(FX_Object);
        if (FX_Tail_Object != null) Destroy(FX_Tail_Object);
        if (FX_Tail_NoIllustObject != null) Destroy(FX_Tail_NoIllustObject);
        if (FX_Tail_Object_Stretch != null) Destroy(FX_Tail_Object_Stretch);

        // The popup is closed only if PanelRoot still holds it.
        if (PanelRoot.Contains<UIPanel_GaChaHeroInfo_Popup>())
        {
            PanelRoot.Get<UIPanel_GaChaHeroInfo_Popup>().OnClick_Button_Close();
        }

        Avater_Target.SetActive(true);
        SceneState_SelectChar.instance.DestroyGaChaRenderTargetAvatar();
    }

    //---------------------------------------------------------------------
    private void FX_Create_Class(int Class)
    {
        // Classes 5 and 6 share the Ver5 effect, a 7.8 s step 1 wait and both the class 4 and
        // class 5 cues; class 4 gets Ver4, 7.8 s and the class 4 cue; any other value gets Ver3,
        // 3.8 s and GachaStart. Setting step to 1 here starts the Update sequence.
        step = 1;
        step_1_factor = 0;
        step_1_check = 0;

        if (FX_Object != null) Destroy(FX_Object);

        switch (Class)
        {
            case 5:
            case 6:
                FX_Object = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver5", FX_TargetObject.transform, Vector3.zero);
                step_1_factor = 7.8f;
                PlayAudioEvent(BaseAudioObject.eType.GachaHeroClass4);
                PlayAudioEvent(BaseAudioObject.eType.GachaHeroClass5);
                break;
            case 4:
                FX_Object = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver4", FX_TargetObject.transform, Vector3.zero);
                step_1_factor = 7.8f;
                PlayAudioEvent(BaseAudioObject.eType.GachaHeroClass4);
                break;
            default:
                FX_Object = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver3", FX_TargetObject.transform, Vector3.zero);
                step_1_factor = 3.8f;
                PlayAudioEvent(BaseAudioObject.eType.GachaStart);
                break;
        }        
    }   

    /// <summary>
    /// Same class split as FX_Create_Class; created in GaChaPlay and destroyed on skip or end.
    /// </summary>
    private void FX_Create_ClassTail_Stretch(int Class)
    {
        if (FX_Tail_Object_Stretch != null) Destroy(FX_Tail_Object_Stretch);

        switch (Class)
        {
            case 5:
            case 6:
                FX_Tail_Object_Stretch = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver5_Stretch", FX_TargetObject.transform, Vector3.zero);
                break;
            case 4:
                FX_Tail_Object_Stretch = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver4_Stretch", FX_TargetObject.transform, Vector3.zero);
                break;
            default:
                FX_Tail_Object_Stretch = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver3_Stretch", FX_TargetObject.transform, Vector3.zero);
                break;
        }
    }
    /// <summary>
    /// Used by CreateHeroModel for a hero index not yet in BeforIllustList.
    /// </summary>
    private void FX_Create_ClassTail(int Class)
    {
        if (FX_Tail_Object != null) Destroy(FX_Tail_Object);

        switch (Class)
        {
            case 5:
            case 6:
                FX_Tail_Object = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver5_First", FX_TargetObject.transform, Vector3.zero);
                break;
            case 4:
                FX_Tail_Object = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver4_First", FX_TargetObject.transform, Vector3.zero);
                break;
            default:
                FX_Tail_Object = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver3_First", FX_TargetObject.transform, Vector3.zero);
                break;
        }
    }

    /// <summary>
    /// Used by CreateHeroModel for a hero index already in BeforIllustList.
    /// </summary>
    private void FX_Create_ClassTail_NoIllustList(int Class)
    {
        if (FX_Tail_NoIllustObject != null) Destroy(FX_Tail_NoIllustObject);

        switch (Class)
        {
            case 5:
            case 6:
                FX_Tail_NoIllustObject = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver5_St", FX_TargetObject.transform, Vector3.zero);
                break;
            case 4:
                FX_Tail_NoIllustObject = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver4_St", FX_TargetObject.transform, Vector3.zero);
                break;
            default:
                FX_Tail_NoIllustObject = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_StageDecal/Cha_StageDecal_Ver3_St", FX_TargetObject.transform, Vector3.zero);
                break;
        }
    }

	private void CameraOffSet()
	{
		// Only a collider at least 2 units tall raises the target, by its height minus 1.9: height
		// 2.3 raises it 0.4, while height 1.95 or no collider leaves it where it is.
		CapsuleCollider cc = Avater_Target.transform.GetComponentInChildren<CapsuleCollider>();

		if(cc != null && cc.height >= 2)
		{			
			float OffSetCameraHight = (cc.height - 1.9f);
			TweenToGameObject.transform.position += new Vector3(0, OffSetCameraHight, 0);
		}
	}

	private void ResetTweenToGameOjbect()
	{
		TweenToGameObject.transform.position = SaveToCameraTrans.position;
	}
    /// <summary>
    /// Entries that are not ChildAudioObject, null ones included, are skipped.
    /// </summary>
    private void PlayAudioEvent(BaseAudioObject.eType type)
    {
        for (int i = 0; i < AudioObject.Count; i++)
        {
            ChildAudioObject ca = AudioObject[i] as ChildAudioObject;
            if (ca != null) ca.SetGachaEventType(type);
        }
    }

    private void EndAudioEvent(BaseAudioObject.eType type)
    {
        for (int i = 0; i < AudioObject.Count; i++)
        {
            ChildAudioObject ca = AudioObject[i] as ChildAudioObject;
            if (ca != null) ca.EndGachaEventType(type);
        }
    }
}
