/*
 * Drives the 2D world map panel: a fade-and-swap coroutine loads the map prefab for the current
 * page, then refreshes the first-reward hero icons with their flag effect, the title and the page
 * arrows. The page number lives in WorldMapManager; the arrow handlers change it and start the
 * coroutine, while the loading flag and disabled arrow colliders block new requests until the load
 * ends. Update separately polls the player's difficulty to refresh the difficulty and world-name
 * labels. CalClearBossNextMap only changes the page number, so its effect appears on the next
 * load.
 */
using UnityEngine;
using System.Collections;

public class UIPanel_WorldMap2D : MonoBehaviour
{

	// 스테이지 그룹---------------------------------------
	// 로딩된 월드맵
	GameObject worldPartObject;

	// 현재 로딩된 월드맵
	Record_WorldPart currentRecordWorldPart = null;

	// 스테이지버튼 좌우화살표
	public GameObject leftArrow, rightArrow;

	// 상단 타이틀 Label
	public UILabel label_Title, label_Difficulty, label_WorldName;
	public UILabel label_firstReward;
	public GameObject[] hero_IconList = new GameObject[3];
	public GameObject FxTrans, Fx_FlagObject;
	public GameObject panel_FirstReward;

	private GameObject Fx_Instance;


	/// <summary>
	/// Starts above activeTime so the first Update refreshes the labels at once; after that they
	/// refresh every 0.2 seconds.
	/// </summary>
	private float delaTime = 2.0f;
	private float activeTime = 0.2f;
	//-----------------------------------------------------

	void Start()
	{
	}

	void Update()
	{
		delaTime += Time.deltaTime;
		if (delaTime < activeTime) {
						return;
				}

		delaTime = 0.0f;

		if (null == label_Difficulty) {
						return;
				}
		// Easy, Normal and Hard share the first world name, while Snow and Fire get their own; any
		// other difficulty leaves both labels unchanged.
		switch (Player_Info.instance.difficulty) {
				case Player_Info.eDificulty.eEasy:
						label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Easy");
						label_WorldName.text = LocaleString.Find("Lobby.World.WorldName1");
						break;
				case Player_Info.eDificulty.eNormal:
						label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Normal");
						label_WorldName.text = LocaleString.Find("Lobby.World.WorldName1");
						break;
				case Player_Info.eDificulty.eHard:
						label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Hard");
						label_WorldName.text = LocaleString.Find("Lobby.World.WorldName1");
						break;
				case Player_Info.eDificulty.eSnow:
			label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Winter");
			label_WorldName.text = LocaleString.Find("Lobby.World.WorldName2");
						break;
				case Player_Info.eDificulty.eFire:
					label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Fire");
					label_WorldName.text = LocaleString.Find("Lobby.World.WorldNameFire");
					break;
				}
	}

	// 좌우화살표 표시여부 처리
	void SetArrowIcon()
	{
		// Needs currentRecordWorldPart set, which the load coroutine does just before calling
		// here. Both the stage lookup and the first-reward record are keyed on the part's
		// EndMapIndex, and with no such stage the reward panel is hidden.
		StageManager.Stage Stage = StageManager.instance.FinedStageAllGroup ((int)currentRecordWorldPart.EndMapIndex);
		if (Stage != null) 
		{
			Record_FirstRewrad_Info Record_FirstReward_Info =  GameKernel.GameDatabase.FindRecord("Table_FirstReward_Info", currentRecordWorldPart.EndMapIndex) as Record_FirstRewrad_Info;

			if(Record_FirstReward_Info != null)
			{
				panel_FirstReward.SetActive(true);

				foreach(First_Reward_Group Reward_Group in Record_FirstReward_Info.RewardGroup)
				{
					// Slots restart at 0 for every reward group and non-hero rewards still use up
					// a slot, so a hero listed third lands in icon 2; later groups overwrite the
					// same three icons.
					int HeroIconIndex = 0;
					foreach(First_Reward Reward in Reward_Group.FirstReward)
					{
						// Only three hero icons exist, so rewards past the third in a group are
						// ignored.
						if(HeroIconIndex == 3)
							break;

						if(Reward.type != First_Reward_Type.Hero)
							HeroIconIndex ++;
						else
						{
							// Builds a hero from the reward value with fixed extra arguments and
							// hands it to the icon in the current slot.
							HeroInfo heroInfo = Player_Info.instance.CreateHero_ByIndex( (int)Reward.value , 1, 0, 0, 0, 0, 0);
							if (heroInfo != null)
							{
								hero_IconList[HeroIconIndex].GetComponent<UIHeroIcon_Small>().heroInfo = heroInfo;
							}
							HeroIconIndex ++;
						}
					}
				}

				// A cleared end stage dims all three icons to 0.3 and removes the flag effect;
				// otherwise icons are fully opaque and the effect is created once, then kept
				// across reloads while it exists.
				if(Stage.isClear)
				{	
					label_firstReward.text = string.Format (LocaleString.Find ("Lobby.WorldMap.FirstRewardClear"),WorldMapManager.instance.CurWorldMapPage);
					for(int i=0; i<3; ++i)
						hero_IconList[i].transform.FindChild("Sprite_char").GetComponent<UITextureFromAssetBundle>().alpha = 0.3f;

					if(Fx_Instance != null)
						Destroy(Fx_Instance);
				}
				else
				{
					label_firstReward.text = string.Format (LocaleString.Find ("Lobby.WorldMap.FirstReward"),WorldMapManager.instance.CurWorldMapPage);
					for(int i=0; i<3; ++i)
						hero_IconList[i].transform.FindChild("Sprite_char").GetComponent<UITextureFromAssetBundle>().alpha = 1.0f;

					if(Fx_Instance == null)
					{
						Fx_Instance = Instantiate(Fx_FlagObject, FxTrans.transform.position, Quaternion.identity) as GameObject;
						Fx_Instance.transform.parent = FxTrans.transform;
					}
				}		
			}
			else
			{
				panel_FirstReward.SetActive(false);
				Destroy(Fx_Instance);
			}
		}
		else
			panel_FirstReward.SetActive(false);

		// The title shows the page number, then the localized world name; Snow and Fire shift the
		// name key by 10 and 20, so page 3 in Snow reads key WorldName.13.
		switch (Player_Info.instance.difficulty) 
		{
		case Player_Info.eDificulty.eEasy:
			label_Title.text = string.Format ("[DAA520]{0}[DAA520]  [ffffff]{1}[ffffff]", WorldMapManager.instance.CurWorldMapPage, LocaleString.Find ("WorldName." + WorldMapManager.instance.CurWorldMapPage));
			break;
		case Player_Info.eDificulty.eNormal:
			label_Title.text = string.Format ("[DAA520]{0}[DAA520]  [ffffff]{1}[ffffff]", WorldMapManager.instance.CurWorldMapPage, LocaleString.Find ("WorldName." + WorldMapManager.instance.CurWorldMapPage));
			break;
		case Player_Info.eDificulty.eHard:
			label_Title.text = string.Format ("[DAA520]{0}[DAA520]  [ffffff]{1}[ffffff]", WorldMapManager.instance.CurWorldMapPage, LocaleString.Find ("WorldName." + WorldMapManager.instance.CurWorldMapPage));
			break;
		case Player_Info.eDificulty.eSnow:
			label_Title.text = string.Format ("[DAA520]{0}[DAA520]  [ffffff]{1}[ffffff]", WorldMapManager.instance.CurWorldMapPage, LocaleString.Find ("WorldName." + (WorldMapManager.instance.CurWorldMapPage + 10)));
			break;
		case Player_Info.eDificulty.eFire:
			label_Title.text = string.Format ("[DAA520]{0}[DAA520]  [ffffff]{1}[ffffff]", WorldMapManager.instance.CurWorldMapPage, LocaleString.Find ("WorldName." + (WorldMapManager.instance.CurWorldMapPage + 20)));
			break;
		}

		if (WorldMapManager.instance.CurWorldMapPage > 1)
		{
			leftArrow.SetActive(true);
		}
		else
		{
			leftArrow.SetActive(false);
		}
		
		// The right arrow hides on the last page or beyond; with 5 parts, page 5 shows only the
		// left arrow.
		if (WorldMapManager.instance.WorldMapMaxCount() <= WorldMapManager.instance.CurWorldMapPage)
		{
			rightArrow.SetActive(false);
		}
		else
		{
			rightArrow.SetActive(true);
		}
	}

	/// <summary>
	/// Acts only after the story reports a clear. When the current stage index is one past a
	/// multiple of 10 (1, 11, 21) and the last played stage is the one just before it, as with
	/// stage 11 after playing 10, the page jumps to the world part holding that stage.
	/// </summary>
	public void CalClearBossNextMap()
	{
		if( StoryManager.instance.StageClear == false)
			return;

		StageManager.Stage Stage = WorldMapManager.instance.FindCurrentStageInfo();
		if (Stage == null)
			return;

		int stage = Stage.Index;
		if( (stage-1)%10 == 0 )
		{
			int lastPlayMap = Player_Info.instance.CurrentLevelInfo.StageID;
			if(stage-1 == lastPlayMap)
			{
				WorldMapManager.instance.CurWorldMapPage = WorldMapManager.instance.FindWroldPartSeq(stage);
			}
		}
	}

	/// <summary>
	/// Static, so the registered prefab name is shared by every panel instance; the old prefab is
	/// unregistered only when a different one is needed, and reloading the same prefab keeps its
	/// registration.
	/// </summary>
	static string lastWorldMapPrefab = string.Empty;

	public IEnumerator Coroutine_LoadWorldMap(bool i_bFade, bool hideToLeft = true)
	{
		//++ 입력 방지
		if( loading )
			yield break;

		//-- 준비: 월드맵 레코드 반환
		Record_WorldPart recordWorldPart = GameKernel.GameDatabase.FindRecord("Table_WorldMap", WorldMapManager.instance.FindWorldIndex()) as Record_WorldPart;
		// Returning here leaves loading false and the arrows untouched, since neither has been
		// changed yet.
		if( null == recordWorldPart )
		{
			yield break;
		}

		//++ 로딩 시작
		loading = true;

		//-- 기존 월드맵 제거
		// 스테이지 버튼 잠시 정지
		leftArrow.GetComponent<BoxCollider>().enabled = false;
		// Colliders stay off through the whole fade and load so the arrows cannot start another
		// page change; every later exit turns them back on.
		rightArrow.GetComponent<BoxCollider>().enabled = false;

		if (i_bFade)
		{
			if (worldPartObject != null)
			{
				UINode_WorldMapPart script = worldPartObject.GetComponent<UINode_WorldMapPart>() as UINode_WorldMapPart;
				if (script != null)
				{
					// The left-arrow handler passes false here, the right-arrow handler the
					// default true.
					script.HideNow(hideToLeft);
				}
			}

			// Darkens the shared black sprite frame by frame with the factors LinearFactor yields,
			// before the old map is destroyed.
			foreach (float factor in Loops.LinearFactor(0.2f, 1.0f))
			{
				SceneState_SelectChar.instance.blackSprite.alpha = factor;
				yield return new WaitForEndOfFrame();
			}
		}

		if ( null != worldPartObject )
			Destroy( worldPartObject );


		if (lastWorldMapPrefab != recordWorldPart.PrefabName)
		{
			if (!string.IsNullOrEmpty(lastWorldMapPrefab))
			{
				ResourceManager.instance.UnregisterStaticPrefab(lastWorldMapPrefab);
			}
			ResourceManager.instance.RegisterStaticPrefab(recordWorldPart.PrefabName);
		}
		lastWorldMapPrefab = recordWorldPart.PrefabName;

		// On failure the fade, colliders and loading flag are restored so the panel stays usable,
		// and the previous record stays current.
		worldPartObject = ResourceManager.instance.CreateObject<GameObject>(recordWorldPart.PrefabName, this.transform, Vector3.zero);
		if( null == worldPartObject )
		{
			if (i_bFade)
				SceneState_SelectChar.instance.blackSprite.alpha = 0.0f;
			leftArrow.GetComponent<BoxCollider>().enabled = true;
			rightArrow.GetComponent<BoxCollider>().enabled = true;
			loading = false;
			yield break;
		}

		//-- 현재 로딩된 월드맵 정보 갱신
		{ currentRecordWorldPart = recordWorldPart; }

		//-- 좌우화살표 처리
		SetArrowIcon();

		// 스케일 조정
		worldPartObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

		//-- 4.1. 검정 스프라이트 U/I 가리기
		yield return new WaitForEndOfFrame();

		//-- 4.2. 검정 스프라이트를 치운다. (페이드)
		if (i_bFade)
		{
			// After one frame with the new map hidden, the fade is reversed by inverting each
			// factor.
			foreach (float factor in Loops.LinearFactor(0.3f, 1.0f))
			{
				SceneState_SelectChar.instance.blackSprite.alpha = 1.0f - factor;
				yield return new WaitForEndOfFrame();
			}
		}

		//-- 5. 텍스쳐 언로딩
		yield return Resources.UnloadUnusedAssets();

		//++ 스테이지 버튼 다시 활성화
		leftArrow.GetComponent<BoxCollider>().enabled = true;
		rightArrow.GetComponent<BoxCollider>().enabled = true;

		//++ 로딩 완료
		loading = false;
	}

	/// <summary>
	/// Set by the load coroutine and read by it and both arrow handlers, so input is ignored while
	/// a load runs.
	/// </summary>
	bool loading = false;

	void OnClick_Button_Left()
	{
		if( loading )
			return;

		if( true != UITouchBlocker.TryLock(string.Empty) )
			return;

		EventManager eventManager = GameKernel.Document.GetClass<EventManager> ();
		// Page changes are ignored until EndTutorial is in the event history.
		if (eventManager.HasHistory ("EndTutorial") == false)		
			return;

		if (WorldMapManager.instance.CurWorldMapPage > 1)
		{
			// The page changes before loading because the coroutine reads the world index from
			// WorldMapManager.
			WorldMapManager.instance.CurWorldMapPage--;
			StartCoroutine(Coroutine_LoadWorldMap(true/* i_bFade */, false/* hideToLeft */));
		}
	}

	void OnClick_Button_Right()
	{
		if( loading )
			return;

		if( true != UITouchBlocker.TryLock(string.Empty) )
			return;

		EventManager eventManager = GameKernel.Document.GetClass<EventManager> ();
		if (eventManager.HasHistory ("EndTutorial") == false)		
			return;
		
		// Uses the same test as the right-arrow visibility, stepping forward only while pages
		// remain.
		if (WorldMapManager.instance.WorldMapMaxCount() > WorldMapManager.instance.CurWorldMapPage)
		{
			WorldMapManager.instance.CurWorldMapPage++;
			StartCoroutine(Coroutine_LoadWorldMap(true/* i_bFade */));
		}
	}
}
