/*
 * Plays the intro as a series of prefabs, one at a time. Each created prefab has an
 * IntroSequenceSceneTimer that calls EndSequence when its time is up. EndSequence destroys the
 * current prefab, creates the next one and advances the intro text panel. After the last prefab
 * the text is cleared and the Patch level loads. Update also watches the Escape and Menu keys,
 * which quit the application or load the IntroSenario scene.
 */
using UnityEngine;

/// <summary>
/// 메인 시퀀스
/// </summary>
public class IntroSequenceSceneMain : MonoBehaviour
{
    [UnityEngine.SerializeField]
    private GameObject[] prefabs = null;

    [UnityEngine.SerializeField]
    private int beginSequenceIndex = 0;

    private int currentSequence = 0;
    private GameObject currentObject = null;

    #region Unity
    void Awake()
    {
        RootScript.Register(this);
    }

    void Start()
    {
        // beginSequenceIndex lets the intro start partway through. An index at or past
        // prefabs.Length makes the first call only clear the text.
        this.currentSequence = this.beginSequenceIndex;
        this.createNextSequence();
    }

    /// <summary>
    /// 다음 씨퀀스를 만든다
    /// </summary>
    /// <returns>null일 경우 다음 씨퀀스가 없다.</returns>
    private GameObject createNextSequence()
    {
        // currentSequence is post-incremented below, so it always indexes the next prefab to
        // create. When none is left, the last sequence object is not destroyed here.
        if (this.currentSequence >= this.prefabs.Length)
        {
            PanelRoot.Get<UIPanel_IntroSequenceText>().Clear();
            return null;
        }

        if (this.currentObject != null)
        {
            GameObject.Destroy(this.currentObject);
            this.currentObject = null;
        }

        GameObject newObject = (GameObject)GameObject.Instantiate(this.prefabs[this.currentSequence++]);
        newObject.transform.parent = this.transform;
        // Every sequence prefab needs IntroSequenceSceneTimer on its root so it can report back
        // through EndSequence.
        newObject.GetComponent<IntroSequenceSceneTimer>().SetMain(this);

        PanelRoot.Get<UIPanel_IntroSequenceText>().ShowNextNode();

        this.currentObject = newObject;
        return newObject;
    }

    public void EndSequence(IntroSequenceSceneTimer timer)
    {
        // A null result means every prefab has been shown, so the intro hands over to the next
        // level.
        GameObject obj = this.createNextSequence();
        if (obj == null)
        {
            // 기본 씬으로 넘어가서 인트로
            LevelFacade.LoadLevel("Patch");
        }
    }

    // 타이머에 의해 스킵된 씬
    public void SkipScene()
    {
        // Unlike EndSequence, this ignores the end case, so skipping past the last prefab only
        // clears the text and loads nothing.
        this.createNextSequence();
    }

    private bool lastEscapeKeyDown = false;
    private bool lastMenuKeyDown = false;
    void Update()
    {
        bool currentEscape = Input.GetKeyDown(KeyCode.Escape);
        // GetKeyDown is true only on the frame of the press, so this check fires pressedEscape on
        // the frame after the press.
        if (this.lastEscapeKeyDown && !currentEscape)
        {
            this.pressedEscape();
        }
        this.lastEscapeKeyDown = currentEscape;

        bool currentMenu = Input.GetKeyDown(KeyCode.Menu);
        // Same one-frame-after-press detection as for Escape.
        if (this.lastMenuKeyDown && !currentMenu)
        {
            this.pressedMenu();
        }
        this.lastMenuKeyDown = currentMenu;
    }
    #endregion

    #region member
    private void pressedEscape()
    {
        Application.Quit();
        return;
    }

    private void pressedMenu()
    {
        Application.LoadLevel("IntroSenario");
    }
    #endregion
}
