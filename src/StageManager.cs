using System.Collections;
using System.Collections.Generic;
using GameKernel;

/// <summary>
/// The stages of every level, grouped by level Index, with the player's clear state.
/// </summary>
public class StageManager
{
    public class Stage
    {
        public Stage_Info stageInfo;
        private bool m_isClear;

        public Stage(Stage_Info i_stageInfo)
        {
            stageInfo = i_stageInfo;
        }

        public int Index { get { return stageInfo.Index; } }

        /// <summary>
        /// Setting a stage clear for the first time remembers it for IsFirstClear.
        /// </summary>
        public bool isClear
        {
            get { return m_isClear; }
            set
            {
                if (value && !m_isClear)
                    instance.m_firstClearStage = this;
                m_isClear = value;
            }
        }
    }

    public class StageGroup
    {
        public Record_Level_Info levelInfo;
        public List<Stage> stageList = new List<Stage>();

        public Stage FindStage(int i_stageIndex)
        {
            foreach (Stage stage in stageList)
                if (stage.Index == i_stageIndex)
                    return stage;
            return null;
        }

        /// <summary>
        /// The first stage not cleared yet, or the last one when all are.
        /// </summary>
        public Stage FindCurrentStage()
        {
            foreach (Stage stage in stageList)
                if (!stage.isClear)
                    return stage;
            return stageList.Count > 0 ? stageList[stageList.Count - 1] : null;
        }
    }

    private static StageManager s_instance;
    public static StageManager instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new StageManager();
            return s_instance;
        }
    }

    private readonly Dictionary<int, StageGroup> m_groups = new Dictionary<int, StageGroup>();
    private Stage m_firstClearStage;

    public void CreateStageGroup(Record_Level_Info i_levelInfo)
    {
        StageGroup group = new StageGroup();
        group.levelInfo = i_levelInfo;
        if (i_levelInfo.StageList != null)
            foreach (Stage_Info stageInfo in i_levelInfo.StageList)
                group.stageList.Add(new Stage(stageInfo));
        m_groups[i_levelInfo.Index] = group;
    }

    public StageGroup FindStageGroup(int i_levelIndex)
    {
        StageGroup group;
        return m_groups.TryGetValue(i_levelIndex, out group) ? group : null;
    }

    /// <summary>
    /// The stage with the given Index in any group, or null.
    /// </summary>
    public Stage FindStage(int i_stageIndex)
    {
        foreach (StageGroup group in m_groups.Values)
        {
            Stage stage = group.FindStage(i_stageIndex);
            if (stage != null)
                return stage;
        }
        return null;
    }

    public Stage FinedStageAllGroup(int i_stageIndex)
    {
        return FindStage(i_stageIndex);
    }

    /// <summary>
    /// True when the stage just played was cleared for the first time.
    /// </summary>
    public bool IsFirstClear()
    {
        return m_firstClearStage != null && StartLevel_Info.recordStageInfo != null
            && m_firstClearStage.Index == StartLevel_Info.recordStageInfo.Index;
    }

    /// <summary>
    /// True when that first clear was the last stage of its group, which opens the next difficulty.
    /// </summary>
    public bool FristClearDifficulty()
    {
        if (!IsFirstClear())
            return false;
        foreach (StageGroup group in m_groups.Values)
            if (group.stageList.Count > 0 && group.stageList[group.stageList.Count - 1] == m_firstClearStage)
                return true;
        return false;
    }

    /// <summary>
    /// After login: the clear state comes from the stages the server reports; the first-clear mark
    /// is reset.
    /// </summary>
    public IEnumerator Coroutine_SetStageClear()
    {
        WebServiceFacade<Game> service = new WebServiceFacade<Game>();
        service.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_game_mission_clear_info_read_v18> read = CryptoFacade.EncryptCallServiceEx<o_game_mission_clear_info_read_v18, i_game_mission_clear_info_read, Game>(
            service, service.Service.P_GAME_MISSION_CLEAR_INFO_READ, service.Service.BeginSP_CALL_RAW_GAME, service.Service.EndSP_CALL_RAW_GAME, new i_game_mission_clear_info_read());
        yield return read.coroutine;
        if (read.Value != null && read.Value.o_result == 0 && read.Value.o_clear_mission_list != null)
            foreach (int index in read.Value.o_clear_mission_list)
            {
                Stage stage = FindStage(index);
                if (stage != null)
                    stage.isClear = true;
            }
        m_firstClearStage = null;
    }
}
