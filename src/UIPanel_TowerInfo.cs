/*
 * Shows the details of one tower floor: its name, whether it is cleared, its reward text and icon,
 * and a second reward taken from the record's reward groups. SetFloorInfo loads the floor's reward
 * record and keeps it in Record, which the tower menu reads when a run is started.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Tower/Panel_TowerInfo", "Anchor_Center")]
class UIPanel_TowerInfo : MonoBehaviour {

    [SerializeField]
    UILabel labelFloorName;

    [SerializeField]
    UISprite spriteRewardIcon;
    [SerializeField]
    UISprite spriteRepeatRewardIcon;

    [SerializeField]
    UILabel labelRewardText;
    [SerializeField]
    UILabel labelRepeatRewardText;

    [SerializeField]
    GameObject nodeFloorDetail;
    [SerializeField]
    GameObject nodeCompleted;

    public bool isCleared { get; private set; }
    Record_TowerReward_Info recordReward;

    /// <summary>
    /// Holds the last record loaded by SetFloorInfo; it is null until a floor with a record has
    /// been set.
    /// </summary>
    public Record_TowerReward_Info Record { get { return recordReward; } }

    void Awake()
    {
        PanelRoot.Register<UIPanel_TowerInfo>(this);
        // The detail node stays hidden until SetFloorInfo is first called.
        nodeFloorDetail.SetActive(false);
    }

    public void SetFloorInfo(int floorNumber)
    {
        nodeFloorDetail.SetActive(true);

        int missionIndex = Record_TowerReward_Info.MissionIndex(floorNumber);
        // The field is overwritten before the null check, so a failed lookup also clears Record.
        recordReward = GameKernel.GameDatabase.FindRecord("Table_TowerReward", missionIndex) as Record_TowerReward_Info;
        if ( recordReward == null )
        {
            Debug.LogError("null record floor " + floorNumber);
            // A missing record hides the whole panel and skips the rest of the update.
            NGUITools.SetActive(gameObject, false);
            return;
        }

        StageManager.Stage stage = StageManager.instance.FindStage(missionIndex);
        // A floor with no stage entry counts as not cleared.
        this.isCleared = stage != null ? stage.isClear : false;

        NGUITools.SetActive(nodeCompleted, isCleared);
        labelRewardText.text = LocaleString.Find(recordReward.RewardTextKey);
        labelFloorName.text = string.Format(LocaleString.Find("Tower.Floor.Format"), floorNumber);

        // The first entry of the record's second reward group fills the repeat-reward icon and
        // text. Types other than the four handled below leave them unchanged.
        TowerReward_Group reward = recordReward.TowerRewardGroup[1];
        if (reward != null)
        {
            Tower_Reward repeatReward = reward.TowerReward[0];
            if (repeatReward != null)
            {
                if (repeatReward.type == Reward_Info.eType.honor_point)
                {
                    string spriteName = "coin_Effect1";
                    spriteRepeatRewardIcon.spriteName = spriteName;
                    // The #,0 format adds thousands separators; for example, 12345 shows as
                    // 12,345.
                    string message = string.Format("{0} {1:#,0}", LocaleString.Find("Tower.Reward.Honor"),
                        repeatReward.value.Value);
                    labelRepeatRewardText.text = message;
                }
                else if (repeatReward.type == Reward_Info.eType.gold)
                {
                    string spriteName = "gold_box";
                    spriteRepeatRewardIcon.spriteName = spriteName;
                    string message = string.Format("{0} {1:#,0}", LocaleString.Find("Tower.Reward.Gold"),
                        repeatReward.value.Value);
                    labelRepeatRewardText.text = message;
                }
                else if (repeatReward.type == Reward_Info.eType.hero)
                {
                    string spriteName = "lottery_hero_Icon";
                    spriteRepeatRewardIcon.spriteName = spriteName;

                    string message = string.Empty;
                    // Looks for a text key built from the reward value, and falls back to the .0
                    // key when that key does not exist.
                    if (LocaleString.Has("Mail.Package.Hero." + repeatReward.value))
                        message = LocaleString.Find("Mail.Package.Hero." + repeatReward.value);
                    else
                        message = LocaleString.Find("Mail.Package.Hero.0");
                    labelRepeatRewardText.text = message;
                }
                else if (repeatReward.type == Reward_Info.eType.rune)
                {
                    string spriteName = "lottery_rune_Icon";
                    spriteRepeatRewardIcon.spriteName = spriteName;

                    string message = string.Empty;
                    if (LocaleString.Has("Mail.Package.Rune." + repeatReward.value))
                        message = LocaleString.Find("Mail.Package.Rune." + repeatReward.value);
                    else
                        message = LocaleString.Find("Mail.Package.Rune.0");
                    labelRepeatRewardText.text = message;
                }
            }
        }

        spriteRewardIcon.spriteName = recordReward.RewardIcon;

        // Sets the y scale to the x scale times the sprite's outer height over width, keeping the
        // aspect ratio. For example, an outer rect 40 wide and 20 high with x scale 80 gives y
        // scale 40.
        Rect uvRect = spriteRewardIcon.atlas.GetSprite(recordReward.RewardIcon).outer;
        Vector3 scale = spriteRewardIcon.transform.localScale;
        scale.y = scale.x / uvRect.width * uvRect.height;
        spriteRewardIcon.transform.localScale = scale;
    }
}
