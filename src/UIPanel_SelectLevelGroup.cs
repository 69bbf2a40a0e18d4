/*
 * Difficulty selection panel. In Start it builds one UINode_LevelGroup per Table_SelectLevelGroup
 * record and routes each node's button message here. When the show animation finishes, it opens
 * the gates of every difficulty the player has unlocked. A click is matched by the node's object
 * name to a difficulty. The choice coroutine closes the panel if that difficulty is already set,
 * or shows a notice if it is locked. Otherwise it plays the node's click effect, changes the
 * player's difficulty, informs UIPanel_LevelDifficulty and hides itself. Each unlock test asks
 * whether one fixed StageManager stage is cleared.
 */
using System.Collections;
using System.Collections.Generic;

using GameKernel;

using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Lobby/Panel_SelectLevelGroup", "Anchor_Center")]
class UIPanel_SelectLevelGroup : MonoBehaviour
{
    // The level groups' GroupIndex by name (Player_Info.eDificulty numbers)
    static class eSelectLevelGroup { public const int eEasy = (int)Player_Info.eDificulty.eEasy, eNormal = (int)Player_Info.eDificulty.eNormal, eHard = (int)Player_Info.eDificulty.eHard, eSnow = (int)Player_Info.eDificulty.eSnow, eFire = (int)Player_Info.eDificulty.eFire; }

    [SerializeField]
    private GameObject nodeRoot;

	/// <summary>
	/// Nodes in table order; onShowFinished walks this list to open gates.
	/// </summary>
	private List<UINode_LevelGroup>	levelList = new List<UINode_LevelGroup>();

    /// <summary>
    /// Set once a difficulty change starts, so further clicks are ignored while the click effect
    /// plays.
    /// </summary>
    private bool working = false;

    void Awake()
    {
        PanelRoot.Register<UIPanel_SelectLevelGroup>(this);
        UndoRoot.StackPanel(this, true);
		// Gates are opened only after the panel's show animation finishes, not when the nodes are
		// created.
		GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
    }
	
	private void onShowFinished()
	{
		foreach(UINode_LevelGroup level in levelList )
		{
			switch (level.Record.GroupIndex)
			{
			// Easy always opens; every other group opens only when its unlock test passes, and
			// unknown group indexes are skipped.
			case (eSelectLevelGroup.eEasy): 
				level.OpenGate();
				break;
			case (eSelectLevelGroup.eNormal): 
				if (canOpenNormal())
				{
					level.OpenGate();
				}
				break;
			case (eSelectLevelGroup.eHard): 
				if (canOpenHard())
				{
					level.OpenGate();
				}
				break;
			case (eSelectLevelGroup.eSnow): 
				if (canOpenSnow())
				{
					level.OpenGate();
				}
				break;
			case (eSelectLevelGroup.eFire): 
				if (canOpenFire())
				{
					level.OpenGate();
				}
				break;
			}
		}
	}

    void Start()
    {
        recoverShader(gameObject);

        TableBase tableSelectLevelGroup = GameDatabase.FindTable("Table_SelectLevelGroup");
        foreach (IRecord item in tableSelectLevelGroup.Values)
        {
            Record_SelectLevelGroup record = item as Record_SelectLevelGroup;
            // One node per record, created under nodeRoot at the record's PosX and PosY.
            GameObject levelObject = ResourceManager.instance.CreateObject<GameObject>(
                record.PrefabPath,
                nodeRoot.transform,
                new Vector3(record.PosX, record.PosY, 0f));
            // Scale and local position are set again so each node matches its record in nodeRoot's
            // local space.
            levelObject.transform.localScale = Vector3.one;
            levelObject.transform.localPosition = new Vector3(record.PosX, record.PosY, 0f);

            recoverShader(levelObject);
			
            UINode_LevelGroup levelGroup = levelObject.GetComponent<UINode_LevelGroup>();
            levelGroup.SetRecord(record);
			levelList.Add(levelGroup);
			levelGroup.SetText(LocaleString.Find(record.NameKey));

            UIButtonMessage btnMsg = levelObject.GetComponent<UIButtonMessage>();
            // Sends the node's button messages to this panel so OnButtonClick can handle them.
            if (null != btnMsg) { btnMsg.target = this.gameObject; }
        }
    }
	
	private void recoverShader(GameObject target)
	{
	}

    void OnButtonClick()
    {
        if (UICamera.currentTouch == null)
            return;

        if (null == UICamera.currentTouch.current)
        {
            return;
        }

        GameObject btn = UICamera.currentTouch.current;

        // 先将名字中 末尾的 "(clone)" 去掉
        string _btnName = btn.name;
        // Instantiated objects carry the seven-character "(Clone)" suffix, which is removed so
        // names match the cases below. For example, "UINode_DifficultyHard(Clone)" becomes
        // "UINode_DifficultyHard".
        if (_btnName.Length > 7)
        {
            if (_btnName.Substring(_btnName.Length - 7) == "(Clone)")
            {
                _btnName = _btnName.Substring(0, _btnName.Length - 7);
            }
        }

        switch (_btnName)
        {
            //==============简单 正常 困难 秘境==================
            case "UINode_DifficultyEasy":
                StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eEasy, btn));
                break;
            case "UINode_DifficultyNormal":
                StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eNormal, btn));
                break;
            case "UINode_DifficultyHard":
                StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eHard, btn));
                break;
            case "UINode_DifficultyWinter":
                StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eSnow, btn));
                break;
            case "UINode_DifficultyFire":
				StartCoroutine(coroutine_ChangeLevelGroup(Player_Info.eDificulty.eFire, btn));
                break;
            // The City node is matched but does nothing.
            case "UINode_DifficultyCity":
                break;
			default:
				{
              	  // Any other named button closes the panel.
              	  PanelRoot.Hide(this);
               	}
               	break;
        }
    }
    IEnumerator coroutine_ChangeLevelGroup(Player_Info.eDificulty difficulty, GameObject clickObject)
    {
        // Choosing the current difficulty again only closes the panel.
        if (Player_Info.instance.difficulty == difficulty)
        {
            PanelRoot.Hide(this);
            yield break;
        }

        // Locked difficulties show a notice and stop, and this runs before the working check, so a
        // locked click always gets its notice. Easy has no unlock check.
        if (difficulty == Player_Info.eDificulty.eNormal && canOpenNormal() == false)
        {
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenNormal");

            yield break;
        }
        if (difficulty == Player_Info.eDificulty.eHard && canOpenHard() == false)
        {
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenHard");

            yield break;
        }
        else if(difficulty == Player_Info.eDificulty.eSnow && canOpenSnow() == false)
        {
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenSnow");

            yield break;
        }
		else if(difficulty == Player_Info.eDificulty.eFire && canOpenFire() == false)
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.TeamSetting.CannotOpenFire");
			
			yield break;
		}
        if (working)
            yield break;
        // Set before the click effect, so a second click during it is dropped.
        working = true;

        UINode_LevelGroup levelGroup = clickObject.GetComponent<UINode_LevelGroup>();
        // Waits for the node's click effect before the difficulty changes and the panel hides.
        yield return StartCoroutine(levelGroup.ShowClick());
        Player_Info.instance.ChangeDifficulty(difficulty);
        PanelRoot.Get<UIPanel_LevelDifficulty>().SetDifficulty(difficulty);
        PanelRoot.Hide(this);
    }
    private bool canOpenNormal()
    {
        // Normal unlocks only when stage 60 exists and is cleared. A stage StageManager does not
        // find counts as locked.
        StageManager.Stage stage_1001 = StageManager.instance.FindStage(60);

        if (stage_1001 == null)
            return false;

        return stage_1001.isClear;
    }

    private bool canOpenHard()
    {
        // Hard unlocks only when stage 1060 exists and is cleared.
        StageManager.Stage stage_1002 = StageManager.instance.FindStage(1060);

        if (stage_1002 == null)
            return false;

        return stage_1002.isClear;
    }

	private bool canOpenSnow()
	{
		// Snow unlocks only when stage 2060 exists and is cleared.
		StageManager.Stage stage_1003 = StageManager.instance.FindStage(2060);
		
		if (stage_1003 == null)
			return false;
		
		return stage_1003.isClear;
	}

	private bool canOpenFire()
	{
		// Fire unlocks only when stage 3040 exists and is cleared.
		StageManager.Stage stage_1004 = StageManager.instance.FindStage(3040);
		
		if (stage_1004 == null)
			return false;
		
		return stage_1004.isClear;
	}
}
