/*
 * Plays the wave-failure result screen and reports when the player leaves it. Start checks
 * ClearStage against the "Wave.RewardAbleStage" console value. It then either hides the reward
 * card or shifts the score block aside, and starts a coroutine. The coroutine makes every sprite
 * and panel transparent, plays the failure BGM, then fades in the background, the failure sprite,
 * the title tween, the results and the buttons in turn. Values must be assigned before Start runs,
 * because Start reads clearStage. Callers poll isDone, which only the exit handler sets.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelWaveFailPanel", "Anchor_Center")]
public class UIPanel_Level_WaveFail : MonoBehaviour {
    //----------------------------------------------------------------------
    public UISprite graySprite;
    public UISprite backgroundSprite;
    public UISprite backgroundSprite_L;
    public UISprite backgroundSprite_R;
    public UISprite levelFailSprite;

    // 버튼
    public UIPanel Panel_Buttons;

    // 결과
    public UIPanel Panel_result;
    public UILabel label_honorPt_Value;

    // 결과
    public UILabel label_RankPt_Value;

    // 결과
    public UILabel label_PlayTime_Value;

    // 결과
    public UILabel label_ClearStage_Value;

    public GameObject Title;

    //----------------------------------------------------------------------
    public PlaySoundOneShot levelFailSound;

    //----------------------------------------------------------------------
    private int honorPt;
    /// <summary>
    /// Each setter below stores its value and rewrites its label at once, so the label must be
    /// wired before the setter is used.
    /// </summary>
    public int HonorPt {
        get { return honorPt; }
        set {
            honorPt = value;
            label_honorPt_Value.text = honorPt.ToString();
        }
    }

    private int rankPt;
    public int RankPt {
        get { return rankPt; }
        set {
            rankPt = value;
            label_RankPt_Value.text = rankPt.ToString();
        }
    }

    private int playTime;
    public int PlayTime {
        get { return playTime; }
        set {
            playTime = value;
            // Formatting is delegated to playTimeToString, so the label reads as minutes and
            // seconds rather than a raw count.
            label_PlayTime_Value.text = playTimeToString(playTime);
        }
    }

    private int clearStage;
    public int ClearStage {
        get { return clearStage; }
        set {
            clearStage = value;
            label_ClearStage_Value.text = clearStage.ToString();
        }
    }

    private bool isNewRecord;
    /// <summary>
    /// Only stored here; the coroutine reads it at the very end to decide whether the new-record
    /// panel is shown.
    /// </summary>
    public bool IsNewRecord {
        get { return isNewRecord; }
        set {
            isNewRecord = value;
        }
    }

    /// <summary>
    /// Splits the stored seconds into whole minutes and the remainder. For example, 125 gives min 2
    /// and sec 5, producing "2" + minute text + " " + "5" + second text.
    /// </summary>
    private string playTimeToString(int i_playTime) {
        string result;

        // 분
        int min = (int)((float)playTime / 60.0f);
        // 초
        int sec = (int)((float)playTime % 60.0f);

        // Under a minute the minute part is dropped entirely. For example, 45 yields just "45"
        // followed by the localized second text.
        if (min == 0)
            result = sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
        else
            result = min.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Minute") + " " + sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");

        return result;
    }

    //----------------------------------------------------------------------
    void Awake() {
        // Registers with PanelRoot in Awake, so the panel can be found before Start begins the
        // animation.
        PanelRoot.Register<UIPanel_Level_WaveFail>(this);
    }

    public GameObject panelnewRecord;
    public UIRewardCardItem_Result RewardCard;
    public GameObject score;
    void Start() {
        m_isDone = false;

        // At or above the reward stage, the card stays visible and the score block moves right by
        // a fixed offset; below it, the card is hidden and the score stays put.
        if (clearStage >= (int)ConsoleValue.Find("Wave.RewardAbleStage")) {
            Vector3 addVector = score.transform.localPosition;
            addVector.x += 83.4f;
            score.transform.localPosition = addVector;
        }
        else
            RewardCard.gameObject.SetActive(false);

        StartCoroutine(Coroutine_LevelWaveFail());
    }

    public float backgroundFadeInTime = 0.5f;
    public float levelFailFadeInTime = 0.5f;

    IEnumerator Coroutine_LevelWaveFail()
    {
        // 초기화
        Title.transform.localPosition = new Vector3(Title.transform.localPosition.x, 80.0f, Title.transform.localPosition.z);

        Panel_Buttons.gameObject.SetActive(false);
        Panel_Buttons.alpha = 0;
        Panel_result.gameObject.SetActive(false);
        Panel_result.alpha = 0;
        graySprite.alpha = 0;
        backgroundSprite.alpha = 0;
        backgroundSprite_L.alpha = 0;
        backgroundSprite_R.alpha = 0;
        levelFailSprite.alpha = 0;

        // BGM play
        AudioManager.instance.Play(AUDIO.BGM, "BGM_MissionFail", true);

        // Half-second pause before any fade begins.
        yield return new WaitForSeconds(0.5f);

        // Fade In
        foreach (var factor in FixedLoops.SinFactor(backgroundFadeInTime))
        {
            // The gray overlay stops at 0.6 alpha, so the scene behind stays partly visible while
            // the background reaches full opacity.
            graySprite.alpha = factor * 0.6f; // 0.6f == darkness factor
            backgroundSprite.alpha = factor;
            backgroundSprite_L.alpha = factor;
            backgroundSprite_R.alpha = factor;
            yield return new WaitForFixedUpdate();
        }

        // The failure sound plays only after the background fade has finished and just before the
        // failure sprite fades in.
        levelFailSound.Play();

        foreach (var factor in FixedLoops.SinFactor(levelFailFadeInTime))
        {
            levelFailSprite.alpha = factor;

            yield return new WaitForFixedUpdate();
        }

        // Title Animation 실행 
        yield return new WaitForSeconds(0.5f);

        // Reset before Play, so the tween restarts from its beginning even if it ran before.
        Title.GetComponent<TweenPosition>().Reset();
        Title.GetComponent<TweenPosition>().Play(true);

        yield return new WaitForSeconds(0.6f);

        //----------------------------------------------------------------------
        // 일반 결과
        //----------------------------------------------------------------------
        Panel_result.gameObject.SetActive(true);

        foreach (var factor in FixedLoops.SinFactor(0.3f))
        {
            Panel_result.alpha = factor;
            yield return new WaitForFixedUpdate();
        }

        // Buttons appear only after the result panel has fully faded in, so the exit cannot be
        // pressed mid-animation.
        Panel_Buttons.gameObject.SetActive(true);

        foreach (var factor in FixedLoops.SinFactor(0.3f))
        {
            Panel_Buttons.alpha = factor;
            yield return new WaitForFixedUpdate();
        }

        // The new-record panel is shown last, after the buttons, and only when IsNewRecord was
        // set.
        if (isNewRecord)
        {
            UIShowHidePanelAlphaScale newRecordPanelAnim = panelnewRecord.GetComponent<UIShowHidePanelAlphaScale>();
            newRecordPanelAnim.Show();
        }
    }

    //----------------------------------------------------------------------
    // 버튼
    //----------------------------------------------------------------------
    private bool m_isDone;
    /// <summary>
    /// Stays false from Start until the exit handler runs.
    /// </summary>
    public bool isDone { get { return m_isDone; } }

    private void OnClick_Button_Exit() {
        m_isDone = true;
    }
} // end of UIPanel_Level_WaveFail
