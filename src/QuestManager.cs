/*
 * Keeps the client's quest state: it loads quest definitions from the game tables into
 * dictionaries keyed by quest index (normal, special, daily, illust, guild), then applies the
 * server's completed and in-progress records. Completed records move quests into matching complete
 * dictionaries; in-progress records restore task progress. Event coroutines advance task progress
 * and mark each touched quest as either new to the server or already known to it, based on
 * m_ProgressQuestList. Coroutine_FlushQuestCreateAndUpdate then sends those marks in batches.
 * Claiming a quest calls the server, updates currency, moves or resets the quest, re-runs the
 * follow-up progress checks and flushes again. Initialize must run before the other calls, because
 * it clears every dictionary and rebuilds them from the tables and the server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using System;

/// <summary>
/// The dungeon type that the daily mission quests take as their second argument.
/// </summary>
public static class QuestDungeonManager
{
    public enum DungeonType { Normal = 0 }
}

/// <summary>
/// Shared through the static instance property; every member works on the same dictionaries, so
/// quest objects found here are the live ones that the progress coroutines change.
/// </summary>
public class QuestManager 
{
    /// <summary>
    /// Written only by the constructor, so whichever QuestManager was constructed last is the one
    /// that instance returns.
    /// </summary>
    private static QuestManager _instance;
	
    /// <summary>
    /// Stamped after the completed-quest read and after each daily refresh. RefreshDaliyQuestView
    /// compares the next local midnight after this moment with the current time; DateTime.MinValue
    /// means no read has been stamped yet.
    /// </summary>
    public DateTime LastDateReadQuestProgress { get; private set; }
    
    /// <summary>
    /// Adds up Time.deltaTime in UpdateQuestTime until it reaches one second, then goes back to
    /// zero.
    /// </summary>
    private float timeStamp;	// 클라에서 사용하는 단순 시간 변수.
    
    /// <summary>
    /// Building another instance silently replaces the one that instance returns, because the
    /// constructor overwrites _instance.
    /// </summary>
    public QuestManager()
	{
		_instance = this;
        LastDateReadQuestProgress = DateTime.MinValue;
    }
	
    /// <summary>
    /// Created lazily on first access; the constructor stores itself in _instance, so the null
    /// check passes afterwards.
    /// </summary>
    public static QuestManager instance
	{
		get 
		{
			if(_instance == null) new QuestManager();
			return _instance;
        }
    }
    //===============================================================
    // list
    //===============================================================
    Dictionary<int, QuestInfo>	m_QuestList = new Dictionary<int, QuestInfo>();
    /// <summary>
    /// Active and complete dictionaries come in pairs: normal, daily, illust and guild each have a
    /// complete counterpart. The *CompleteMoveRemove methods move the same QuestInfo object from
    /// the active dictionary to the complete one. Special quests have no complete dictionary.
    /// </summary>
    Dictionary<int, QuestInfo>	m_SpecialQuestList = new Dictionary<int, QuestInfo>();
    Dictionary<int, QuestInfo>	m_DailyQuestList = new Dictionary<int, QuestInfo>();
    Dictionary<int, QuestInfo>	m_IllustQuestList = new Dictionary<int, QuestInfo>();
    Dictionary<int, QuestInfo>	m_CompleteQuestList = new Dictionary<int, QuestInfo>();
    Dictionary<int, QuestInfo>	m_CompleteDailyQuestList = new Dictionary<int, QuestInfo>();
    Dictionary<int, QuestInfo>	m_CompleteIllustQuestList = new Dictionary<int, QuestInfo>();
    // 진행중이었던 퀘스트 저장후 갱신해야할 퀘스트 저장.
    Dictionary<int, QuestInfo>	m_UpdatedQuestList = new Dictionary<int, QuestInfo>();
    // 새로 만들어진 퀘스트 목록.
    Dictionary<int, QuestInfo>	m_CreatedQuestList = new  Dictionary<int, QuestInfo>();
    // 진행중이였던 퀘스트 목록.
    Dictionary<int, QuestInfo>	m_ProgressQuestList = new Dictionary<int, QuestInfo>();
    
    #region 10.19 추가 길드 퀘스트
    // 길드 퀘스트
    Dictionary<int, QuestInfo> m_GuildQuestList = new Dictionary<int, QuestInfo>();
    /// <summary>
    /// RefreshDaliyQuestView clears this dictionary together with the daily completions, but it
    /// does not move its entries back into m_GuildQuestList.
    /// </summary>
    Dictionary<int, QuestInfo> m_CompleteGuildQuestList = new Dictionary<int, QuestInfo>();

    #endregion
    
    /// <summary>
    /// These properties hand out the live dictionaries themselves, not copies, so any caller that
    /// adds or removes entries changes the manager's state directly.
    /// </summary>
    public Dictionary<int, QuestInfo> QuestList 		{ get { return m_QuestList;	} }
    public Dictionary<int, QuestInfo> SpecialQuestList 	{ get { return m_SpecialQuestList;	} }
    public Dictionary<int, QuestInfo> DailyQuestList 	{ get { return m_DailyQuestList;	} }
    public Dictionary<int, QuestInfo> IllustQuestList 	{ get { return m_IllustQuestList;	} }
    
    public Dictionary<int, QuestInfo> GuildQuestList    { get { return m_GuildQuestList; } }

    public Dictionary<int, QuestInfo> CompleteQuestList { get { return m_CompleteQuestList; } }
    public Dictionary<int, QuestInfo> CompleteDailyQuestList { get { return m_CompleteDailyQuestList; } }
    public Dictionary<int, QuestInfo> CompleteIllustQuestList { get { return m_CompleteIllustQuestList; } }
    public Dictionary<int, QuestInfo> CompleteGuildQuestList { get { return m_CompleteGuildQuestList; } }

    //===============================================================
    // Quest Complete alarm
    //===============================================================
    bool m_QuestCompleteNotice = false;
    /// <summary>
    /// Within this class it is only ever set to true, in the QuestCompleteCount getter, when the
    /// count rises above the saved baseline.
    /// </summary>
    public bool QuestCompleteNotice
    {
        get { return m_QuestCompleteNotice; }
        set
        {
            m_QuestCompleteNotice = value;
        }
    }
    //퀘스트 완료 카운트
    private int SaveCnt = 0;
    /// <summary>
    /// Together with SaveCnt, this forms the baseline for the notice. The first read of
    /// QuestCompleteCount only records the count. Later reads raise the notice when the count
    /// exceeds SaveCnt. A successful claim lowers SaveCnt by one.
    /// </summary>
    private bool startQuestAlrm = false;
    /// <summary>
    /// Counts normal, daily and guild quests whose IsEnableReward is true, plus illust quests whose
    /// every task target passes OwnHeroIllustCheck. Reading it also updates SaveCnt and the notice
    /// flag. Example: the first read gives 2, so SaveCnt becomes 2 and no notice is raised. A later
    /// read of 3 sets the notice and SaveCnt becomes 3. A read of 2 after that changes nothing.
    /// </summary>
    public int QuestCompleteCount
    {
        get
        {
            int iCount = 0;
            foreach (KeyValuePair<int, QuestInfo> quest in m_QuestList)
            {
                if (quest.Value.IsEnableReward)
                {
                    iCount++;
                }
            }
            foreach (KeyValuePair<int, QuestInfo> quest in m_DailyQuestList)
            {
                if (quest.Value.IsEnableReward)
                {
                    iCount++;
                }
            }

            // 도감 완성 체크
            bool isComplete = false;
            // An illust quest counts only when all of its tasks pass; a quest with no tasks leaves
            // isComplete false and is never counted.
            foreach (KeyValuePair<int, QuestInfo> question in m_IllustQuestList)
            {
                // The lookup goes through FindQuestInfo, which searches the active dictionaries in
                // a fixed order and returns the first entry with this index.
                QuestInfo QusetInfo = instance.FindQuestInfo(question.Value.Index);
                if (QusetInfo == null)
                    continue;
                
                isComplete = false;
                // The loop stops at the first task whose target is not owned; isComplete is reset
                // for each quest, so one quest's result cannot carry over into the next.
                for (int j = 0; j < QusetInfo.TaskList.Length; j++)
                {
                    if (Player_Info.instance.OwnHeroIllustCheck(QusetInfo.TaskList[j].Target) == true)
                    {
                        isComplete = true;
                    }
                    else
                    {
                        isComplete = false;
                        break;
                    }
                }
                if (isComplete)
                {
                    iCount++;
                }
            }

            // 길드 퀘스트 완료 체크
            foreach(KeyValuePair<int, QuestInfo> question in m_GuildQuestList)
            {
                if(question.Value.IsEnableReward)
                {
                    iCount++;
                }
            }


            // The first read sets the baseline without raising the notice, so quests that can
            // already be rewarded at startup do not count as new completions.
            if (startQuestAlrm == false)
            {
                startQuestAlrm = true;
                SaveCnt = iCount;
            }
            else
            {
                // Only a rise raises the notice. A lower count leaves SaveCnt unchanged, so the
                // next count must go above the old peak, unless a claim has already lowered
                // SaveCnt.
                if (SaveCnt < iCount)
                {
                    m_QuestCompleteNotice = true;
                    SaveCnt = iCount;
                }
            }
            return iCount;
        }
    }
    //===============================================================
    // Intilaize
    //===============================================================
    public IEnumerator Initialize()
    {
        // Clearing first matters because InitQuest fills the dictionaries with Dictionary.Add,
        // which throws on a duplicate key if Initialize runs a second time.
        Release();
        yield return RootScript.StartRootCoroutine(InitQuest());
    }
    
    /// <summary>
    /// Empties all twelve dictionaries, but leaves SaveCnt, startQuestAlrm, timeStamp and
    /// LastDateReadQuestProgress as they are.
    /// </summary>
    public void Release()
    {
        m_QuestList.Clear();
        m_SpecialQuestList.Clear();
        m_DailyQuestList.Clear();
        m_IllustQuestList.Clear();
        m_CompleteQuestList.Clear();
        m_CompleteDailyQuestList.Clear();
        m_CompleteIllustQuestList.Clear();
        m_UpdatedQuestList.Clear();
        m_CreatedQuestList.Clear();
        m_ProgressQuestList.Clear();
        m_GuildQuestList.Clear();
        m_CompleteGuildQuestList.Clear();
    }
    
    /// <summary>
    /// Builds quest objects from three tables, in the order normal/special, daily, illust, and then
    /// waits for the server reads. No quest is visible until that later step finishes.
    /// </summary>
    IEnumerator InitQuest()
    {
        Record_Quest_Info recordQuestInfo = null;
        QuestInfo questInfo = null;
        
        // Each record is passed to CreateQuest as normal, which reads from the same table for
        // normal and special. The record's own Type then decides the dictionary, and a record of
        // any other type in this table is dropped.
        TableBase table = GameDatabase.FindTable("Table_Quest_Info");
        foreach(var record in table.Values)
        {
            recordQuestInfo = record as Record_Quest_Info;
            if(	recordQuestInfo == null)	continue;
            // Quest variable
            questInfo = CreateQuest((int)recordQuestInfo.Index, Record_Quest_Info.eType.normal);
            // Dictionary.Add throws if two records share an index, so every index in a table has
            // to be unique.
            if(questInfo.Type == Record_Quest_Info.eType.normal)
                m_QuestList.Add(questInfo.Index, questInfo);
            else if(questInfo.Type == Record_Quest_Info.eType.special)
                m_SpecialQuestList.Add(questInfo.Index, questInfo);
        }
        
        // Only records whose own Type is daily are kept from this table; the illust pass below
        // uses the same filter for illust.
        TableBase dailyQuesttable = GameDatabase.FindTable("Table_Quest_Daily_Info");
        foreach(var record in dailyQuesttable.Values)
        {
            recordQuestInfo = record as Record_Quest_Info;
            if(	recordQuestInfo == null)	continue;
            // Quest variable
            questInfo = CreateQuest((int)recordQuestInfo.Index, Record_Quest_Info.eType.daily);
            if(questInfo.Type == Record_Quest_Info.eType.daily)
                m_DailyQuestList.Add(questInfo.Index, questInfo);
        }
        
        TableBase IllustQuesttable = GameDatabase.FindTable("Table_Quest_Illust_Info");
        foreach(var record in IllustQuesttable.Values)
        {
            recordQuestInfo = record as Record_Quest_Info;
            if(	recordQuestInfo == null)	continue;
            // Quest variable
            questInfo = CreateQuest((int)recordQuestInfo.Index, Record_Quest_Info.eType.illust);
            if(questInfo.Type == Record_Quest_Info.eType.illust)
                m_IllustQuestList.Add(questInfo.Index, questInfo);
        }

        // This runs only after every table has been loaded, because the server reads look quests
        // up through FindQuestInfo.
        yield return RootScript.StartRootCoroutine(Coroutine_InitQuest());
    }

    /// <summary>
    /// Order matters here. The completed read moves finished quests out of the active dictionaries
    /// first, so the progress read that follows finds only quests that are still active.
    /// UpdateVisibleTerms runs last because it depends on m_CompleteQuestList.
    /// </summary>
    public IEnumerator Coroutine_InitQuest()
    {
        yield return RootScript.StartRootCoroutine(Coroutine_RequestQuestProgressCompleteRead());
        yield return RootScript.StartRootCoroutine(Coroutine_RequestQuestProgressRead());
        UpdateVisibleTerms();
    }
    
    /// <summary>
    /// Puts completed daily quests back into play once a new local day has started. Example: a last
    /// read at 14:30 on day D becomes 14:30 on day D+1 after AddDays, which truncates to 00:00 on
    /// D+1. Until then the method returns early. A first call while still at MinValue only stamps
    /// the current time.
    /// </summary>
    public void RefreshDaliyQuestView()
    {
        if (LastDateReadQuestProgress != DateTime.MinValue)
        {
            DateTime longTime = LastDateReadQuestProgress;
            longTime = longTime.AddDays(1);
            // Building the value from its date parts drops the time of day, so the threshold is
            // the midnight that follows the last read.
            DateTime shortTime = new DateTime(longTime.Year, longTime.Month, longTime.Day, 0, 0, 0);
            if (shortTime > DateTime.Now)
            {
                return;
            }
        }
        else
        {
            // When nothing has been read yet, there is no completion time to measure from, so the
            // call only records the current time and resets nothing.
            LastDateReadQuestProgress = DateTime.Now;
            return;
        }
        
        // Each completed daily quest is made visible again, has its progress reset and is added
        // back to m_DailyQuestList. The Add throws if the same index is already active there; a
        // move into the complete dictionary removes it from the active one, which normally
        // prevents this.
        foreach (KeyValuePair<int, QuestInfo> quest in m_CompleteDailyQuestList)
        {
            QuestInfo info = quest.Value;
            info.IsVisible = true;
            info.ResetProgress();
            
            // 리스트에 넣어주기
            m_DailyQuestList.Add(quest.Key, info);
        }

        // The clear has to come after the loop, because changing a dictionary while enumerating it
        // throws.
        m_CompleteDailyQuestList.Clear();
        // 데일리 길드 퀘스트 갱신
        m_CompleteGuildQuestList.Clear();
        // Stamping the current time pushes the next reset to the following midnight;
        // UpdateVisibleTerms then makes the restored dailies visible.
        LastDateReadQuestProgress = DateTime.Now;
        UpdateVisibleTerms();
    }
    
    // 퀘스트 생성
    private QuestInfo CreateQuest(int i_iIndex, Record_Quest_Info.eType i_eQuestType)
    {
        // The requested type only selects which table to read from; an unknown type falls back to
        // the normal table. A missing record returns null and is not reported.
        Record_Quest_Info RQuestInfo = null;
        switch (i_eQuestType)
        {
            case Record_Quest_Info.eType.normal:
            case Record_Quest_Info.eType.special:
                RQuestInfo = (Record_Quest_Info)GameDatabase.FindRecord("Table_Quest_Info", i_iIndex);
                break;
                
            case Record_Quest_Info.eType.daily:
                RQuestInfo = (Record_Quest_Info)GameDatabase.FindRecord("Table_Quest_Daily_Info", i_iIndex);
                break;
                
            case Record_Quest_Info.eType.illust:
                RQuestInfo = (Record_Quest_Info)GameDatabase.FindRecord("Table_Quest_Illust_Info", i_iIndex);
                break;
            
            case Record_Quest_Info.eType.guild:
                RQuestInfo = (Record_Quest_Info)GameDatabase.FindRecord("Table_Quest_Guild_Info", i_iIndex);
                break;
                
            default:
                RQuestInfo = (Record_Quest_Info)GameDatabase.FindRecord("Table_Quest_Info", i_iIndex);
                break;
        }
        if (RQuestInfo == null)
            return null;
        
        QuestInfo questInfo = new QuestInfo();
        
        // Quest variable
        questInfo.Index = (int)RQuestInfo.Index;
        // Type is copied from the record, not from the argument, and InitQuest sorts quests by
        // this copied value.
        questInfo.Type = RQuestInfo.Type;
        questInfo.VisibleTerms = (int)RQuestInfo.VisibleTerms;
        questInfo.Time = (int)RQuestInfo.Time;
        questInfo.Loop = RQuestInfo.Loop;
        questInfo.AlarmMessage = RQuestInfo.AlarmMessage;
        questInfo.Hidden = RQuestInfo.Hidden;
        questInfo.Desc = RQuestInfo.Desc;
        // Starts hidden; UpdateVisibleTerms or QeustVisibleTerms makes the quest visible later.
        questInfo.IsVisible = false;
        
        // Quest Task
        List<QuestTask>	tasklist = new List<QuestTask>();
        foreach(Quest_Task taskinfo in RQuestInfo.TaskList)
        {
            QuestTask questtask = new QuestTask();
            questtask.Type = taskinfo.Type;
            questtask.Target = (int)taskinfo.Target;
            questtask.value1 = (int)taskinfo.value1;
            questtask.value2 = (int)taskinfo.value2;
            questtask.Goal = (int)taskinfo.Goal;
            questtask.Desc = taskinfo.Desc;
            // Progress starts at zero; Coroutine_RequestQuestProgressRead overwrites it with the
            // values saved on the server.
            questtask.Progress = 0;
            tasklist.Add(questtask);
        }
        // Task order matters: it is the order in which progress values are packed for the server
        // and unpacked from it.
        questInfo.TaskList = tasklist.ToArray();

        // Quest Reward
        List<QuestReward>	rwdlist = new List<QuestReward>();
        foreach(Quest_Reward rwdinfo in RQuestInfo.RewardList)
        {
            QuestReward rwd = new QuestReward();
            rwd.Type = rwdinfo.Type;
            rwd.Value = (int)rwdinfo.Value;
            rwdlist.Add(rwd);
        }
        questInfo.RewardList = rwdlist.ToArray(); ;
        
        return questInfo;
    }
    
    // Visible 업데이트(업적 쪽 추가)
    private void UpdateVisibleTerms()
    {
        // Quest 시작 Quest Visible
        foreach (KeyValuePair<int, QuestInfo> quest in m_QuestList)
        {
            // VisibleTerms names a prerequisite quest index, and zero means no prerequisite.
            // Example: a VisibleTerms of 105 makes the quest visible only while quest 105 is in
            // m_CompleteQuestList. Otherwise it is hidden again on each recompute.
            if (0 != quest.Value.VisibleTerms)
            {
                QuestInfo info = FindCompleteQuestInfo(quest.Value.VisibleTerms);
                if (info != null)
                    quest.Value.IsVisible = true;
                else
                    quest.Value.IsVisible = false;
            }
            else
            {
                quest.Value.IsVisible = true;
            }
        }

        // 데일리 Visible
        foreach (KeyValuePair<int, QuestInfo> quest in m_DailyQuestList)
        {
            // Daily, illust and guild quests are always visible, whatever their VisibleTerms.
            quest.Value.IsVisible = true;
        }

        // Illust Visible
        foreach (KeyValuePair<int, QuestInfo> quest in m_IllustQuestList)
        {
            quest.Value.IsVisible = true;
        }
        
        // 길드 업적
        foreach(KeyValuePair<int , QuestInfo> quest in m_GuildQuestList)
        {
            quest.Value.IsVisible = true;
        }
    }
    
    /// <summary>
    /// Runs right after a quest is claimed and shows the normal quests that list it as their
    /// prerequisite. It only ever sets visibility to true, and it leaves the other dictionaries
    /// alone.
    /// </summary>
    private void QeustVisibleTerms(int i_iTerms)
    {
        // Quest 시작 Quest Visible
        foreach (KeyValuePair<int, QuestInfo> quest in m_QuestList)
        {
            // The index of the finished quest is compared with each quest's VisibleTerms; a match
            // shows the quest at once, without waiting for a full UpdateVisibleTerms pass.
            if (i_iTerms == quest.Value.VisibleTerms)
            {
                quest.Value.IsVisible = true;
            }
        }
        
        // 데일리 Visible update 안한다.
        // Illust Visible update 안한다.
    }
    
    // 완료되자마자 이동 시켜줘야 하기때문에 기존 리스트 제거 및 완료 리스트로 이동 시키는 함수
    private void QuestCompleteMoveRemove(int i_iIndex)
    {
        // Does nothing when the index is not active. Otherwise it hides the quest, keeps any entry
        // already in m_CompleteQuestList, and removes the quest from the active dictionary, so the
        // quest ends up only in the complete one.
        if (m_QuestList.ContainsKey(i_iIndex))
        {
            m_QuestList[i_iIndex].IsVisible = false;

            // The containment check prevents the exception that Dictionary.Add would throw if the
            // index had already been moved before.
            if (false == m_CompleteQuestList.ContainsKey(i_iIndex))
                m_CompleteQuestList.Add(i_iIndex, m_QuestList[i_iIndex]);
            
            m_QuestList.Remove(i_iIndex);
        }
    }

    /// <summary>
    /// Works like the normal move, but for daily quests; RefreshDaliyQuestView later brings these
    /// back with their progress reset.
    /// </summary>
    private void DailyQuestCompleteMoveRemove(int i_iIndex)
    {
        if (m_DailyQuestList.ContainsKey(i_iIndex))
        {
            m_DailyQuestList[i_iIndex].IsVisible = false;

            if (false == m_CompleteDailyQuestList.ContainsKey(i_iIndex))
                m_CompleteDailyQuestList.Add(i_iIndex, m_DailyQuestList[i_iIndex]);

            m_DailyQuestList.Remove(i_iIndex);
        }
    }
    
    /// <summary>
    /// Works like the normal move, but for illust quests. Both the completed-quest read and the
    /// illust reward claim call it, and the call is harmless when the index is not present.
    /// </summary>
    private void IllustQuestCompleteMoveRemove(int i_iIndex)
    {
        if (m_IllustQuestList.ContainsKey(i_iIndex))
        {
            m_IllustQuestList[i_iIndex].IsVisible = false;

            if (false == m_CompleteIllustQuestList.ContainsKey(i_iIndex))
                m_CompleteIllustQuestList.Add(i_iIndex, m_IllustQuestList[i_iIndex]);

            m_IllustQuestList.Remove(i_iIndex);
        }
    }

    /// <summary>
    /// Works like the normal move, but for guild quests; the complete dictionary is emptied during
    /// the daily refresh.
    /// </summary>
    private void GuildQuestCompleteMoveRemove(int i_iIndex)
    {
        if(m_GuildQuestList.ContainsKey(i_iIndex))
        {
            m_GuildQuestList[i_iIndex].IsVisible = false;

            if(false == m_CompleteGuildQuestList.ContainsKey(i_iIndex))
                m_CompleteGuildQuestList.Add(i_iIndex, m_GuildQuestList[i_iIndex]);

            m_GuildQuestList.Remove(i_iIndex);
        }
    }

    /// <summary>
    /// Removes the index from the normal dictionary, or if it is not there, from the special one.
    /// At most one entry is removed, and the complete dictionaries are left alone.
    /// </summary>
    private void RemoveQuest(int i_iIndex)
    {
        if(m_QuestList.ContainsKey(i_iIndex))
        {
            m_QuestList.Remove(i_iIndex);
            return;

        }
        
        if(m_SpecialQuestList.ContainsKey(i_iIndex))
        {
            m_SpecialQuestList.Remove(i_iIndex);
            return;
        }
    }
    
    // 아직 완료중이거나 완료 하지 않은 퀘스트 찾기.
    public QuestInfo FindQuestInfo(int i_iIndex)
    {
        // Searches normal, special, daily, illust and guild, in that order, and the first match
        // wins. Complete dictionaries are not searched, so a quest that has already moved there
        // returns null.
        if(m_QuestList.ContainsKey(i_iIndex))
            return m_QuestList[i_iIndex];

        if(m_SpecialQuestList.ContainsKey(i_iIndex))
            return m_SpecialQuestList[i_iIndex];

        if(m_DailyQuestList.ContainsKey(i_iIndex))
            return m_DailyQuestList[i_iIndex];

        if(m_IllustQuestList.ContainsKey(i_iIndex))
            return m_IllustQuestList[i_iIndex];
        
        if(m_GuildQuestList.ContainsKey(i_iIndex))
            return m_GuildQuestList[i_iIndex];
        
        return null;
    }

    /// <summary>
    /// Looks only at completed normal quests; UpdateVisibleTerms uses it to test prerequisites.
    /// </summary>
    public QuestInfo FindCompleteQuestInfo (int i_iIndex)
    {
        if (m_CompleteQuestList.ContainsKey(i_iIndex))
            return m_CompleteQuestList[i_iIndex];

        return null;
    }
    
    public QuestInfo FindCompleteDailyQuestInfo(int i_iIndex)
    {
        if (m_CompleteDailyQuestList.ContainsKey(i_iIndex))
            return m_CompleteDailyQuestList[i_iIndex];

        return null;
    }

    public QuestInfo FindCompleteGuildQuestInfo(int i_iIndex)
    {
        if (m_CompleteGuildQuestList.ContainsKey(i_iIndex))
            return m_CompleteGuildQuestList[i_iIndex];

        return null;
    }
    
    // 퀘스트 시간 업데이트( 1초 단위 )
    public void UpdateQuestTime()
    {
        // Meant to be called every frame. Once at least one second has built up, the whole
        // seconds, truncated, are subtracted from each special quest's Time, which is clamped at
        // zero. Example: 1.7 seconds built up subtracts 1, and timeStamp then goes back to 0, so
        // the remaining 0.7 is not carried over.
        timeStamp += Time.deltaTime;
        if (1 <= timeStamp)
        {
            // 시간 감소해 줘야하는 퀘스트는 Special 퀘스트 뿐이다.
            foreach (KeyValuePair<int, QuestInfo> quest in m_SpecialQuestList)
            {
                // A negative Time leaves the quest out of the countdown altogether, while a quest
                // already at zero stays at zero.
                if (0 <= quest.Value.Time)
                {
                    quest.Value.Time -= (int)timeStamp;
                    if (0 > quest.Value.Time)
                        quest.Value.Time = 0;
                }
            }
            
            timeStamp = 0;
        }
    }
    
    // Visible 퀘스트 반환.
    public QuestInfo[] GetQuestVisibleList(Quest_Task.eType i_eType)
    {
        // Scans only m_QuestList. It collects visible quests that have at least one task of the
        // requested type, and each quest appears once, in dictionary enumeration order.
        List<QuestInfo> questlist = new List<QuestInfo>();
        
        // 기존 퀘스트 확인
        foreach (KeyValuePair<int, QuestInfo> quest in m_QuestList)
        {
            if (true == quest.Value.IsVisible)
            {
                foreach (QuestTask task in quest.Value.TaskList)
                {
                    // A quest is added once, at its first task of the requested type.
                    if (i_eType == task.Type)
                    {
                        questlist.Add(quest.Value);
                        break;
                    }
                }
            }
        }
        
        return questlist.ToArray();
    }
    
    // 데일리 퀘스트는 따로 반환.
    QuestInfo[] GetDailyQuestVisibleList(Quest_Task.eType i_eType)
    {
        // The same filter as GetQuestVisibleList, applied to the daily dictionary.
        List<QuestInfo> questlist = new List<QuestInfo>();
        
        foreach (KeyValuePair<int, QuestInfo> quest in m_DailyQuestList)
        {
            if (true == quest.Value.IsVisible)
            {
                foreach (QuestTask task in quest.Value.TaskList)
                {
                    if (i_eType == task.Type)
                    {
                        questlist.Add(quest.Value);
                        break;
                    }
                }
            }
        }
         
        return questlist.ToArray();
    }

    QuestInfo[] GetGuildQuestVisibleList(Quest_Task.eType i_eType)
    {
        // The same filter as GetQuestVisibleList, applied to the guild dictionary.
        List<QuestInfo> questlist = new List<QuestInfo>();

        foreach(KeyValuePair<int, QuestInfo> quest in m_GuildQuestList)
        {
            if(true == quest.Value.IsVisible)
            {
                foreach(QuestTask task in quest.Value.TaskList)
                {
                    if(i_eType == task.Type)
                    {
                        questlist.Add(quest.Value);
                        break;
                    }
                }
            }
        }
        return questlist.ToArray();
    }

    // 데일리 퀘스트 Task 갱신 리스트 찾아서 갱신
    public IEnumerator Coroutine_UpdateDailyQuestProgress(Quest_Task.eType i_eType, params int[] i_arg)
    {
        // 인자의 배열이 비어있다면 넘어감. 
        if (0 == i_arg.Length)
            yield break;
        
        // The candidate list is fixed here, before the switch, so only visible daily quests with a
        // task of this type can be changed.
        QuestInfo[] questlist = GetDailyQuestVisibleList(i_eType);
        
        // Only the first group of event types adds i_arg[0] to matching tasks. The second group
        // reaches the default break and changes nothing.
        switch (i_eType)
        {
                // default
                // 1=스테이지 번호   2=성공시1  3=실패시2//
            case Quest_Task.eType.mix_achieve:			// 스테이지 전투 시작 후 승리 또는 패배
            case Quest_Task.eType.mission_try:			// 스테이지 전투 시작(스테이지 번호 전달 할 필요 없음)
            case Quest_Task.eType.mission_success:		// 스테이지 전투 후 승리(스테이지 번호 전달 할 필요 없음)
            case Quest_Task.eType.mission_fail:			// 스테이지 전투 후 패배(스테이지 번호 전달 할 필요 없음)
            case Quest_Task.eType.arena_try:			// 아레나 시작
            case Quest_Task.eType.arena_success:		// 아레나 승리
            case Quest_Task.eType.arena_fail:			// 아레나 패배
            case Quest_Task.eType.wave_try:				// 습격 던전 참여
            case Quest_Task.eType.wave_success:			// 습격 던전 성공
            case Quest_Task.eType.hero_sell:			// 영웅 판매
            case Quest_Task.eType.friend_join:			// 친구 받기
            case Quest_Task.eType.send_stamina:			// 스테미너 보내는 갯수 만큼 퀘스트 추가
            case Quest_Task.eType.dailyQuestComplete:
                foreach (QuestInfo quest in questlist)
                {
                    foreach (QuestTask task in quest.TaskList)
                    {
                        // Skipping completed tasks and tasks of other types means one event only
                        // advances tasks of its own type, even when a quest mixes several types.
                        if (task.IsComplete) continue;
                        if (task.Type != i_eType) continue;
                        
                        // Progress adds up and is capped at Goal. Example: Progress 3 plus an
                        // argument of 2 with Goal 4 gives 5, which is clamped to 4.
                        task.Progress += i_arg[0];
                        if (task.Progress > task.Goal)
                            task.Progress = task.Goal;
                        
                        // Marking a quest for each changed task is harmless, because
                        // updateQuestProgressDirty ignores a quest it has already recorded.
                        updateQuestProgressDirty(quest);
                    }
                }
                
                yield break;
                
                //1=target   //현재 값이 Target 보다 낮은 값이 들어올 경우 그냥 Target값 사용합니다.
            case Quest_Task.eType.mix_achieve_max:		// 스테이지 전투 시작 후 승리(현재 스테이지 번호가 Target 값 이상일때) - 현재 최대 클리어 스테이지, 하이스코어 달성 개념
            case Quest_Task.eType.mission_success_easy:	// 스테이지 전투 후 승리(현재 갱신하려는 스테이지 번호가 현재 최대 클리어 스테이지 번호 보다 아래일때)
            case Quest_Task.eType.mission_success_nomal:// 스테이지 전투 후 승리(현재 갱신하려는 스테이지 번호가 현재 최대 클리어 스테이지 번호와 동일할때)
            case Quest_Task.eType.mission_success_hard:	// 스테이지 전투 후 승리(현재 갱신하려는 스테이지 번호가 현재 최대 클리어 스테이지 번호 보다 높을때)
            case Quest_Task.eType.arena_victory_count:	//누적 값///// 아레나 승리 누적(일일)(저장X) - MyRank Data 가 갱신될때,(장비 레벨 오름, 승닙횟수 늘어남, 순위 오름)
            case Quest_Task.eType.illust_element:		// 도감 완료 개수(속성별)
            case Quest_Task.eType.friend_count:			// 친구목록 늘었을 때
            case Quest_Task.eType.hero_level:			// 영웅 레벨 도달시 퀘스트 발동(영웅 한마리의 레벨만)
            case Quest_Task.eType.illust_hero_count:    // 도감 완료 목록 갯수 갱신될때, 
            // The listed types and any unknown type end here without changing progress or marking
            // quests.
            default:
                break;
        }
    }
    
    // 길드 퀘스트 Task 갱신 리스트 찾아서 갱신
    public IEnumerator Coroutine_UpdateGuildQuestProgress(Quest_Task.eType i_eType, int[] i_arg)
    {
        // 인자의 배열이 비어있다면 넘어감. 
        if (0 == i_arg.Length)
            yield break;

        // Unlike the other two update coroutines, i_arg is not params, so callers pass an array.
        // It must not be null, because its Length is read first; an empty array exits at once.
        QuestInfo[] questlist = GetGuildQuestVisibleList(i_eType);

        // Only attend, boss try and tower events add progress. Any other type falls out of the
        // switch and the coroutine ends with no change.
        switch (i_eType)
        {
            case Quest_Task.eType.guild_Attend:     // 길드 인원 참여
            case Quest_Task.eType.guild_boss_try:   // 길드 토벌 참여
            case Quest_Task.eType.guild_tower:      // 길드 토벌의 탑 참여
                foreach (QuestInfo quest in questlist)
                {
                    foreach (QuestTask task in quest.TaskList)
                    {
                        if (task.IsComplete) continue;
                        if (task.Type != i_eType) continue;

                        task.Progress += i_arg[0];
                        if (task.Progress > task.Goal)
                            task.Progress = task.Goal;

                        updateQuestProgressDirty(quest);
                    }
                }

                yield break;
        }
    }
    
    // Task 갱신 리스트 찾아서 갱신
    public IEnumerator Coroutine_UpdateQuestProgress(Quest_Task.eType i_eType, params int[] i_arg)
    {
        // 인자의 배열이 비어있다면 넘어감. 
        if (0 == i_arg.Length)
            yield break;
        
        // Candidates are visible normal quests that have at least one task of this type; the
        // switch then decides how the arguments turn into progress.
        QuestInfo[] questlist = GetQuestVisibleList(i_eType);
        
        // Progress is applied in one of three ways. Stage clear sets progress to 1. The id-match
        // group adds i_arg[1] to tasks whose Target equals i_arg[0]. The counting group adds
        // i_arg[0], and the absolute group sets progress to i_arg[0].
        switch (i_eType)
        {
                // 1
            case Quest_Task.eType.level_clear:
                // EASY, Normal, Hard 상관 없이 진행.
                foreach (QuestInfo quest in questlist)
                {
                    // Every task of a candidate quest is checked. A task whose Target stage number
                    // is at or below the reported stage completes, as long as StageManager reports
                    // that stage as cleared. Example: reported stage 12, task Target 10, stage 10
                    // cleared gives Progress 1.
                    foreach (QuestTask task in quest.TaskList)
                    {
                        // 같거나 크면 진행
                        if (task.Target <= i_arg[0])
                        {
                            // The stage is looked up by the task's own Target, not by the reported
                            // stage, so earlier stages that are already cleared also complete
                            // their tasks.
                            StageManager.Stage info = StageManager.instance.FinedStageAllGroup(task.Target);
                            if (null != info && true == info.isClear)
                            {
                                if (!task.IsComplete)
                                {
                                    // Progress is set to 1, not added, so repeated clears leave it
                                    // at 1.
                                    task.Progress = 1;
                                    updateQuestProgressDirty(quest);
                                }
                            }
                        }
                    }
                }
                yield break;
                // 2 1=스테이지 번호  2=보스 달성 1     
            case Quest_Task.eType.level_clear_boss:
            case Quest_Task.eType.npc_kill:		//1 = id   2=1
            case Quest_Task.eType.obj_destroy:	//1 = id   2=1
                
            case Quest_Task.eType.lv_achieve_1:	//1 = id   2=1
            case Quest_Task.eType.lv_achieve_2:	//1 = id   2=1
            case Quest_Task.eType.lv_achieve_3:	//1 = id   2=1
            case Quest_Task.eType.lv_achieve_4:	//1 = id   2=1
            case Quest_Task.eType.lv_achieve_5:	//1 = id   2=1
            case Quest_Task.eType.lv_achieve_6:	//1 = id   2=1
            case Quest_Task.eType.mix_achieve_max:	// 스테이지 전투 시작 후 승리(현재 스테이지 번호가 Target 값 이상일때) - 현재 최대 클리어 스테이지, 하이스코어 달성 개념
            case Quest_Task.eType.hero_level:		//  //현재 레벨이 Target 보다 낮은 값이 들어올 경우 그냥 Target값 사용합니다.
                // 1=몬스터 고유 넘버(ID)   2=몬스터 Kill은1 Destory 는 2
                foreach (QuestInfo quest in questlist)
                {
                    // This group needs two arguments: i_arg[0] is compared with the task Target
                    // and i_arg[1] is added. Example: npc_kill with {501, 1} on a task with Target
                    // 501, Goal 10 and Progress 9 reaches 10. A one-element array throws
                    // IndexOutOfRangeException.
                    foreach (QuestTask task in quest.TaskList)
                    {
                        // 몬스터 아이디 같고 Kill 또는 Destory
                        if (task.Target == i_arg[0] && false == task.IsComplete)
                        {
                            // The addition is capped at Goal, the same as in the counting group.
                            task.Progress += i_arg[1];
                            if (task.Progress > task.Goal)
                                task.Progress = task.Goal;
                            
                            updateQuestProgressDirty(quest);
                        }
                    }
                }
                yield break;
                
                //1=스테이지 번호   2=실패시1 성공시2
            case Quest_Task.eType.mix_achieve:			//스테이지 전투 시작 후 승리 또는 패배
            case Quest_Task.eType.mission_try:			// 스테이지 전투 시작(스테이지 번호 전달 할 필요 없음)
            case Quest_Task.eType.mission_success:		// 스테이지 전투 후 승리(스테이지 번호 전달 할 필요 없음)
            case Quest_Task.eType.mission_fail:			// 스테이지 전투 후 패배(스테이지 번호 전달 할 필요 없음)
            case Quest_Task.eType.mission_success_easy:	//스테이지 전투 후 승리(현재 갱신하려는 스테이지 번호가 현재 최대 클리어 스테이지 번호 보다 아래일때)
            case Quest_Task.eType.mission_success_nomal://스테이지 전투 후 승리(현재 갱신하려는 스테이지 번호가 현재 최대 클리어 스테이지 번호와 동일할때)
            case Quest_Task.eType.mission_success_hard:	//스테이지 전투 후 승리(현재 갱신하려는 스테이지 번호가 현재 최대 클리어 스테이지 번호 보다 높을때)
            case Quest_Task.eType.arena_try:			//아레나 시작
            case Quest_Task.eType.arena_success:		// 아레나 승리
            case Quest_Task.eType.arena_fail:			//아레나 패배
            case Quest_Task.eType.wave_try:				// 습격 던전 시작
            case Quest_Task.eType.hero_sell:			// 영웅 판매
            case Quest_Task.eType.friend_join:			//친구 받기
            case Quest_Task.eType.friend_count:			// 친구목록 늘었을 때
            case Quest_Task.eType.send_stamina:			// 스테미너 보내는 갯수 만큼 퀘스트 추가
                // Counting events add i_arg[0] to every task of this type that is not yet
                // complete, whatever its Target.
                foreach (QuestInfo quest in questlist)
                {
                    foreach (QuestTask task in quest.TaskList)
                    {
                        if (task.IsComplete) continue;
                        if (task.Type != i_eType) continue;
                        
                        task.Progress += i_arg[0];
                        if (task.Progress > task.Goal)
                            task.Progress = task.Goal;

                        updateQuestProgressDirty(quest);
                    }
                }
                
                yield break;
                
                //1=현재 유저 레벨
                ////현재 값이 Target 보다 낮은 값이 들어올 경우 그냥 Target값 사용합니다.
            case Quest_Task.eType.account_lv_achieve:	// 계정 레벨	//계정 레벨이 오를 때, 계정 레벨업 최초 1회 때문에 명확해야 합니다.
            case Quest_Task.eType.arena_victory_count:	//아레나 승리 누적(일일)(저장X) - MyRank Data 가 갱신될때, 장비 레벨 오름, 승닙횟수 늘어남, 순위 오름
            case Quest_Task.eType.wave_success:         // 습격 던전 성공
            case Quest_Task.eType.illust_hero_count:    // 도감 완료 목록 갯수 갱신될때, 
            // These types report a current total rather than an increment, so progress is replaced
            // by i_arg[0] and capped at Goal. Example: account level 7 with Goal 10 stores 7; a
            // later level of 12 stores 10.
            foreach (QuestInfo question in questlist)
                {
                    foreach (QuestTask task in question.TaskList)
                    {
                        if (task.IsComplete) continue;
                        if (task.Type != i_eType) continue;
                        // An unchanged value is skipped, so the quest is not marked for a server
                        // update when nothing moved.
                        if (task.Progress == i_arg[0]) continue;
                        
                        task.Progress = i_arg[0];
                        if (task.Progress > task.Goal)
                            task.Progress = task.Goal;
                            
                        updateQuestProgressDirty(question);
                    }
                }
                yield break;
                
            // Element-based illust counts are accepted but change nothing here.
            case Quest_Task.eType.illust_element:// 도감 완료 개수(속성별)
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// Sorts a changed quest by whether the server already holds a progress row for it. Quests in
    /// m_ProgressQuestList go to the update set; all others go to the create set. Each set holds a
    /// quest at most once.
    /// </summary>
    private void updateQuestProgressDirty(QuestInfo questInfo)
    {
        // A quest enters m_ProgressQuestList either from the progress read or after a successful
        // create batch, so after its first flush it moves from the create path to the update path.
        if (m_ProgressQuestList.ContainsKey(questInfo.Index))
        {
            if (m_UpdatedQuestList.ContainsKey(questInfo.Index))
                return;
            
            // 로그인 후 서버에서 받은 퀘스트들이 포함되어 있습니다. 수정
            // 갱신 해야할 퀘스트에 추가.
            m_UpdatedQuestList.Add(questInfo.Index, questInfo);
        }
        else
        {
            if (m_CreatedQuestList.ContainsKey(questInfo.Index))
                return;
            
            // 로그인시 받아온 진행중이였던 퀘스트가 아니라면.
            // 진행중인 퀘스트 목록에 추가.
            m_CreatedQuestList.Add(questInfo.Index, questInfo);
        }
    }

    /// <summary>
    /// Adding the same quest twice has no effect, so both the progress read and the create batch
    /// can call this safely.
    /// </summary>
    private void addCurrentProgressList(QuestInfo questInfo)
    {
        if (m_ProgressQuestList.ContainsKey(questInfo.Index))
            return;
        
        m_ProgressQuestList.Add(questInfo.Index, questInfo);
    }

    /// <summary>
    /// Returns false when the quest was never recorded as in progress; the claim coroutine logs
    /// that case.
    /// </summary>
    private bool removeCurrentProgressList(QuestInfo questInfo)
    {
        return m_ProgressQuestList.Remove(questInfo.Index);
    }
    
    // 서버에 새롭게 만들어진 퀘스트 플러시 및  갱신해야할 퀘스트 플러시.
    public IEnumerator Coroutine_FlushQuestCreateAndUpdate()
    {
        // Creates are sent before updates. A failed create batch ends only the create coroutine,
        // and the update step still runs afterwards.
        yield return RootScript.StartRootCoroutine(Coroutine_RequestQuestProgressCreate());
        yield return RootScript.StartRootCoroutine(Coroutine_UpdateQuestProgress_10());
    }
    
    public IEnumerator Coroutine_UpdateQuestProgress_10()
    {
        // There is nothing to send when no known quest has changed since the last flush.
        if (m_UpdatedQuestList.Count == 0) yield break;
        
        // One facade and header serve every batch in the loop below.
        WebServiceFacade<Quest> webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        
        // 10개만 동시 갱신 요청 전송.
        while (0 < m_UpdatedQuestList.Count)
        {
            List<update_quest_info> list_upt_quest_info = new List<update_quest_info>();
            // A batch takes up to ten entries in dictionary enumeration order. Example: 23 pending
            // quests are sent as 10, 10 and 3. Entries leave the set only after their batch
            // succeeds, which is what ends the while loop.
            foreach (KeyValuePair<int, QuestInfo> pair in m_UpdatedQuestList)
            {
                QuestInfo questInfo = pair.Value;
                string questProgress = string.Empty;
                getServerQuestProgressString(questInfo, out questProgress);
                
                list_upt_quest_info.Add(new update_quest_info()
                {
                    i_quest_index = questInfo.Index,
                    i_quest_info = questProgress
                });
                
                // The foreach stops at ten entries, because the update call carries at most ten.
                if (10 == list_upt_quest_info.Count)
                    break;
            }
            
            CoroutineExention.Coroutine<o_quest_progress_u_10> arEncrypt =
                CryptoFacade.EncryptCallServiceEx<o_quest_progress_u_10, i_quest_progress_u_10, Quest>(
                    webFacade,
                    webFacade.Service.P_QUEST_PROGRESS_U_10,
                    webFacade.Service.BeginSP_CALL_RAW,
                    webFacade.Service.EndSP_CALL_RAW,
                    new i_quest_progress_u_10()
                    {
                        i_user_no = Player_Info.instance.User_no,
                        i_update_quest_info = list_upt_quest_info.ToArray()
                    }
                );
            yield return arEncrypt.coroutine;
            var output = arEncrypt.Value;
            // On a nonzero result, touch input is turned back on, the error goes to the shared
            // handler, and the coroutine stops. The failed batch and any later ones stay queued
            // for the next flush.
            if (output.o_result != 0)
            {
                Player_Info.instance.useTouch(true);
                yield return RootScript.HandleLogicErrorWebService(output);
                yield break;
            }
            
            // The removal goes through the list that was sent, not the dictionary itself, so no
            // dictionary is changed while it is being enumerated.
            foreach (update_quest_info uptQuestInfo in list_upt_quest_info)
            {
                m_UpdatedQuestList.Remove(uptQuestInfo.i_quest_index);
            }
        } // end while (0 < m_UpdatedQuestList.Count)
    }
    
    /// <summary>
    /// Maps the quest category to the one-letter code the server expects. Daily is D, illust is L,
    /// guild is G, and both normal and any other type, special included, become O.
    /// </summary>
    private void getServerQuestType(QuestInfo questInfo, out string questServerType)
    {
        questServerType = string.Empty;
        switch (questInfo.Type)
        {
            case Record_Quest_Info.eType.daily:
                questServerType = "D";
                break;
            case Record_Quest_Info.eType.normal:
                questServerType = "O";
                break;
            case Record_Quest_Info.eType.illust:
                questServerType = "L";
                break;
            case Record_Quest_Info.eType.guild:
                questServerType = "G";
                break;
            default:
                questServerType = "O";
                break;
        }
    }
    
    /// <summary>
    /// Packs the task progress values into three ints, with unused slots left at zero, and
    /// Base64-encodes the 12 bytes. Example: progress {4, 1} becomes {4, 1, 0}. A quest with more
    /// than three tasks would index past the array and throw.
    /// </summary>
    private void getServerQuestProgressString(QuestInfo questInfo, out string questProgress)
    {
        int[] arProgress = new int[3];
        int arProgressIndex = 0;
        foreach (QuestTask task in questInfo.TaskList)
        {
            arProgress[arProgressIndex] = task.Progress;
            arProgressIndex++;
        }

        int lenByteArr = arProgress.Length * sizeof(int);
        byte[] byQuestInfo = new byte[lenByteArr];
        // Buffer.BlockCopy copies the ints in the machine's own byte order, which the decoding in
        // Coroutine_RequestQuestProgressRead reverses.
        Buffer.BlockCopy(arProgress, 0, byQuestInfo, 0, byQuestInfo.Length);
        questProgress = Convert.ToBase64String(byQuestInfo);
    }
    
    public IEnumerator Coroutine_RequestQuestProgressCreate()
    {
        // Quests the server has not seen before are sent in batches of at most five, each carrying
        // its packed progress and its server type code.
        if (m_CreatedQuestList.Count == 0) yield break;
        
        WebServiceFacade<Quest> webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        
        // 5개씩 묶어서 요청.
        while (0 < m_CreatedQuestList.Count)
        {
            List<create_quest_info> list_create_quest_info = new List<create_quest_info>();
            // Entries are picked in enumeration order and the foreach stops at five; on failure
            // the rest stay queued, the same as in the update loop.
            foreach (KeyValuePair<int, QuestInfo> pair in m_CreatedQuestList)
            {
                QuestInfo questInfo = pair.Value;
                string questProgress = string.Empty;
                getServerQuestProgressString(questInfo, out questProgress);
                string questServerType = string.Empty;
                getServerQuestType(questInfo, out questServerType);
                 
                list_create_quest_info.Add(new create_quest_info()
                {
                    i_quest_index = questInfo.Index,
                    i_quest_info = questProgress,
                    i_quest_type = questServerType
                });
                
                if (5 == list_create_quest_info.Count)
                    break;
            }
            

            CoroutineExention.Coroutine<o_quest_progress_c_5> arEncrypt =
                CryptoFacade.EncryptCallServiceEx<o_quest_progress_c_5, i_quest_progress_c_5, Quest>(
                    webFacade,
                    webFacade.Service.P_QUEST_PROGRESS_C_5,
                    webFacade.Service.BeginSP_CALL_RAW,
                    webFacade.Service.EndSP_CALL_RAW,
                    new i_quest_progress_c_5()
                    {
                        i_user_no = Player_Info.instance.User_no,
                        i_create_quest_list = list_create_quest_info.ToArray()
                    }
                );
            yield return arEncrypt.coroutine;
            var output = arEncrypt.Value;
            // A failed batch restores touch input and reports the error, and leaves this batch and
            // any later ones in m_CreatedQuestList.
            if (output.o_result != 0)
            {
                Player_Info.instance.useTouch(true);
                yield return RootScript.HandleLogicErrorWebService(output);
                yield break;
            }
            
            // After a successful batch, each sent quest receives a local start time and joins the
            // progress set, so its later changes take the update path, and it leaves the create
            // set.
            foreach (create_quest_info createdQuestInfo in list_create_quest_info)
            {
                QuestInfo questInfo = null;
                // An index that is no longer in the create set is skipped, since it has nothing
                // left to move.
                if (!m_CreatedQuestList.TryGetValue(createdQuestInfo.i_quest_index, out questInfo))
                    continue;

                //진행중이었던 퀘스트 리스트에 추가.
                questInfo.StartTime = DateTime.Now;
                addCurrentProgressList(questInfo);
                // 생성 리스트에서 삭제.
                m_CreatedQuestList.Remove(questInfo.Index);
            }
        } // end while (0 < m_CreatedQuestList.Count)
    }
    
    // quest progress Read는 하루에 한번 캐시가 만료된 시점에 호출 되길 원합니다.
    public IEnumerator Coroutine_RequestQuestProgressRead()
    {
        // Reads every in-progress quest row for the user and writes the saved progress and start
        // time back into the matching active quests.
        WebServiceFacade<Quest> webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_quest_progress_r> arEncrypt =
            CryptoFacade.EncryptCallServiceEx<o_quest_progress_r, i_quest_progress_r, Quest>(
                webFacade,
                webFacade.Service.P_QUEST_PROGRESS_R,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_quest_progress_r()
                {
                    i_user_no = Player_Info.instance.User_no
                }
            );
        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // A row whose index has no active quest, for example because the completed read already
        // moved it, is logged as a warning and skipped.
        foreach (quest_progress_info questProgressInfo in output.o_quest_info)
        {
            QuestInfo questInfo = FindQuestInfo(questProgressInfo.quest_index);
            if (null == questInfo)
            {
                Debug.LogWarning("questInfo null do check!!! " + questProgressInfo.quest_index);
                continue;
            }
            
            // The decoded bytes go into a ten-int buffer, so rows of up to 40 bytes fit and
            // missing slots stay zero. A 12-byte row from getServerQuestProgressString fills the
            // first three.
            byte[] byQuestInfo = Convert.FromBase64String(questProgressInfo.quest_info);
            int[] arProgress = new int[10];
            Buffer.BlockCopy(byQuestInfo, 0, arProgress, 0, byQuestInfo.Length);
            
            int arProgressIndex = 0;
            // Values are assigned to tasks in table order; the loop also stops at ten tasks, the
            // size of the buffer.
            foreach (QuestTask task in questInfo.TaskList)
            {
                task.Progress = arProgress[arProgressIndex];
                arProgressIndex++;
                if (arProgress.Length <= arProgressIndex)
                    break;
            }

            // The start time comes from the server, and joining the progress set means the next
            // change to this quest is sent as an update, not a create.
            questInfo.StartTime = questProgressInfo.ipt_time;
            addCurrentProgressList(questInfo);
        }
    }
    
    public IEnumerator Coroutine_RequestQuestProgressComplete(int i_questIndex, bool i_isGiveup = false)
    {
        // Only a quest that is still active can be claimed; an unknown or already moved index ends
        // the coroutine without any request.
        QuestInfo questInfo = FindQuestInfo(i_questIndex);
        if (null == questInfo)
            yield break;
        
        // 중도 종료면 0. 일반 종료는 1 보냅니다.
        byte reason_sort = 0;
        if (false == i_isGiveup)
            reason_sort = 1;
        
        // 퀘스트 종류
        string questServerType = string.Empty;
        getServerQuestType(questInfo, out questServerType);
        
        WebServiceFacade<Quest> webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_quest_progress_d> arEncrypt =
            CryptoFacade.EncryptCallServiceEx<o_quest_progress_d, i_quest_progress_d_v19, Quest>(
                webFacade,
                webFacade.Service.P_QUEST_PROGRESS_D,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_quest_progress_d_v19()
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_quest_index = i_questIndex,
                    i_reason_sort = reason_sort,
                    i_start_time = questInfo.StartTime,
                    i_quest_type = questServerType,
                    i_platform_user_id = Player_Info.instance.PlatformUserID
                }
            );
        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // On success the currency totals are replaced with the server's values instead of adding a
        // reward locally.
        Player_Info.instance.Gold = (uint) output.o_cur_money;
        Player_Info.instance.Gem = (uint) output.o_cur_gem;
        
        // Lowering the baseline keeps the notice accurate after a claim. Example: SaveCnt 3 drops
        // to 2 with the count at 2, so a newly rewardable quest that brings the count to 3 raises
        // the notice again.
        if (SaveCnt > 0)
            SaveCnt--;
        
        // 충성도 적용
        if (1 == output.o_is_changed_loyalty && null != GuildManager.instance.MyGuildInfo)
        {
            // Loyalty is applied only when the server reports a change and the player has guild
            // info; the owner entry from GuildManager receives the new value.
            GuildUserinfo owner = GuildManager.instance.FindGuildUser_Owner();
            if (null != owner)
                owner.loyalty = output.o_cur_loyalty;
        }
        
        // 퀘스트 완료
        if (true == questInfo.Loop)
        {
            // Loop quests stay active with every task reset to zero, while other quests move into
            // m_CompleteQuestList.
            foreach (QuestTask task in questInfo.TaskList)
            {
                task.Progress = 0;
            }
        }
        else
        {
            QuestCompleteMoveRemove(i_questIndex);
        }
        
        // 데일리 완료
        DailyQuestCompleteMoveRemove(i_questIndex);
        // The daily move just above and this guild move run whatever the quest's type, and each
        // does nothing when the index is not in its dictionary.
        GuildQuestCompleteMoveRemove(i_questIndex);
        
        // 퀘스트 보임
        QeustVisibleTerms(i_questIndex);
        
        // 완료한 퀘스트 삭제(진행중이었던 퀘스트 목록에서)
        if (false == removeCurrentProgressList(questInfo))
        {
            // Failing to remove the quest from the progress set only logs an error and keeps its
            // start time; a successful removal clears the start time to MinValue.
            Debug.LogError(String.Format("[QuestManager] Remove ProgressList is failed  quest : {0} ", questInfo.Index));
        }
        else
        {
            questInfo.StartTime = DateTime.MinValue; 
        }
        
        // 계정 레벨 달성 체크
        int[] arg = new int[2];
        // One two-element array is reused for the checks below. Only arg[0] is set, while arg[1]
        // stays zero, and each check waits for the previous one to finish.
        arg[0] = (int)Player_Info.instance.Lv;
        yield return RootScript.StartRootCoroutine(Coroutine_UpdateQuestProgress(Quest_Task.eType.account_lv_achieve, arg));

        // 스테이지 클리어 체크
        StageManager.Stage lastStage = WorldMapManager.instance.FindLastStageInfo();
        // The last stage from the world map feeds the stage-clear check, which completes tasks for
        // that stage and for every cleared stage below it.
        if (null != lastStage)
        {
            arg[0] = (int)lastStage.stageInfo.Index;
            yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.level_clear, arg));
        }

        // 데일리 퀘스트 모두 클리어 체크
        if (0!= m_CompleteDailyQuestList.Count && 1 == m_DailyQuestList.Count) 
        {
            // The all-dailies check fires only when at least one daily has been completed and
            // exactly one daily is still active; it adds 1 to dailyQuestComplete tasks.
            arg[0] = 1;
            yield return RootScript.StartRootCoroutine(Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.dailyQuestComplete, arg));
        }
        // 퀘스트 갱신
        yield return RootScript.StartRootCoroutine(Coroutine_FlushQuestCreateAndUpdate());
        
        // 퀘스트 보는 도중이라면 갱신해 줍니다.
        if (PanelRoot.Contains<UIPanel_Quest>() == true)
        {
            // If the quest panel is open, it is refreshed only after the flush, so it shows the
            // state the server has accepted.
            yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Quest>().Coroutine_Refresh());
        }
    }
    
    // Quest progress 캐시 만료가 아니라면 하지마라.
    public IEnumerator Coroutine_RequestQuestProgressCompleteRead()
    {
        // Reads the user's completed quests from the server and moves each one into the right
        // complete dictionary; Coroutine_InitQuest runs this before the progress read.
        WebServiceFacade<Quest> webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_quest_complete_r> arEncrypt =
            CryptoFacade.EncryptCallServiceEx<o_quest_complete_r, i_quest_complete_r, Quest>(
                webFacade,
                webFacade.Service.P_QUEST_COMPLETE_R,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_quest_complete_r()
                {
                    i_user_no = Player_Info.instance.User_no
                }
            );
        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }
        
        // For each completed index, normal non-loop quests move to m_CompleteQuestList, while loop
        // quests stay active. If the index is not active at all, the normal move finds nothing and
        // has no effect.
        foreach (quest_complete_info questCompleteInfo in output.o_quest_cp_info)
        {
            QuestInfo questInfo = FindQuestInfo((int)questCompleteInfo.quest_index);
            if (null != questInfo) 
            { 
                if(false == questInfo.Loop)
                {
                    QuestCompleteMoveRemove((int)questCompleteInfo.quest_index);
                }
            }
            else
            {
                 QuestCompleteMoveRemove((int)questCompleteInfo.quest_index);
            }

            // The illust move runs for every row and affects only indexes that are present in the
            // illust dictionary.
            IllustQuestCompleteMoveRemove((int)questCompleteInfo.quest_index);
    
            // 데일리 퀘스트는 다음날 00시 이 후부터 이동하지 않습니다.
            DateTime longTime = questCompleteInfo.end_time;
            // daily 다음 갱신 날짜를 넘지 않았다면 복구시키지 않습니다.
            longTime = longTime.AddDays(1);
            // A daily quest moves only if the midnight after its end_time has not yet passed.
            // Example: finished on day D at 09:00 with the current time D 20:00, it moves. At D+1
            // 01:00 it stays active for the new day.
            DateTime shortTime = new DateTime(longTime.Year, longTime.Month, longTime.Day, 0, 0, 0);
            if (shortTime > DateTime.Now)
            {
                DailyQuestCompleteMoveRemove((int)questCompleteInfo.quest_index);
            }
        }

        // The stamp becomes the starting point for RefreshDaliyQuestView's next-midnight test.
        LastDateReadQuestProgress = DateTime.Now;
    }

    // 도감 완료 보상 요청
    public IEnumerator Coroutine_RequestIllustComplete(int i_questIndex)
    {
        // The quest must still be active; the request sends the player's illust string together
        // with the quest index.
        QuestInfo questInfo = FindQuestInfo(i_questIndex);
        
        if (null == questInfo)
            yield break;
        
        WebServiceFacade<Quest> webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_quest_char_illust_progress_d> arEncrypt =
            CryptoFacade.EncryptCallServiceEx<o_quest_char_illust_progress_d, i_quest_char_illust_progress_d, Quest>(
                webFacade,
                webFacade.Service.P_QUEST_CHAR_ILLUST_PROGRESS_D,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_quest_char_illust_progress_d()
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_char_illust = Player_Info.instance.IllustString,
                    i_quest_index = i_questIndex
                }
            );
        yield return arEncrypt.coroutine;
        var output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        Player_Info.instance.Gold = (uint)output.o_cur_money;
        Player_Info.instance.Gem = (uint)output.o_cur_gem;
        
        // The quest moves to the complete illust dictionary only after the server accepts the
        // claim and the currency totals have been replaced.
        IllustQuestCompleteMoveRemove(i_questIndex);
        // The confirmation panel is shown with the locale key for a received reward.
        PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Reward.GetReward");
    }
}
