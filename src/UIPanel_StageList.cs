/*
 * Popup that lists the stages of one world-map level, opened by enabling its GameObject.
 * LevelIndex and LevelName must be set before enabling, because OnEnable reads them to set the
 * title and rebuild the stage entries. Closing scales the popup down, deactivates it when the
 * tween finishes, and clears the level fields.
 */
using UnityEngine;

public class UIPanel_StageList : MonoBehaviour
{
	public UILabel					label_Title;
	public GameObject				Grid;
	public GameObject				StageInfoPrefab;
	public GameObject				PopupBg;

	int								levelIndex	= 0;
	string							levelName	= string.Empty;
	

		// Use this for initialization
	void Start ()
	{
	}

	void OnEnable()
	{
		PopupTweenScale(true);
		PopupBg.SetActive(true);

		UpdateStageListInfo();
		ReFreshStageList();
	}

	void UpdateStageListInfo()
	{
		label_Title.text = levelName;
	}

	public void ReFreshStageList()
	{
		DeleteAllStageList();
		AddStageList();
	}

	void AddStageList()
	{
		// A level with no clear info leaves the grid empty.
		StageManager.StageGroup group = WorldMapManager.instance.FindLevelClearInfo(levelIndex);

		if (group == null)
			return;

		// set 'widgetsAreStatic' to false!!!	-.-
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		bool temp = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		foreach (var iter in group.stageList)
		{
			GameObject obj = NGUITools.AddChild(Grid, StageInfoPrefab);
			UIStageInfo stageInfo = obj.GetComponent<UIStageInfo>();

			stageInfo.StageInfo = iter;

			obj.SetActive(true);
		}

		// The grid is repositioned and the panel refreshed before the static flag is restored.
		Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = temp;
	}

	void DeleteAllStageList()
	{
		int count = Grid.transform.childCount;

		if (count <= 0) return;

		// set 'widgetsAreStatic' to false!!!
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		bool temp = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		// Children are destroyed from last to first so the indices still to visit are not shifted
		// by earlier removals.
		for (int i = (count - 1); i >= 0; --i)
		{
			Transform child = Grid.transform.GetChild(i);

			if (child == null)
				continue;

			GameObject elementObject = child.gameObject;

			if (elementObject == null)
				continue;

			NGUITools.DestroyImmediate(elementObject);
		}

		Grid.transform.DetachChildren();
		panel.widgetsAreStatic = temp;
	}


	void OnClick_Button_Close()
	{
		// Popup scale and background are hidden at once; the GameObject itself is turned off by
		// OnFinished when the shrink tween ends.
		PopupTweenScale(false);
		PopupBg.SetActive(false);

		levelIndex = 0;
		levelName = string.Empty;
	}

	void PopupTweenScale(bool i_bActive)
	{
		TweenScale twscale = this.gameObject.GetComponent<TweenScale>();

		if (i_bActive == true)
		{
			// Opening scales from 0.1 to 1 over 0.3 s; closing scales from 1 to 0.1 over 0.2 s.
			twscale.method = UITweener.Method.EaseInOut;
			twscale.scale = new Vector3(0.1f,0.1f,0.1f);
			TweenScale.Begin(this.gameObject, 0.3f, new Vector3(1f,1f,1f));
		}
		else
		{
			twscale.method = UITweener.Method.EaseInOut;
			twscale.scale = new Vector3(1f,1f,1f);
			TweenScale.Begin(this.gameObject, 0.2f, new Vector3(0.1f,0.1f,0.1f));
			// Only the closing tween gets OnFinished, which deactivates the popup.
			twscale.onFinished = this.OnFinished;
		}
	}

	void OnFinished(UITweener tween)
	{
		this.gameObject.SetActive(false);
	}

	public void SetPannelInOut(bool i_flag)
	{		
		PopupTweenScale(i_flag);
	}


	public int LevelIndex
	{
		get { return levelIndex;  }

		set { levelIndex = value; }
	}

	public string LevelName
	{
		get { return levelName;  }

		set { levelName = value; }
	}
}
