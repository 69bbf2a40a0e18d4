/*
 * Confirmation dialog for leaving a level. Awake registers it and stacks it for undo. Start swaps
 * the message to tutorial text for a normal level while the tutorial is unfinished. Yes fades out,
 * records tutorial progress, ends auto play, leaves the network room in arena net mode and loads
 * Character_select. No hides the dialog.
 */
using UnityEngine;
using System.Collections;
using Swift.Infra;

[UIPanelPrefab("Prefabs/UI/Level/LevelExitPanel", "Anchor_Center")]
public class UIPanel_Level_Exit : MonoBehaviour
{
    [SerializeField]
    private UILabel message;
    /// <summary>
    /// Keeps repeated Yes clicks from starting a second exit.
    /// </summary>
    bool exiting = false;

	void Awake()
	{
		PanelRoot.Register(this);
        UndoRoot.StackPanel(this, true);
    }

    void Start()
    {
        if (null != Level.instance && (Level.instance is Level_Tutorial) == false)
        {
            EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
            if (eventManager.HasHistory("EndTutorial") == false)
            {
                message.gameObject.GetComponent<LocaleStringToUILabel>().localeStringIndex = "Tutorial.Exit.Message";
            }
        }
    }

    void OnClick_Button_Yes()
    {
       StartCoroutine(Coroutine_ExitLevel());
    }

    IEnumerator Coroutine_ExitLevel()
    {
        if (exiting == true)
        {
            yield break;
        }
        exiting = true;

        EventManager eventManager = GameKernel.Document.GetClass<EventManager>();
        // In the tutorial level, the BattleTutorial key is saved only once. The round-end log is
        // started without being waited on.
        if ((null != Level.instance) && (Level.instance is Level_Tutorial))
        {
            if (eventManager.HasHistory("BattleTutorial") == false)
            {
                eventManager.SaveEventKey("BattleTutorial");
            }

            Level_Tutorial level_tutorial = Level.instance as Level_Tutorial;
            StartCoroutine(level_tutorial.Coroutine_TutorialRoundEndLog(false));
        }
        else
        {
            // In a normal level with the tutorial unfinished, leaving also calls exitTutorial.
            if (eventManager.HasHistory("EndTutorial") == false)
            {
                UIEventReceiver_SelectCharState.exitTutorial();
            }
        }

        PanelRoot.Show<UIPanel_Fade>();
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

        // Auto play is cleared only after the fade-out finishes, just before the scene load.
        if (GameOption.enableAutoGame)
        {
            GameOption.enableAutoGame = false;
            PanelRoot.Hide<UIPanel_Message_AutoBattle>();
        }

        if (StartLevel_Info.arenaNetMode == true && Manager.INSTANCE.Entity != null)
        {
            Manager.INSTANCE.Entity.SendLeaveRoom();
        }
        LevelFacade.LoadLevel("Character_select");
    }

    void OnClick_Button_No()
    {
        PanelRoot.Hide<UIPanel_Level_Exit>();
    }
}
