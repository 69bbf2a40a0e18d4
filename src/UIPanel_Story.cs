/*
 * Plays story dialogues whose lines come from localized strings, switching Time.timeScale to the
 * story's own value while they run. init collects Story components from a prefab into a static
 * dictionary keyed by object name, keeping only stages that exist and are not cleared. StartStory
 * looks a key up there, shows the panel and runs Coroutine_StartStory. That coroutine builds one
 * action per consecutive localized key, shows each line until the player presses, restores the
 * time scale and removes the entry so the story does not play again until init refills the
 * dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Story/Panel_Story", "Anchor_BottomLeft")]
public class UIPanel_Story : MonoBehaviour
{
    public UISprite graySprite;
    public UIWindow_Story storyWindow;

    public UISprite commentSprite;
    public UILabel commentLabel;

    public bool isDone
    {
        get;
        private set;
    }

    private bool m_isPress = false;
    /// <summary>
    /// Static so StartStory can check keys without a panel instance; shared by all instances and
    /// emptied by each init.
    /// </summary>
    private static Dictionary<string, Story> m_dictionaryStory = new Dictionary<string, Story>();
    private float m_fOldTimeScale = 1f;
    //-----------------------------------------------------------
    void Awake()
    {
        PanelRoot.Register(this);

        // Starts hidden; Coroutine_StartStory activates it when a story plays.
        this.gameObject.SetActive(false);
    }

    public void init(GameObject prefab)
    {
        m_dictionaryStory.Clear();

        Story[] array = prefab.GetComponentsInChildren<Story>(true);
        foreach (var story in array)
        {
            if (m_dictionaryStory.ContainsKey(story.name))
            {
                Debug.LogWarning("UIPanel_Story - same key : " + story.name);
                continue;
            }

            // Names are expected as Story_Level_ plus a stage number, e.g. Story_Level_12 gives
            // 12; any other leftover text makes Convert.ToInt32 throw.
            var stringStageNumber = story.name.Replace("Story_Level_", string.Empty);
            var info = StageManager.instance.FinedStageAllGroup(System.Convert.ToInt32(stringStageNumber));
            if (null == info)
            {
                continue;
            }
            // Stories of cleared stages are left out, so they are never shown.
            if(true == info.isClear)
            {
                continue;
            }

            m_dictionaryStory.Add(story.name, story);
        }
    }

    void Update()
    {
        if (null == commentLabel)
            return;
    }

    public static IEnumerator StartStory(string i_stringTutorialIndex)
    {
        if (false == m_dictionaryStory.ContainsKey(i_stringTutorialIndex))
        {
            yield break;
        }

        var panel = PanelRoot.Show<UIPanel_Story>();

        yield return panel.StartCoroutine(panel.Coroutine_StartStory(i_stringTutorialIndex));
    }

    public IEnumerator Coroutine_StartStory(string i_stringTutorialIndex)
    {
        Story story = m_dictionaryStory[i_stringTutorialIndex];

        story.storyActionList.Clear();

        // Keys run key.1, key.2 and so on, stopping at the first that is null or comes back with
        // the (MISSING) prefix; e.g. three defined lines give three actions, and at most 998 are
        // read.
        for (int i = 1; i < 999; ++i)
        {
            if (null == LocaleString.Find(i_stringTutorialIndex + "." + i))
            {
                break;
            }
            if (("(MISSING)" + i_stringTutorialIndex + "." + i) == LocaleString.Find(i_stringTutorialIndex + "." + i))
            {
                break;
            }

            story.storyActionList.Add(new StoryAction());

            // Index i - 1 is the action just added, since the list was cleared and i starts at 1.
            story.storyActionList[i - 1].commentIndex = i_stringTutorialIndex + "." + i;
        }

        this.gameObject.SetActive(true);
        storyWindow.gameObject.SetActive(true);


        if(true == story.grayBackground)
        {
            graySprite.alpha = 0.6f;
            graySprite.gameObject.SetActive(true);
        }

        // The old scale is saved before switching and put back after the last action.
        m_fOldTimeScale = Time.timeScale;
        Time.timeScale = story.timeScale;
        foreach (var action in story.storyActionList)
        {
            yield return StartCoroutine(Coroutine_StoryAction(action));
        }

        graySprite.gameObject.SetActive(false);
        storyWindow.gameObject.SetActive(false);


        this.gameObject.SetActive(false);

        // 타임 스케일을 돌려 놓는다.
        Time.timeScale = m_fOldTimeScale;

        // 우선은 한번만 보여준다.
        m_dictionaryStory.Remove(i_stringTutorialIndex);
    }

    IEnumerator Coroutine_StoryAction(StoryAction i_turotialAction)
    {
        storyWindow.commentLabel.text = LocaleString.Find(i_turotialAction.commentIndex);


        // Waits half a second of real time, which still passes when the time scale is zero;
        // presses during the wait are discarded because m_isPress is reset afterwards.
        yield return StartCoroutine(Coroutine_WaitForRealTime(0.5f));

        m_isPress = false;
        while (false == m_isPress)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    void OnPress(bool i_isPress)
    {
        // Only the press-down edge counts; releases are ignored.
        if (i_isPress)
            m_isPress = true;
    }

    /// <summary>
    /// Adds up realtimeSinceStartup deltas so the wait is unaffected by Time.timeScale; the loop
    /// ends once more than i_fTime has passed.
    /// </summary>
    IEnumerator Coroutine_WaitForRealTime(float i_fTime)
    {
        float waitTime = 0;
        float lastTime = Time.realtimeSinceStartup;
        while (i_fTime >= waitTime)
        {
            waitTime = waitTime + (Time.realtimeSinceStartup - lastTime);
            lastTime = Time.realtimeSinceStartup;

            yield return new WaitForEndOfFrame();
        }
    }
}
