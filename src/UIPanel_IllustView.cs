/*
 * Lists the target heroes of one collection quest and lets the player claim the reward once all of
 * them are owned. Start disables the Get button, then rebuilds the grid and refreshes the quest
 * panel. Each rebuild deletes the old icons and adds one icon per quest task. Owned heroes show in
 * full color; unowned heroes are dimmed, and they or any task whose hero cannot be created clear
 * isComplete. A complete list enables the button, and clicking it requests completion only when
 * isComplete holds, then refreshes the quest panel and hides.
 */
using System.Collections;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Quest/Panel_IllustView", "Anchor_Center")]
public class UIPanel_IllustView : MonoBehaviour
{
	public GameObject Grid;
	public GameObject HeroIconPrefab;
	public GameObject Button_Get;
	public GameObject Button_BG;

	public int QuestIndex;

	/// <summary>
	/// True unless the last rebuild found a task hero that is not owned or could not be created.
	/// </summary>
	private bool isComplete = true;

	private Color grayColor = new Color(0.27450982f, 0.27450982f, 0.27450982f);

	private void Awake()
	{
		PanelRoot.Register(this);
	}

	private void Start()
	{
		Button_Get.GetComponent<BoxCollider>().enabled = false;
		Button_Get.transform.FindChild("Label").GetComponent<UILabel>().text = LocaleString.Find("Lobby.QuestIng");
		Button_BG.SetActive(false);
		Refresh();
		PanelRoot.Get<UIPanel_Quest>().Refresh();
	}

	private void OnClick_Button_Get()
	{
		StartCoroutine(Coroutine_OnClickButtonGet());
	}

	private IEnumerator Coroutine_OnClickButtonGet()
	{
		if (isComplete)
		{
			yield return StartCoroutine(QuestManager.instance.Coroutine_RequestIllustComplete(QuestIndex));
		}
		PanelRoot.Get<UIPanel_Quest>().Refresh();
		PanelRoot.Hide(this);
	}

	private void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}

	private void Refresh()
	{
		DeleteAllIllustList();
		AddIllustList();
	}

	private void AddIllustList()
	{
		UIPanel uIPanel = NGUITools.FindInParents<UIPanel>(Grid);
		// widgetsAreStatic is lifted while icons are added and restored at the end, so the new
		// widgets are picked up.
		bool widgetsAreStatic = uIPanel.widgetsAreStatic;
		uIPanel.widgetsAreStatic = false;
		isComplete = true;
		QuestInfo questInfo = QuestManager.instance.FindQuestInfo(QuestIndex);
		// An unknown quest logs a warning and adds no icons, leaving the button disabled as Start
		// set it.
		if (questInfo == null)
		{
			Debug.LogWarning("UIPanel_IllustView AddIllustList - not found index = " + QuestIndex);
			return;
		}
		foreach (QuestTask task in questInfo.TaskList)
		{
			GameObject gameObject = NGUITools.AddChild(Grid, HeroIconPrefab);
			// Creates a level 1 hero only to drive the icon's image.
			HeroInfo heroInfo = Player_Info.instance.CreateHero_ByIndex(task.Target, 1, 0, 0, 0, 0, 0);
			if (heroInfo != null)
			{
				gameObject.GetComponent<UIHero_Icon>().hideLV = true;
				gameObject.GetComponent<UIHero_Icon>().heroInfo = heroInfo;
				if (Player_Info.instance.OwnHeroIllustCheck(task.Target))
				{
					gameObject.GetComponent<UIHero_Icon>().transform.FindChild("Sprite_char").GetComponent<UITextureFromAssetBundle>().color = Color.white;
					gameObject.GetComponent<UIHero_Icon>().transform.FindChild("Sprite_charBack").GetComponent<UITextureFromAssetBundle>().color = Color.white;
				}
				else
				{
					isComplete = false;
					gameObject.GetComponent<UIHero_Icon>().transform.FindChild("Sprite_char").GetComponent<UITextureFromAssetBundle>().color = grayColor;
					gameObject.GetComponent<UIHero_Icon>().transform.FindChild("Sprite_charBack").GetComponent<UITextureFromAssetBundle>().color = grayColor;
				}
			}
			else
			{
				isComplete = false;
			}
			gameObject.SetActive(true);
		}
		// A quest with no tasks leaves isComplete true, so the button becomes claimable.
		if (isComplete)
		{
			Button_Get.GetComponent<BoxCollider>().enabled = true;
			Button_Get.transform.FindChild("Label").GetComponent<UILabel>().text = LocaleString.Find("Lobby.QuestGetReward");
			Button_BG.SetActive(true);
		}
		else
		{
			Button_Get.transform.FindChild("Label").GetComponent<UILabel>().text = LocaleString.Find("Lobby.QuestIng");
		}
		uIPanel.GetComponent<UIDraggablePanel>().ResetPosition();
		Grid.GetComponent<UIGrid>().Reposition();
		uIPanel.Refresh();
		uIPanel.widgetsAreStatic = widgetsAreStatic;
	}

	private void DeleteAllIllustList()
	{
		int childCount = Grid.transform.childCount;
		if (childCount > 0)
		{
			UIPanel uIPanel = NGUITools.FindInParents<UIPanel>(Grid);
			bool widgetsAreStatic = uIPanel.widgetsAreStatic;
			uIPanel.widgetsAreStatic = false;
			// DestroyImmediate removes each child at once, so walking backwards keeps the
			// remaining indices valid.
			for (int num = childCount - 1; num >= 0; num--)
			{
				Transform child = Grid.transform.GetChild(num);
				if (!(child == null))
				{
					GameObject gameObject = child.gameObject;
					if (!(gameObject == null))
					{
						NGUITools.DestroyImmediate(gameObject);
					}
				}
			}
			Grid.transform.DetachChildren();
			uIPanel.widgetsAreStatic = widgetsAreStatic;
		}
	}
}
