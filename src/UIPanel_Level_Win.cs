/*
 * Plays the victory result screen and turns the player's button choice into StartLevel_Info flags.
 * Start hides Visit and Restart for friend matches, then runs a coroutine. It fades in the
 * background, shrinks the clear sprite from triple size with an effect, and tweens the title. Next
 * it fades in one result panel picked by Level.instance.type, the revenge flag or the ArenaNet
 * mode, then the button row. Setters refresh their labels as they are assigned, and the damage
 * setters also re-lay out the arena panels. Callers poll isDone; a restart may first route through
 * gem dialogs.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelWinPanel", "Anchor_Center")]
public class UIPanel_Level_Win : MonoBehaviour
{

    public UISprite graySprite;
    public UISprite backgroundSprite;
    public UISprite backgroundSprite_L;
    public UISprite backgroundSprite_R;
    public UISprite levelClearSprite;

    // 버튼
    public UIPanel Panel_Buttons;
    /// <summary>
    /// Shown instead of Panel_Buttons when the level type is ArenaNet; every other type gets
    /// Panel_Buttons.
    /// </summary>
    public UIPanel Panel_2Buttons;

    // 결과
    public UIPanel Panel_result;
    public UIPanel Panel_FriendMatchresult;
    public UIPanel Panel_RevengeResult;
    public UIPanel Panel_ArenaNetResult;
    public UIPanel Panel_ArenaNetLeagueResult;
    public UIPanel Panel_GuildBattleResult;

    public UIPanel Panel_MonsterResult;
    public UILabel label_MonsterhonorPt_Value;
    public UILabel label_MonsterRankPt_Value;

    public GameObject Button_Exit;
    public GameObject Button_Restart;
    public GameObject Button_Visit;

    public UILabel label_honorPt_Value;
    public UILabel label_winCount_Value;
    public UILabel label_RankPt_Value;
    public UILabel label_successiveBonus_Value;

    public UILabel label_FriendMatch_gold_Value;
    public UILabel label_Revenge_honorPt_Value;

    public UISprite sprite_ArenaNet_Back;
    public UISprite sprite_ArenaNet_LineGold1;
    public UISprite sprite_ArenaNet_LineGold2;
    public UILabel label_ArenaNet_honorPt_Value;
    public UILabel label_ArenaNet_guildPt_Value;
    public UILabel label_ArenaNet_loyalty_Value;

    public UILabel label_ArenaNet_MyTotalDamage;
    public UILabel label_ArenaNet_MyTotalDamage_Value;
    public UILabel label_ArenaNet_EnemyTotalDamage;
    public UILabel label_ArenaNet_EnemyTotalDamage_Value;

    public UISprite sprite_ArenaNetLeague_Back;
    public UISprite sprite_ArenaNetLeague_LineGold1;
    public UISprite sprite_ArenaNetLeague_LineGold2;
    public UILabel label_ArenaNetLeague_rankPt_Value;
    public UILabel label_ArenaNetLeague_honorPt_Value;
    public UILabel label_ArenaNetLeague_guildPt_Value;
    public UILabel label_ArenaNetLeague_loyalty_Value;

    public UILabel label_ArenaNetLeague_MyTotalDamage;
    public UILabel label_ArenaNetLeague_MyTotalDamage_Value;
    public UILabel label_ArenaNetLeague_EnemyTotalDamage;
    public UILabel label_ArenaNetLeague_EnemyTotalDamage_Value;


    // 길드 결과
    public UILabel label_guildBattle_guildPt;
    public UILabel label_guildBattle_loyaltyPt;
    public UILabel label_guildBattle_honorPt;
    public UILabel label_guildBattle_medalPt;


    public GameObject Title;

    public GameObject FxPrefab;

    //----------------------------------------------------------------------
    public PlaySoundOneShot spriteMoveSound;
    public PlaySoundOneShot scaleSound;

    //----------------------------------------------------------------------
    private int takeRankPt;
    /// <summary>
    /// This setter and the RankPt setter only store values. Their label is built later by
    /// UpdateRankPoint, so assign both first and then call it.
    /// </summary>
    public int TakeRankPt {
        get { return takeRankPt; }
        set {
            takeRankPt = value;
        }
    }

    private int rankPt;
    public int RankPt {
        get { return rankPt; }
        set {
            rankPt = value;
        }
    }

    private int successiveBonus;
    public int SuccessiveBonus {
        get { return successiveBonus; }
        set {
            successiveBonus = value;
            // The setters from here down store the value and write it straight into their label,
            // so each label must be wired before its setter is used.
            label_successiveBonus_Value.text = successiveBonus.ToString();
        }
    }

    private int honorPt;
    public int HonorPt {
        get { return honorPt; }
        set {
            honorPt = value;
            label_honorPt_Value.text = honorPt.ToString();
        }
    }

    private int winCount;
    public int WinCount {
        get { return winCount; }
        set {
            winCount = value;
            label_winCount_Value.text = winCount.ToString();
        }
    }

    private int friendMatchfriendship_point;
    public int FriendMatchFriendshipPoint {
        get { return friendMatchfriendship_point; }
        set {
            friendMatchfriendship_point = value;
            label_FriendMatch_gold_Value.text = friendMatchfriendship_point.ToString();
        }
    }

    private int revengeHonor_point;
    public int RevengeHonor_point {
        get { return revengeHonor_point; }
        set {
            revengeHonor_point = value;
            label_Revenge_honorPt_Value.text = revengeHonor_point.ToString();
        }
    }

    private int monsterHonor_point;
    public int MonsterHonor_point {
        get { return monsterHonor_point; }
        set {
            monsterHonor_point = value;
            label_MonsterhonorPt_Value.text = monsterHonor_point.ToString();
        }
    }

    private int monsterRank_point;
    public int MonsterRank_point {
        get { return monsterRank_point; }
        set {
            monsterRank_point = value;
            label_MonsterRankPt_Value.text = monsterRank_point.ToString();
        }
    }

    // 서버 네트워크 결과 표시
    private int arenaNet_honorPt_Value;
    public int ArenaNet_honorPt_Value {
        get { return arenaNet_honorPt_Value; }
        set {
            arenaNet_honorPt_Value = value;
            label_ArenaNet_honorPt_Value.text = arenaNet_honorPt_Value.ToString();
        }
    }

    private int arenaNet_guildPt_Value;
    public int ArenaNet_guildPt_Value {
        get { return arenaNet_guildPt_Value; }
        set {
            arenaNet_guildPt_Value = value;
            label_ArenaNet_guildPt_Value.text = arenaNet_guildPt_Value.ToString();
        }
    }

    private int arenaNet_loyalty_Value;
    public int ArenaNet_loyalty_Value {
        get { return arenaNet_loyalty_Value; }
        set {
            arenaNet_loyalty_Value = value;
            label_ArenaNet_loyalty_Value.text = arenaNet_loyalty_Value.ToString();
        }
    }

    private long arenaNet_MyTotal_Damage_Value;
    public long ArenaNet_MyTotal_Damage_Value {
        get { return arenaNet_MyTotal_Damage_Value; }
        set {
            arenaNet_MyTotal_Damage_Value = value;
            // The value is shown with a leading minus; for example, 1234 becomes "-1234".
            // Assigning either damage value also moves the panel to y 95, stretches the background
            // to 289, swaps the gold lines and shows the damage labels. That layout is the same
            // whichever damage value is set first, and setting both just repeats it.
            label_ArenaNet_MyTotalDamage_Value.text = string.Format("-{0}", value);

            Panel_ArenaNetResult.cachedTransform.SetLocalY(95.0f);
            sprite_ArenaNet_Back.cachedTransform.SetScaleY(289);
            sprite_ArenaNet_LineGold1.cachedGameObject.SetActive(false);
            sprite_ArenaNet_LineGold2.cachedGameObject.SetActive(true);
            label_ArenaNet_MyTotalDamage.cachedGameObject.SetActive(true);
            label_ArenaNet_MyTotalDamage_Value.cachedGameObject.SetActive(true);
        }
    }

    private long arenaNet_EnemyTotal_Damage_Value;
    public long ArenaNet_EnemyTotal_Damage_Value {
        get { return arenaNet_EnemyTotal_Damage_Value; }
        set {
            arenaNet_EnemyTotal_Damage_Value = value;
            label_ArenaNet_EnemyTotalDamage_Value.text = string.Format("-{0}", value);

            Panel_ArenaNetResult.cachedTransform.SetLocalY(95.0f);
            sprite_ArenaNet_Back.cachedTransform.SetScaleY(289);
            sprite_ArenaNet_LineGold1.cachedGameObject.SetActive(false);
            sprite_ArenaNet_LineGold2.cachedGameObject.SetActive(true);
            label_ArenaNet_EnemyTotalDamage.cachedGameObject.SetActive(true);
            label_ArenaNet_EnemyTotalDamage_Value.cachedGameObject.SetActive(true);
        }
    }

    // 서버 네트워크 리그 결과 표시
    private int arenaNetLeague_rankPt_Value;
    public int ArenaNetLeague_rankPt_Value {
        get { return arenaNetLeague_rankPt_Value; }
        set {
            arenaNetLeague_rankPt_Value = value;
            label_ArenaNetLeague_rankPt_Value.text = arenaNetLeague_rankPt_Value.ToString();
        }
    }

    private int arenaNetLeague_honorPt_Value;
    public int ArenaNetLeague_honorPt_Value {
        get { return arenaNetLeague_honorPt_Value; }
        set {
            arenaNetLeague_honorPt_Value = value;
            label_ArenaNetLeague_honorPt_Value.text = arenaNetLeague_honorPt_Value.ToString();
        }
    }

    private int arenaNetLeague_guildPt_Value;
    public int ArenaNetLeague_guildPt_Value {
        get { return arenaNetLeague_guildPt_Value; }
        set {
            arenaNetLeague_guildPt_Value = value;
            label_ArenaNetLeague_guildPt_Value.text = arenaNetLeague_guildPt_Value.ToString();
        }
    }

    private int arenaNetLeague_loyalty_Value;
    public int ArenaNetLeague_loyalty_Value {
        get { return arenaNetLeague_loyalty_Value; }
        set {
            arenaNetLeague_loyalty_Value = value;
            label_ArenaNetLeague_loyalty_Value.text = arenaNetLeague_loyalty_Value.ToString();
        }
    }

    private long arenaNetLeague_MyTotal_Damage_Value;
    public long ArenaNetLeague_MyTotal_Damage_Value {
        get { return arenaNetLeague_MyTotal_Damage_Value; }
        set {
            arenaNetLeague_MyTotal_Damage_Value = value;
            label_ArenaNetLeague_MyTotalDamage_Value.text = string.Format("-{0}", value);

            Panel_ArenaNetLeagueResult.cachedTransform.SetLocalY(95.0f);
            // Same layout change as the ArenaNet damage setters, but the league background
            // stretches to 335.
            sprite_ArenaNetLeague_Back.cachedTransform.SetScaleY(335);
            sprite_ArenaNetLeague_LineGold1.cachedGameObject.SetActive(false);
            sprite_ArenaNetLeague_LineGold2.cachedGameObject.SetActive(true);
            label_ArenaNetLeague_MyTotalDamage.cachedGameObject.SetActive(true);
            label_ArenaNetLeague_MyTotalDamage_Value.cachedGameObject.SetActive(true);
        }
    }

    private long arenaNetLeague_EnemyTotal_Damage_Value;
    public long ArenaNetLeague_EnemyTotal_Damage_Value {
        get { return arenaNetLeague_EnemyTotal_Damage_Value; }
        set {
            arenaNetLeague_EnemyTotal_Damage_Value = value;
            label_ArenaNetLeague_EnemyTotalDamage_Value.text = string.Format("-{0}", value);

            Panel_ArenaNetLeagueResult.cachedTransform.SetLocalY(95.0f);
            sprite_ArenaNetLeague_Back.cachedTransform.SetScaleY(335);
            sprite_ArenaNetLeague_LineGold1.cachedGameObject.SetActive(false);
            sprite_ArenaNetLeague_LineGold2.cachedGameObject.SetActive(true);
            label_ArenaNetLeague_EnemyTotalDamage.cachedGameObject.SetActive(true);
            label_ArenaNetLeague_EnemyTotalDamage_Value.cachedGameObject.SetActive(true);
        }
    }

    //----------------------------------------------------------------------
    void Awake()
    {
        PanelRoot.Register<UIPanel_Level_Win>(this);
    }

    public void UpdateRankPoint() {
        // Combines the stored rank points with the gain inside NGUI color markup closed by [-].
        // For example, rankPt 1500 and takeRankPt 20 give "1500 [00ff00]( +20 )[-]".
        label_RankPt_Value.text = rankPt.ToString() + " [00ff00]( +" + takeRankPt.ToString() + " )[-]";
    }

    public void UpdateArenaNetLeagueRankPoint() {
        // Reads Player_Info and StartLevel_Info rather than the fields above, so calling it
        // replaces whatever the ArenaNetLeague_rankPt_Value setter last wrote.
        label_ArenaNetLeague_rankPt_Value.text = (Player_Info.instance.Pvp_League_Rank_Point.Value).ToString() + " [00ff00]( +" + (StartLevel_Info.getRankPoint).ToString() + " )[-]";
    }

    void Start()
    {
        // 메뉴에서 스테이지 결과를 보여주는 Flag , 승리화면보기 
        m_isDone = false;

        // A friend match keeps only the exit button and centers it horizontally at x 0.
        if (Level.instance.type == Level.eType.FriendMatch) {
            Button_Visit.SetActive(false);
            Button_Restart.SetActive(false);
            Button_Exit.transform.localPosition = new Vector3(0f, Button_Exit.transform.localPosition.y, Button_Exit.transform.localPosition.z);
        }

        StartCoroutine(Coroutine_LevelWin());
    }

    IEnumerator Coroutine_LevelWin() {
        // 초기화
        Title.transform.localPosition = new Vector3(Title.transform.localPosition.x, 120.0f, Title.transform.localPosition.z);

        Panel_Buttons.gameObject.SetActive(false);
        Panel_2Buttons.gameObject.SetActive(false);
        Panel_Buttons.alpha = 0;
        Panel_2Buttons.alpha = 0;
        Panel_result.gameObject.SetActive(false);
        Panel_result.alpha = 0;
        Panel_FriendMatchresult.gameObject.SetActive(false);
        Panel_FriendMatchresult.alpha = 0;
        Panel_MonsterResult.gameObject.SetActive(false);
        Panel_MonsterResult.alpha = 0;
        Panel_ArenaNetResult.gameObject.SetActive(false);
        Panel_ArenaNetResult.alpha = 0;
        Panel_ArenaNetLeagueResult.gameObject.SetActive(false);
        Panel_ArenaNetLeagueResult.alpha = 0;
        graySprite.alpha = 0;
        backgroundSprite.alpha = 0;
        backgroundSprite_L.alpha = 0;
        backgroundSprite_R.alpha = 0;
        levelClearSprite.alpha = 0;

        // Everything starts invisible; after this half-second pause the background fades in over
        // 0.2 seconds.
        yield return new WaitForSeconds(0.5f);

        // Fade In
        {
            spriteMoveSound.Play();

            foreach (var factor in FixedLoops.SinFactor(0.2f))
            {
                // The overlay darkens only to 0.3 alpha, lighter than on the failure screen.
                graySprite.alpha = factor * 0.3f; // 0.3f == darkness factor
                backgroundSprite.alpha = factor;
                backgroundSprite_L.alpha = factor;
                backgroundSprite_R.alpha = factor;

                yield return new WaitForFixedUpdate();
            }

            // BGM play
            AudioManager.instance.Play(AUDIO.BGM, "BGM_MissionSuccess", false);

            yield return new WaitForSeconds(0.5f);
        }

        Hashtable args;

        //  MissionClear 표시 
        scaleSound.Play();

        // The clear sprite becomes opaque at once, set to three times its scale, and iTween then
        // shrinks it back to the saved scale over 0.3 seconds.
        levelClearSprite.alpha = 1.0f;
        Vector3 vLevelScale = levelClearSprite.transform.localScale;

        levelClearSprite.transform.localScale = vLevelScale * 3;
        // The effect is parented to Title, so it follows the title when the title tweens upward.
        GameObject fx = Instantiate(FxPrefab, Title.transform.position, Quaternion.identity) as GameObject;
        fx.transform.parent = Title.transform;

        args = iTween.Hash("scale", vLevelScale,
            "time", 0.3f,
            "easetype", iTween.EaseType.easeOutExpo);
        iTween.ScaleTo(levelClearSprite.gameObject, args);

        // This wait is longer than the 0.3-second scale tween, so the shrink finishes before the
        // title starts moving.
        yield return new WaitForSeconds(0.5f);

        // Title Animation 실행 
        Title.GetComponent<TweenPosition>().Reset();
        // Reset just before this restarts the title tween from its first frame.
        Title.GetComponent<TweenPosition>().Play(true);

        yield return new WaitForSeconds(0.6f);

        //----------------------------------------------------------------------
        // 친선전 및 복수전 결과
        //----------------------------------------------------------------------
        if (Level.instance.type == Level.eType.FriendMatch)
        {
            // Inside a friend match, revenge mode swaps in the revenge panel in place of the
            // friend-match panel.
            if (StartLevel_Info.revengeMode)
            {
                Panel_RevengeResult.gameObject.SetActive(true);

                foreach (var factor in FixedLoops.SinFactor(0.3f))
                {
                    Panel_RevengeResult.alpha = factor;
                    yield return new WaitForFixedUpdate();
                }
            }
            else
            {
                Panel_FriendMatchresult.gameObject.SetActive(true);

                foreach (var factor in FixedLoops.SinFactor(0.3f))
                {
                    Panel_FriendMatchresult.alpha = factor;
                    yield return new WaitForFixedUpdate();
                }
            }
        }
        //----------------------------------------------------------------------
        // 몬스터 아레나 결과
        //----------------------------------------------------------------------
        else if (Level.instance.type == Level.eType.MonsterArena) {
            Panel_MonsterResult.gameObject.SetActive(true);

            foreach (var factor in FixedLoops.SinFactor(0.3f)) {
                Panel_MonsterResult.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
        //----------------------------------------------------------------------
        // 아레나 네트워크 결과
        //----------------------------------------------------------------------
        else if (Level.instance.type == Level.eType.ArenaNet) {
            // Any manager mode other than eMode.ArenaNet falls to the league panel.
            if (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet) {
                Panel_ArenaNetResult.gameObject.SetActive(true);

                foreach (var factor in FixedLoops.SinFactor(0.3f)) {
                    Panel_ArenaNetResult.alpha = factor;
                    yield return new WaitForFixedUpdate();
                }
            }
            else {
                Panel_ArenaNetLeagueResult.gameObject.SetActive(true);

                foreach (var factor in FixedLoops.SinFactor(0.3f)) {
                    Panel_ArenaNetLeagueResult.alpha = factor;
                    yield return new WaitForFixedUpdate();
                }
            }
        }
        //----------------------------------------------------------------------
        // 일반 결과
        //----------------------------------------------------------------------
        else
        {
            // Every level type not handled above uses the general result panel.
            Panel_result.gameObject.SetActive(true);

            foreach (var factor in FixedLoops.SinFactor(0.3f))
            {
                Panel_result.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }

        //----------------------------------------------------------------------
        // 아레나 네트워크의 경우.. 2버튼
        //----------------------------------------------------------------------
        if (Level.instance.type == Level.eType.ArenaNet) {
            // The button row appears only after the result panel has finished fading, so no choice
            // can be made during the animation.
            Panel_2Buttons.gameObject.SetActive(true);

            foreach (var factor in FixedLoops.SinFactor(0.3f)) {
                Panel_2Buttons.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
        else {
            Panel_Buttons.gameObject.SetActive(true);

            foreach (var factor in FixedLoops.SinFactor(0.3f)) {
                Panel_Buttons.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
    }

    //----------------------------------------------------------------------
    // 버튼
    //----------------------------------------------------------------------
    private bool m_isDone;
    public bool isDone { get { return m_isDone; } }

    /// <summary>
    /// Picks the enemy user number by mode, checked in order: arena, then monster arena, then
    /// ArenaNet. With none of these set, visitUesr_no keeps its old value, but isDone is still
    /// raised.
    /// </summary>
    private void OnClick_Button_Visit() {
        if (StartLevel_Info.arenaMode) {
            StartLevel_Info.visitUesr_no = ArenaManager.instance.EnemyUserInfo.o_target_user_no;
        }
        else if (StartLevel_Info.monsterArenaMode) {
            StartLevel_Info.visitUesr_no = ArenaManager.instance.MonsterEnemyUserInfo.o_target_user_no;
        }
        else if (StartLevel_Info.arenaNetMode) {
            StartLevel_Info.visitUesr_no = ArenaNetManager.instance.EnemyUserID;
        }

        m_isDone = true;
    }

    /// <summary>
    /// In arena or monster arena with an empty play coin, a gem prompt costing 5 opens and the
    /// method returns early, leaving isDone false until a gem callback succeeds. Otherwise it
    /// clears the visit target and mode and raises that mode's restart flag.
    /// </summary>
    private void OnClick_Button_Restart() {
        if (StartLevel_Info.arenaMode == true) {
            if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena).isEmpty == true) {
                string message = null;

                message = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), 5);

                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, 5, OnUseGem_InstedStamina_Arena, null);
                return;
            }
            else {
                StartLevel_Info.visitUesr_no = 0;
                StartLevel_Info.arenaMode = false;
                StartLevel_Info.arenaRestart = true;
            }
        }
        else if (StartLevel_Info.monsterArenaMode == true) {
            if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Monster).isEmpty == true) {
                string message = null;

                message = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), 5);

                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, 5, OnUseGem_InstedStamina_MonsterArena, null);
                return;
            }
            else {
                StartLevel_Info.visitUesr_no = 0;
                StartLevel_Info.monsterArenaMode = false;
                StartLevel_Info.monsterArenaRestart = true;
            }
        }
        else if (StartLevel_Info.arenaNetMode == true) {
            // ArenaNet only clears the visit target and its mode flag; no restart flag is raised
            // here.
            StartLevel_Info.visitUesr_no = 0;
            StartLevel_Info.arenaNetMode = false;
        }

        // Reached by every path that did not return early, including when no arena mode was set.
        m_isDone = true;
    }

    /// <summary>
    /// Runs when the arena gem prompt is accepted. With fewer than 5 gems it offers the gem shop
    /// and leaves isDone false. Otherwise it sets the same flags as a normal restart, plus
    /// arenaRestart_ByGem.
    /// </summary>
    private void OnUseGem_InstedStamina_Arena() {
        if (Player_Info.instance.Gem < 5) {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else {
            StartLevel_Info.visitUesr_no = 0;
            StartLevel_Info.arenaMode = false;
            StartLevel_Info.arenaRestart = true;
            StartLevel_Info.arenaRestart_ByGem = true;
            m_isDone = true;
        }
    }

    /// <summary>
    /// Monster-arena counterpart of the arena gem callback, raising monsterArenaRestart_ByGem
    /// instead.
    /// </summary>
    private void OnUseGem_InstedStamina_MonsterArena() {
        if (Player_Info.instance.Gem < 5) {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else {
            StartLevel_Info.visitUesr_no = 0;
            StartLevel_Info.monsterArenaMode = false;
            StartLevel_Info.monsterArenaRestart = true;
            StartLevel_Info.monsterArenaRestart_ByGem = true;
            m_isDone = true;
        }
    }

    /// <summary>
    /// Only opens the shop panel; isDone is not touched, so the win screen stays waiting.
    /// </summary>
    private void OnOpenGemShop() {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    /// <summary>
    /// Clears arenaRestart and the visit target before signaling done, so leaving does not carry a
    /// pending arena restart or visit forward.
    /// </summary>
    private void OnClick_Button_Exit()
    {
        StartLevel_Info.arenaRestart = false;
        StartLevel_Info.visitUesr_no = 0;
        
        m_isDone = true;
    }
}
