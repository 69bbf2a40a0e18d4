/*
 * Shows the details of one guild dungeon floor: the reward amounts for three reward groups and,
 * when the floor is cleared, the conqueror's hero icon, name, level and clear time.
 * UIPanel_GuildDungeonFloors calls SetFloorInfo with a floor number, and RefreshFloorInfo rereads
 * the clear record for the floor already loaded. UIPanel_GuildDungeonMenu reads Record to start a
 * run. Start enables the weekly reward button only when the last reward date is in a different
 * week from now. Refreshing clear info through GuildManager rebuilds the floor list on success.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/GuildDungeon/Panel_GuildDungeonInfo", "Anchor_Center")]
internal class UIPanel_GuildDungeonInfo : MonoBehaviour
{

    [SerializeField]
    UILabel labelFloorName;
    [SerializeField]
    UILabel labelGuildRewardText;
    [SerializeField]
    UILabel labelConquerorRewardText;
    [SerializeField]
    UILabel labelWeeklyRewardText;

    private Record_GuildDungeonReward_Info recordReward;


    private GuildDunseon_Clearinfo clearInfo;


    [SerializeField]
    UIButton Button_Reward;

    [SerializeField]
    GameObject ConquerorInfo;

    [SerializeField]
    UILabel Label_UserName;
    [SerializeField]
    UILabel Label_UserLv;
    [SerializeField]
    UILabel Label_ClearTime;
    [SerializeField]
    UIHeroIcon_Small heroIcon;


    private void Awake()
    {
        PanelRoot.Register<UIPanel_GuildDungeonInfo>(this);
    }

    private void Start()
    {
        System.Globalization.DateTimeFormatInfo fmt = System.Globalization.DateTimeFormatInfo.CurrentInfo;
        System.Globalization.Calendar cal = fmt.Calendar;

        // Week numbers use the current culture's week rule with Monday as the first day. For
        // example, a reward taken on a Tuesday and "now" on the following Monday give different
        // weeks, which enables the button.
        int nBefore = cal.GetWeekOfYear(GuildManager.instance.guildBaseInfo.reward_date, fmt.CalendarWeekRule, System.DayOfWeek.Monday);
        int nNow = cal.GetWeekOfYear(System.DateTime.Now, fmt.CalendarWeekRule, System.DayOfWeek.Monday);

        
        if (nBefore == nNow)
            Button_Reward.isEnabled = false;
        else
            Button_Reward.isEnabled = true;
    }

    public bool isCleared { get; private set; }

    public Record_GuildDungeonReward_Info Record { get { return recordReward; } }

    public void SetFloorInfo(int floorNumber)
    {
        int nMissionIndex = Record_GuildDungeonReward_Info.MissionIndex(floorNumber);

        // If no reward row exists for this floor, the whole panel is hidden and nothing else is
        // updated.
        recordReward = GameKernel.GameDatabase.FindRecord("Table_GuildDungeonReward", nMissionIndex) as Record_GuildDungeonReward_Info;
        if (recordReward == null)
        {
            Debug.Log("null record floor !! " + floorNumber);
            NGUITools.SetActive(gameObject, false);
            return;
        }
        labelFloorName.text = string.Format(LocaleString.Find("Tower.Floor.Format"), floorNumber);

        Tower_Reward reward = null;
        int nRewardValue = 0;

        // Only the first reward of each group is inspected. The pairs group 1 with type 10, group
        // 2 with type 7 and group 3 with type 6 fill the guild, conqueror and weekly labels
        // respectively. Any other pair leaves its label unchanged. "#,0" adds group separators,
        // for example 12345 becomes "12,345".
        for (int i = 0; i < recordReward.TowerRewardGroup.Length; i++)
        {
            if (recordReward.TowerRewardGroup[i] == null)
                continue;

            reward = recordReward.TowerRewardGroup[i].TowerReward[0];
            if (reward == null)
                continue;

            int nGroupIndex = (int)recordReward.TowerRewardGroup[i].index;
            int nRewardType = (int)reward.type;

            if (nGroupIndex == 1 && nRewardType == 10)
            {
                nRewardValue = reward.value.Value;
                labelGuildRewardText.text = nRewardValue.ToString("#,0");
            }
            else if (nGroupIndex == 2 && nRewardType == 7)
            {
                nRewardValue = reward.value.Value;
                labelConquerorRewardText.text = nRewardValue.ToString("#,0");
            }
            else if (nGroupIndex == 3 && nRewardType == 6)
            {
                nRewardValue = reward.value.Value;
                labelWeeklyRewardText.text = nRewardValue.ToString("#,0");
            }
        }

        // A clear record makes the conqueror block visible. The block is hidden again below if
        // public_data is empty or fails to parse.
        clearInfo = GuildManager.instance.FindGuildDunseonClearinfo(nMissionIndex);
        isCleared = (null != clearInfo);

        NGUITools.SetActive(ConquerorInfo, isCleared);

        if (clearInfo == null)
            return;

        if (isCleared)
        {
            if (string.IsNullOrEmpty(clearInfo.public_data))
            {
                NGUITools.SetActive(ConquerorInfo, false);
                return;
            }

            long nUserNo;
            string strUserName;
            int nUserLevel;
            int CharacterKind;
            int nExtraData;
            int nPlaySecond = clearInfo.play_sec;

            if (false == GuildManager.instance.ParsePublicData_Conqueror(clearInfo.public_data, out nUserNo, out strUserName, out nUserLevel, out CharacterKind, out nExtraData))
            {
                NGUITools.SetActive(ConquerorInfo, false);
                return;
            }

            // The icon comes from the current guild member list. If the conqueror isn't found
            // there, the icon keeps its previous hero.
            GuildUserinfo userinfo = GuildManager.instance.FindGuildUser(nUserNo);

            if(null != userinfo)
                heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = userinfo.Hero;

            Label_UserName.text = strUserName;
            Label_UserLv.text = "Lv." + nUserLevel;

            // Only the Minutes and Seconds parts are printed, for example play_sec 125 gives "2"
            // minutes and "5" seconds.
            System.TimeSpan tp = new System.TimeSpan(0, 0, nPlaySecond);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(tp.Minutes.ToString());
            sb.Append(LocaleString.Find("Common.Minute"));
            sb.Append(" ");
            sb.Append(tp.Seconds.ToString());
            sb.Append(LocaleString.Find("Common.Second"));


            Label_ClearTime.text = string.Format(LocaleString.Find("Lobby.Guild.ConquerorTime"), sb.ToString());

        }
    }


    public void RefreshFloorInfo()
    {
        // Uses the loaded record's Index as the mission index, so SetFloorInfo must already have
        // loaded a record before this is called.
        clearInfo = GuildManager.instance.FindGuildDunseonClearinfo((int)recordReward.Index);
        isCleared = (null != clearInfo);

        NGUITools.SetActive(ConquerorInfo, isCleared);

        if (clearInfo == null)
            return;

        if (isCleared)
        {
            if (string.IsNullOrEmpty(clearInfo.public_data))
            {
                NGUITools.SetActive(ConquerorInfo, false);
                return;
            }

            long nUserNo;
            string strUserName;
            int nUserLevel;
            int CharacterKind;
            int nExtraData;
            int nPlaySecond = clearInfo.play_sec;

            if (false == GuildManager.instance.ParsePublicData_Conqueror(clearInfo.public_data, out nUserNo, out strUserName, out nUserLevel, out CharacterKind, out nExtraData))
            {
                NGUITools.SetActive(ConquerorInfo, false);
                return;
            }

            // Builds a level 1 hero from CharacterKind only for the icon, instead of looking up
            // the guild member as SetFloorInfo does.
            HeroInfo tempHero = Player_Info.instance.CreateHero_ByIndex(CharacterKind, 1, 0, 0, 0, 0, 0);

            if (tempHero != null)
                heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = tempHero;

            Label_UserName.text = strUserName;
            Label_UserLv.text = "Lv." + nUserLevel;

            System.TimeSpan tp = new System.TimeSpan(0, 0, nPlaySecond);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(tp.Minutes.ToString());
            sb.Append(LocaleString.Find("Common.Minute"));
            sb.Append(" ");
            sb.Append(tp.Seconds.ToString());
            sb.Append(LocaleString.Find("Common.Second"));


            Label_ClearTime.text = string.Format(LocaleString.Find("Lobby.Guild.ConquerorTime"), sb.ToString());

        }

    }

    private void OnClick_Button_Reward()
    {
        if (!UITouchBlocker.TryLock())
            return;


        // The button is disabled only after GuildManager's reward coroutine has finished.
        StartCoroutine(Coroutine_CLANNER_TOWER_REWARD());

    }

    IEnumerator Coroutine_CLANNER_TOWER_REWARD()
    {
        yield return StartCoroutine(GuildManager.instance.Coroutine_CLANNER_TOWER_REWARD_INFO_U());

        Button_Reward.isEnabled = false;
    }

    void OnClick_Button_Refresh()
    {
        if (!UITouchBlocker.TryLock())
            return;

        // If GuildManager reports it is too early to refresh, a message is shown and no request is
        // sent.
        if (!GuildManager.instance.CheckClearInfoRefresh())
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Community.NotYetRefreshTime"), null);
            return;
        }

        StartCoroutine(Coroutine_Clear_Info_Refresh());
    }

    IEnumerator Coroutine_Clear_Info_Refresh()
    {
        yield return StartCoroutine(GuildManager.instance.Coroutine_CLAN_MISSION_CLEAR_INFO_R());

        // The floor list is rebuilt only when the server read succeeded.
        if (GuildManager.instance.ServerReadOK)
        {
            PanelRoot.Get<UIPanel_GuildDungeonFloors>().RefreshInfo();
        }
    }

}
