/*
 * Quest list panel with five tabs: daily, normal, special, illustration and guild. Every half
 * second Update recounts quests with a reward to claim and shows per-tab badge counts. Picking a
 * tab activates its list object and starts Refresh. Refresh runs updateQuest for each active list,
 * syncing the grid children to the quest manager's dictionaries. Sorting relies on item names: A
 * marks claimable quests, B all others, and C completed ones. OnEnable always opens the daily tab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

// 퀘스트 리스트 UI.
[UIPanelPrefab("Prefabs/UI/Quest/Panel_Quest", "Anchor_Center")]
public class UIPanel_Quest : MonoBehaviour {
    public GameObject DragPanelQuest;		// 퀘스트 드래그 패널.
    public GameObject Grid;					// 퀘스트 격자.
    public GameObject DragPanelSpecialQuest;// 스페셜 퀘스트 드래그 패널
    public GameObject GridSpecial;			// 스페셜 퀘스트 격자.
    public GameObject DragPanelDailyQuest;	// 일일 퀘스트 드래그 패널.
    public GameObject GridDaily;			// 일일 퀘스트 격자.
    public GameObject DragPanelIllustQuest;	// 도감 퀘스트 드래그 패널.
    public GameObject GridIllust;			// 도감 퀘스트 격자.
    public GameObject DragPanelGuildQuest;	// 길드 퀘스트 드래그 패널.
    public GameObject GridGuild;			// 길드 퀘스트 격자.
    public GameObject QuestInfoPrefab;      // 퀘스트 리스트에 넣을 프리팹.

    public UICheckbox Button_SpecialQuest;	// 스페셜 퀘스트 체크박스.
    public UICheckbox Button_NormalQuest;	// 일반 퀘스트 체크박스.
    public UICheckbox Button_DailyQuest;	// 일일 퀘스트 체크박스.
    public UICheckbox Button_IllustQuest;	// 도감 퀘스트 체크박스.
    public UICheckbox Button_GuildQuest;	// 길드 퀘스트 체크박스.

    public GameObject Special;				// 스페셜 리스트.
    public GameObject Normal;				// 일반 리스트.
    public GameObject Daily;				// 일일 리스트.
    public GameObject Illust;				// 도감 리스트.
    public GameObject Guild;				// 길드 리스트.

    public GameObject NomalQuestIcon;
    public UILabel label_NomalCount;
    public GameObject DailyQuestIcon;
    public UILabel label_DailyCount;
    public GameObject IllustQuestIcon;
    public UILabel label_IllustCount;
    public GameObject GuildQuestIcon;
    public UILabel label_GuildCount;

    /// <summary>
    /// Seconds since the last badge recount. Compared against activeTime.
    /// </summary>
    private float delaTime;
    private float activeTime = 0.5f;

    private void Awake() {
        PanelRoot.Register(this);
        UndoRoot.StackCommand(this, OnClick_Button_Close, false);
    }

    // 퀘스트가 보상 받을 수 있음을 표시함.
    private void Update()
    {
        // Throttles the recount to about once per activeTime (0.5 s). Resetting to 0 drops any
        // overshoot past the threshold.
        delaTime += Time.deltaTime;
        if(delaTime < activeTime)
        {
            return;
        }
        delaTime = 0;

        int normalCount = 0;
        foreach (KeyValuePair<int, QuestInfo> item in QuestManager.instance.QuestList)
        {
            if (item.Value.IsEnableReward == true)
                ++normalCount;
        }

        if(normalCount > 0)
        {
            NomalQuestIcon.SetActive(true);
            label_NomalCount.text = normalCount.ToString();
        }
        else
        {
            label_NomalCount.text = string.Empty;
            NomalQuestIcon.SetActive(false);
        }

        int DailyCount = 0;
        foreach (KeyValuePair<int, QuestInfo> item in QuestManager.instance.DailyQuestList)
        {
            if (item.Value.IsEnableReward == true)
                ++DailyCount;
        }

        if (DailyCount > 0)
        {
            DailyQuestIcon.SetActive(true);
            label_DailyCount.text = DailyCount.ToString();
        }
        else
        {
            label_DailyCount.text = string.Empty;
            DailyQuestIcon.SetActive(false);
        }

        int IllustCount = 0;
        // Illustration quests are counted by task ownership rather than IsEnableReward. A quest
        // counts only if every task target passes OwnHeroIllustCheck. A quest with no tasks does
        // not count, and keys missing from FindQuestInfo are skipped.
        foreach (KeyValuePair<int, QuestInfo> item in QuestManager.instance.IllustQuestList)
        {
            var questInfo = QuestManager.instance.FindQuestInfo(item.Key);
            if (null == questInfo)
                continue;

            bool isIllustQuest = false;
            foreach (var tmp in questInfo.TaskList)
            {
                if (true == Player_Info.instance.OwnHeroIllustCheck(tmp.Target))
                {
                    isIllustQuest = true;
                }
                else
                {
                    isIllustQuest = false;
                    break;
                }
            }

            if (isIllustQuest == true)
                ++IllustCount;
        }

        if (IllustCount > 0)
        {
            IllustQuestIcon.SetActive(true);
            label_IllustCount.text = IllustCount.ToString();
        }
        else
        {
            label_IllustCount.text = string.Empty;
            IllustQuestIcon.SetActive(false);
        }

        int GuildCount = 0;
        foreach (KeyValuePair<int, QuestInfo> item in QuestManager.instance.GuildQuestList)
        {
            if (item.Value.IsEnableReward == true)
                ++GuildCount;
        }

        if (GuildCount > 0)
        {
            GuildQuestIcon.SetActive(true);
            label_GuildCount.text = GuildCount.ToString();
        }
        else
        {
            label_GuildCount.text = string.Empty;
            GuildQuestIcon.SetActive(false);
        }
    }

    // 현재 퀘스트 목록과 완료된 퀘스트 목록을 갱신한다.
    private void updateQuest(UIGrid grid, UIDraggablePanel dragPanel, Dictionary<int, QuestInfo> currentQuests, Dictionary<int, QuestInfo> completedQuests)
    {
        // 현재 퀘스트 인덱스 <-> 현재 아이템 쌍 목록을 만든다.
        var existItems = new Dictionary<int, UIQuestInfo>();

        // Maps questIndex to each existing row. Dictionary.Add throws if two children share a
        // questIndex, and it also picks up completed-quest rows from earlier refreshes.
        for (int i = 0; i < grid.transform.childCount; ++i)
        {
            var item = grid.transform.GetChild(i).GetComponent<UIQuestInfo>();
            if (item == null)
                continue;

            existItems.Add(item.questIndex, item);
        }

        // 현재 아이템 목록을 순회한다.
        foreach (var item in existItems)
        {
            QuestInfo quest;
            if (currentQuests.TryGetValue(item.Key, out quest) == false)	// 퀘스트 목록에 존재하지 않는 아이템이면 삭제한다.
            {
                // The row is unparented before Destroy because Destroy runs at end of frame.
                // Without this, grid.Reposition below would still lay out the dying row.
                item.Value.transform.parent = null;
                GameObject.Destroy(item.Value.gameObject);
            }
            else if (quest.IsVisible == false)	// 숨겨지는 항목인 경우 삭제한다.
            {
                item.Value.transform.parent = null;
                GameObject.Destroy(item.Value.gameObject);
            }
            else if (quest.Hidden == true)		// 숨겨야 하는 퀘스트인 경우 삭제한다.
            {
                item.Value.transform.parent = null;
                GameObject.Destroy(item.Value.gameObject);
            }
            else
            {
                // 순서 갱신. 보상받을 항목
                if (quest.IsEnableReward == true)
                {
                    // The name is the sort key. D6 zero-pads the index, so quest 7 becomes
                    // "QuestInfo_A_000007" and sorts before "QuestInfo_A_000042", while unpadded
                    // "42" would sort before "7". A places claimable rows ahead of B rows.
                    item.Value.gameObject.name = string.Format("QuestInfo_A_{0:D6}", quest.Index);
                }
                // 순서 갱신.
                else
                {
                    item.Value.gameObject.name = string.Format("QuestInfo_B_{0:D6}", quest.Index);
                }


                //  Collection 보상 받을 항목
                if(quest.Type == Record_Quest_Info.eType.illust)
                {
                    bool IsCollectionQuest = false;
                    foreach (var tmp in quest.TaskList)
                    {
                        if(true == Player_Info.instance.OwnHeroIllustCheck(tmp.Target))
                        {
                            IsCollectionQuest = true;
                        }
                        else
                        {
                            IsCollectionQuest = false;
                            break;
                        }
                    }
                    
                    if(IsCollectionQuest == true)
                    {
                        item.Value.gameObject.name = string.Format("QuestInfo_A_{0:D6}", quest.Index);
                    }
                    // 순서 갱신.
                    else
                    {
                        item.Value.gameObject.name = string.Format("QuestInfo_B_{0:D6}", quest.Index);
                    }
                }
            }
        }

        // 퀘스트 목록을 순회하며 없는 퀘스트 아이템을 추가하고 있는 아이템을 갱신한다.
        foreach (var current in currentQuests)
        {
            var questInfo = current.Value;
            if (questInfo.IsVisible == false)
                continue;

            // Existing rows are only refreshed. Rows removed in the previous loop are still in
            // existItems, so they are refreshed here rather than recreated.
            if (existItems.ContainsKey(questInfo.Index) == true)
            {
                UIQuestInfo item;
                if (existItems.TryGetValue(questInfo.Index, out item) == true)
                    item.Refresh_Info();
            }
            else
            {
                // Hidden quests get no new row, and the previous loop removes existing ones.
                if (questInfo.Hidden == true)
                    continue;

                // 새로운 퀘스트면 추가한다.
                GameObject item_GO = NGUITools.AddChild(grid.gameObject, QuestInfoPrefab);
                UIQuestInfo item = item_GO.GetComponent<UIQuestInfo>();
                item.questIndex = questInfo.Index;

                // 보상받을 수 있는 항목
                if (questInfo.IsEnableReward == true)
                {
                    item_GO.name = string.Format("QuestInfo_A_{0:D6}", questInfo.Index);
                }
                // 일반 항목
                else
                {
                    item_GO.name = string.Format("QuestInfo_B_{0:D6}", questInfo.Index);
                }


                //  Collection 보상 받을 항목
                if (questInfo.Type == Record_Quest_Info.eType.illust)
                {
                    bool IsCollectionQuest = false;
                    foreach (var tmp in questInfo.TaskList)
                    {
                        if (true == Player_Info.instance.OwnHeroIllustCheck(tmp.Target))
                        {
                            IsCollectionQuest = true;
                        }
                        else
                        {
                            IsCollectionQuest = false;
                            break;
                        }
                    }

                    if (IsCollectionQuest == true)
                    {
                        item_GO.name = string.Format("QuestInfo_A_{0:D6}", questInfo.Index);
                    }
                    // 일반 항목
                    else
                    {
                        item_GO.name = string.Format("QuestInfo_B_{0:D6}", questInfo.Index);
                    }
                }
            }
        }

        // 완료된 퀘스트 목록을 순회하며 아이템을 추가한다.
        // 일일, 길드 퀘스트에서 사용한다.

        if(completedQuests != null)
        {
            // Completed quests get a new row on every refresh. On the next refresh, rows whose
            // index is not in currentQuests are destroyed in the first loop and then added again
            // here. C names sort after all A and B rows.
            foreach (var completed in completedQuests)
            {

                GameObject item_GO = NGUITools.AddChild(grid.gameObject, QuestInfoPrefab);
                UIQuestInfo item = item_GO.GetComponent<UIQuestInfo>();
                item.questIndex = completed.Value.Index;
                item_GO.name = string.Format("QuestInfo_C_{0:D6}", completed.Value.Index);
            }
        }

        // 재정렬.
        grid.sorted = true;
        grid.Reposition();
        dragPanel.ResetPosition();
    }

    /// <summary>
    /// Exactly one list object is active after this, and Refresh updates only active lists.
    /// </summary>
    private void showTab(TabType newTabType)
    {
        Daily.SetActive(newTabType == TabType.Daily);
        Normal.SetActive(newTabType == TabType.Normal);
        Illust.SetActive(newTabType == TabType.Illust);
        Special.SetActive(newTabType == TabType.Special);
        Guild.SetActive(newTabType == TabType.Guild);

        Refresh();
    }

    private void OnClick_Button_Quest_Special(bool isActive)
    {
        // Checkbox callbacks also fire on uncheck. Only the newly checked tab acts.
        if (isActive == false)
            return;

        showTab(TabType.Special);
    }

    private void OnClick_Button_Quest_Normal(bool isActive)
    {
        if (isActive == false)
            return;

        showTab(TabType.Normal);
    }

    private void OnClick_Button_Quest_Illust(bool isActive)
    {
        if (isActive == false)
            return;

        showTab(TabType.Illust);
    }

    private void OnClick_Button_Quest_Guild(bool isActive)
    {
        if (isActive == false)
            return;

        showTab(TabType.Guild);
    }

    private void OnClick_Button_Quest_Daily(bool isActive)
    {
        if (isActive == false)
            return;

        showTab(TabType.Daily);
    }

    private void OnClick_Button_Close()
    {
        PanelRoot.Hide(this);
    }

    public void Refresh()
    {
        StartCoroutine(Coroutine_Refresh());
    }

    /// <summary>
    /// Runs each update synchronously and finishes in a single step. Only daily and guild pass a
    /// completed-quest dictionary.
    /// </summary>
    public IEnumerator Coroutine_Refresh()
    {
        // 일반 퀘스트 목록을 갱신한다.
        if (Normal.activeSelf == true)
            updateQuest(Grid.GetComponent<UIGrid>(), DragPanelQuest.GetComponent<UIDraggablePanel>(), QuestManager.instance.QuestList, null);

        // 일일 퀘스트 목록을 갱신한다.
        if (Daily.activeSelf == true)
            updateQuest(GridDaily.GetComponent<UIGrid>(), DragPanelDailyQuest.GetComponent<UIDraggablePanel>(), QuestManager.instance.DailyQuestList, QuestManager.instance.CompleteDailyQuestList);

        // 도감 퀘스트 목록을 갱신한다.
        if (Illust.activeSelf == true)
            updateQuest(GridIllust.GetComponent<UIGrid>(), DragPanelIllustQuest.GetComponent<UIDraggablePanel>(), QuestManager.instance.IllustQuestList, null);

        // 길드 퀘스트 목록을 갱신한다.
        if (Guild.activeSelf == true)
            updateQuest(GridGuild.GetComponent<UIGrid>(), DragPanelGuildQuest.GetComponent<UIDraggablePanel>(), QuestManager.instance.GuildQuestList, QuestManager.instance.CompleteGuildQuestList);

        yield break;
    }

    private void OnEnable()
    {
        // If the daily box is unchecked, checking it is left to drive the tab change through its
        // checkbox callback. If it is already checked, the assignment would not change its state,
        // so the tab is shown directly.
        if (Button_DailyQuest.isChecked == false)
        {
            Button_DailyQuest.isChecked = true;
        }
        else
        {
            showTab(TabType.Daily);
        }
    }

    private enum TabType
    {
        None = 0,
        Daily,
        Normal,
        Special,
        Illust,
        Guild,
    }
}
