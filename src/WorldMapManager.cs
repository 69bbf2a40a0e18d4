/*
 * Works out which campaign chapter page the world map shows and answers stage lookups for the
 * player's current difficulty. Chapter counts and stage ranges come from the "Table_WorldMap"
 * records filtered by difficulty, while clear state comes from the StageManager stage group whose
 * id is the difficulty cast to int. The first read of CurWorldMapPage moves the page to the
 * chapter holding the current saved stage through SetStartStagePage and SetCurrentPageMove; later
 * reads return the stored page. One shared object is reached through instance.
 */
using UnityEngine;
using GameKernel;

public class WorldMapManager
{
    /// <summary>
    /// Every constructor call overwrites this, so the most recently created object becomes the
    /// shared one.
    /// </summary>
    static WorldMapManager _instance = null;
    public WorldMapManager()
    {
        _instance = this;
    }
    public static WorldMapManager instance
    {
        get
        {
            // The constructor stores itself into _instance, so the result of new can be discarded
            // here.
            if (_instance == null)
                new WorldMapManager();

            return _instance;
        }
    }

    /// <summary>
    /// Gate for SetStartStagePage: while false, the next read of CurWorldMapPage recomputes the
    /// page from the current stage; setting it back to false forces that again.
    /// </summary>
    public bool isFirstOpen = false;

    //战役关卡页面角标，默认为1（0为隐藏，记录日志为上次战役关卡，1为第一章页面）
    private int m_CurWorldMapPage = 1;
    public int CurWorldMapPage
    {
        get
        {
            // Reading the page has a side effect on first access, so even the setter's callers see
            // a repositioned page on their next read.
            SetStartStagePage();
            return m_CurWorldMapPage;
        }
        set
        {
            // Clamps into 1..WorldMapMaxCount(); with 5 chapters, 0 becomes 1, 7 becomes 5 and 3
            // stays 3. If the count is 0, any value of 1 or more is stored as 0.
            if (value < 1)
                m_CurWorldMapPage = 1;
            else if (instance.WorldMapMaxCount() < value)
                m_CurWorldMapPage = instance.WorldMapMaxCount();
            else
                m_CurWorldMapPage = value;
        }
    }
    
    public bool Initialize()
    {
        return true;
    }

    public void Release()
    {
    }

    public void SetCurrentPageMove()
    {
        StageManager.Stage lastStage = FindCurrentStageInfo();
        // With no current stage for this difficulty the page jumps to the last chapter.
        if (lastStage == null)
        {
            m_CurWorldMapPage = instance.WorldMapMaxCount();
            return;
        }
        // FindWroldPartSeq returns 0 when no range matches, which the lower clamp lifts to 1; the
        // upper clamp runs second, so a chapter count of 0 still ends at 0.
        int mPartSeq = FindWroldPartSeq(lastStage.Index);
        m_CurWorldMapPage = mPartSeq;

        if (m_CurWorldMapPage < 1)
            m_CurWorldMapPage = 1;
        if (instance.WorldMapMaxCount() < m_CurWorldMapPage)
            m_CurWorldMapPage = instance.WorldMapMaxCount();
    }
    void SetStartStagePage()
    {
        if (!isFirstOpen)
        {
            isFirstOpen = true;
            SetCurrentPageMove();
        }
    }
    /// <summary>
    /// 通过关卡ID得到世界地图的PartSeq
    /// </summary>
    /// <param name="i_iStageIndex"></param>
    /// <returns></returns>
    public int FindWroldPartSeq(int i_iStageIndex)
    {
        Record_WorldPart temPart = null;
        TableBase tableRecord_WorldMap = GameDatabase.FindTable("Table_WorldMap");
        if (tableRecord_WorldMap == null)
            return 0;
        // Returns the PartSeq of the first record, in table order, whose inclusive
        // StartMapIndex..EndMapIndex range holds the stage; e.g. range 101..110 matches stage 105.
        // Difficulty is not checked here.
        foreach (IRecord record in tableRecord_WorldMap.Values)
        {
            temPart = record as Record_WorldPart;
            if (temPart.StartMapIndex <= i_iStageIndex && temPart.EndMapIndex >= i_iStageIndex)
                return temPart.PartSeq;
        }
        return 0;
    }
    /// <summary>
    /// 通过世界地图的PartSeq得到世界地图的index
    /// </summary>
    /// <returns></returns>
    public int FindWorldIndex()
    {
        Record_WorldPart temPart = null;
        TableBase tableRecord_WorldMap = GameDatabase.FindTable("Table_WorldMap");
        if (tableRecord_WorldMap == null)
            return 0;
        foreach (IRecord record in tableRecord_WorldMap.Values)
        {
            temPart = record as Record_WorldPart;
            // Reading CurWorldMapPage here can trigger the first-open repositioning before the
            // match is made.
            if (temPart.Difficulty == Player_Info.instance.difficulty && temPart.PartSeq == instance.CurWorldMapPage)
                return temPart.Index;
        }
        return 0;
    }
    /// <summary>
    /// 战役最大章数
    /// </summary>
    /// <returns></returns>
    public int WorldMapMaxCount()
    {
        Record_WorldPart temPart = null;
        TableBase tableRecord_WorldMap = GameDatabase.FindTable("Table_WorldMap");
        if (tableRecord_WorldMap == null)
            return 0;
        int count = 0;
        // The chapter count is the number of world map records for the current difficulty, so it
        // is counted again on every call.
        foreach (IRecord record in tableRecord_WorldMap.Values)
        {
            temPart = record as Record_WorldPart;
            if (temPart.Difficulty == Player_Info.instance.difficulty)
                count++;
        }
        return count;
    }

    public void RefreshLevelClearInfo()
    { 

    }



    /// <summary>
    /// 根据章节ID查找level
    /// </summary>
    /// <param name="i_ilevelID"></param>
    /// <returns></returns>
    public StageManager.StageGroup FindLevelClearInfo(int i_ilevelID)
    {
        StageManager.StageGroup pStageGourp = StageManager.instance.FindStageGroup(i_ilevelID);
        return pStageGourp;
    }
    /// <summary>
    /// 在指定章节下找指定ID的关卡
    /// </summary>
    /// <param name="i_iStageID"></param>
    /// <returns></returns>
    public StageManager.Stage FindStageInfoClearInfo(int i_iStageID)
    {
        // The group id is the difficulty value; FindStage may return null for an unknown id.
        StageManager.StageGroup pStageGourp = StageManager.instance.FindStageGroup((int)Player_Info.instance.difficulty);
        StageManager.Stage stage = pStageGourp.FindStage(i_iStageID);
        return stage;
    }

    public bool IsStageClear(int i_iStageID)
    {
        StageManager.StageGroup pStageGourp = StageManager.instance.FindStageGroup((int)Player_Info.instance.difficulty);
        StageManager.Stage stage = pStageGourp.FindStage(i_iStageID);
        // A stage missing from the group counts as not cleared.
        if (stage == null)
            return false;
        return stage.isClear;
    }
       

    public StageManager.Stage FindStageInfoClearInfo(int i_iGroupID,int i_iStageID)
    {
        StageManager.StageGroup pStageGourp = StageManager.instance.FindStageGroup(i_iGroupID);
        StageManager.Stage stage = pStageGourp.FindStage(i_iStageID);
        return stage;
    }
    /// <summary>
    /// 查找存档对应的关卡
    /// </summary>
    /// <returns></returns>
    public StageManager.Stage FindCurrentStageInfo()
    {
        StageManager.StageGroup pStageGourp = StageManager.instance.FindStageGroup((int)Player_Info.instance.difficulty);
        //相对应日志
        StageManager.Stage stageInfo = pStageGourp.FindCurrentStage();
        return stageInfo;
    }
    /// <summary>
    /// 最后一个通关的关卡
    /// </summary>
    /// <returns></returns>
    public StageManager.Stage FindLastStageInfo()
    {
        StageManager.StageGroup pStageGourp = StageManager.instance.FindStageGroup((int)Player_Info.instance.difficulty);
        StageManager.Stage stageInfo = null;
        // Keeps the last cleared stage in list order, not the highest Index; null if none is
        // cleared.
        foreach (StageManager.Stage stage in pStageGourp.stageList)
        {
            if (stage.isClear)
            {
                stageInfo = stage;
            }
        }
        return stageInfo;
    }
    /// <summary>
    /// 查找存档之后最近的未通关的关卡
    /// </summary>
    /// <returns></returns>
    public StageManager.Stage FindCurrentStageInfo_New()
    {
        StageManager.StageGroup pStageGourp = StageManager.instance.FindStageGroup((int)Player_Info.instance.difficulty);
        // The first uncleared stage in list order wins.
        foreach (StageManager.Stage stageInfo in pStageGourp.stageList)
        {
            if (!stageInfo.isClear)
                //找到返回未通关的关卡
                return stageInfo;
        }
        //没找到返回列表里已通关的最后一个关卡
        StageManager.Stage lastStageInfo = null;
        int mindex = 0;
        // mindex holds the previous element's Index, not the largest seen: indexes 1,2,3 give 3,
        // 3,1 give 3, 3,1,2 give 2, and an empty list gives null.
        foreach (StageManager.Stage stageInfo in pStageGourp.stageList)
        { 
            if(stageInfo.Index > mindex)
                lastStageInfo = stageInfo;
            mindex = stageInfo.Index;
        }
        return lastStageInfo;
    }
	/// <summary>
    /// 根据传进来关卡ID返Level rescource中的 Stage_Info
    /// </summary>
    /// <param name="i_iStageID"></param>
    /// <returns></returns>
    public Stage_Info FindRecordStageInfo(int i_iStageID)
    {
        //从表中Table_Level_Info 读出对应的关卡
        TableBase tableRecord_Level_Info = GameDatabase.FindTable("Table_Level_Info");
        Record_Level_Info temLevel_Info = null;
        // Scans every level record's StageList and returns the first stage with a matching Index,
        // or null.
        foreach (IRecord record in tableRecord_Level_Info.Values)
        {
            temLevel_Info = record as Record_Level_Info;
            foreach(Stage_Info temStage_Info  in temLevel_Info.StageList)
            {
                if(temStage_Info.Index == i_iStageID)
                    return temStage_Info;
            }

        }
        return null; 
        
    }

    public int FindRecordNextStageInfoIndex(int i_iStageID)
    {
        //没有了LevelID知道了难度就可以直接查找出关卡是否存在，不存在返0
        StageManager.StageGroup pStageGourp = StageManager.instance.FindStageGroup((int)Player_Info.instance.difficulty);
        // The next stage is taken to be the id plus one; 0 means no such stage in this difficulty.
        StageManager.Stage stage = pStageGourp.FindStage(i_iStageID + 1);
        if (stage == null)
            return 0;
        return stage.Index;
    }

    /// <summary>
    /// Only stored here for callers; nothing in this class reads it.
    /// </summary>
    bool isTutorialStage = false;
    public bool IsTutorialStage
    {
        get { return isTutorialStage; }
        set { isTutorialStage = value; }
    }
}
