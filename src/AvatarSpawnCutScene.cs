/*
 * Drives a camera-path cut scene for a spawned avatar and runs scripted commands as the path
 * reaches numbered points. Awake subscribes to the CameraPathAnimator's events, groups the
 * inspector list of ReachedPointEvent entries by point number and maps each command name to a
 * handler. Play moves the main camera along the path and runs point 0's events at once. After
 * that, OnPointReachedByNumber runs each later point's events in list order. Handlers use the
 * avatar stored by Play, and the shake and stop commands start coroutines that wait for the
 * animator's percentage before they act.
 */
using System;
using System.Globalization;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Adaptive.Foundation;

public class AvatarSpawnCutScene : MonoBehaviour
{
    /// <summary>
    /// Required: Awake removes this component when no animator is assigned.
    /// </summary>
    [SerializeField]
    private CameraPathAnimator animator;
    /// <summary>
    /// When set and Play receives an avatar, the camera is oriented toward that avatar.
    /// </summary>
    [SerializeField]
    private bool orientationTargetAvatar = false;

    Avatar spawnAvatr;

    /// <summary>
    /// One scripted step: when the path reaches reachedPoint, eventCommand selects the handler and
    /// eventArgument1 is its only argument, which each handler parses in its own way.
    /// </summary>
    [Serializable]
    public class ReachedPointEvent
    {
        public int reachedPoint = 0;

        public string eventCommand = string.Empty;

        public string eventArgument1 = string.Empty;
    }

    public List<ReachedPointEvent> reachedPointEvents = new List<ReachedPointEvent>();
    /// <summary>
    /// Built in Awake from reachedPointEvents and keyed by point number, with entries kept in
    /// inspector order; for example, entries at points 3, 3 and 5 give {3: [first, second], 5:
    /// [third]}.
    /// </summary>
    private Dictionary<int, List<ReachedPointEvent>> reachedPointEventsLists = new Dictionary<int, List<ReachedPointEvent>>();

    private delegate void EventProcessor(ReachedPointEvent reachedPointEvent);
    /// <summary>
    /// Maps command names to handlers and is filled in Awake; PointReachedEventCommand ignores
    /// names that have no entry here.
    /// </summary>
    private Dictionary<string, EventProcessor> eventPrcessors = new Dictionary<string, EventProcessor>(new CultureAwareComparer(CultureAwareComparer.defaultCulture, true));

    public bool isPlaying
    {
        get
        {
            return animator.isPlaying;
        }
    }

    void Awake()
    {
        if (null == animator)
        {
            // Destroy(this) removes only this component, not the GameObject, and the return keeps
            // the subscriptions below from using a null animator.
            Destroy(this);
            return;
        }

        animator.AnimationStartedEvent += OnAnimationStarted;
        animator.AnimationPausedEvent += OnAnimationPaused;
        animator.AnimationStoppedEvent += OnAnimationStopped;
        animator.AnimationFinishedEvent += OnAnimationFinished;
        animator.AnimationLoopedEvent += OnAnimationLooped;
        animator.AnimationPingPongEvent += OnAnimationPingPonged;
        animator.AnimationPointReachedEvent += OnPointReached;
        animator.AnimationPointReachedWithNumberEvent += OnPointReachedByNumber;

        for (int i = 0; i < reachedPointEvents.Count; ++i)
        {
            ReachedPointEvent reachedPointEvent = reachedPointEvents[i];

            if (reachedPointEventsLists.ContainsKey(reachedPointEvent.reachedPoint))
            {
                reachedPointEventsLists[reachedPointEvent.reachedPoint].Add(reachedPointEvent);
            }
            else
            {
                reachedPointEventsLists.Add(reachedPointEvent.reachedPoint, new List<ReachedPointEvent>());
                reachedPointEventsLists[reachedPointEvent.reachedPoint].Add(reachedPointEvent);
            }
        }

        eventPrcessors.Add("avatar_cheer", EventProcessor_AvatarCheer);
        eventPrcessors.Add("shaking_camera", EventProcessor_ShakingCamera);
        eventPrcessors.Add("play_bgm", EventProcessor_PlayBGM);
        eventPrcessors.Add("play_fxsound", EventProcessor_PlayFxSound);
        eventPrcessors.Add("avatar_fx", EventProcessor_AvatarFx);
        eventPrcessors.Add("avatar_animation", EventProcessor_AvatarAnimation);
        eventPrcessors.Add("cutscene_stop", EventProcessor_CutSceneStop);
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void Play(Avatar avatar)
    {
        spawnAvatr = avatar;

        // The main camera becomes the object the path moves, so Camera.main must exist when Play
        // is called.
        animator.animationObject = Camera.main.transform;

        if (orientationTargetAvatar && null != avatar)
        {
            animator.orientationMode = CameraPathAnimator.orientationModes.target;

            // An orientation target already set on the animator takes precedence over the avatar.
            if (null == animator.orientationTarget)
            {
                animator.orientationTarget = avatar.gameObject.transform;
            }
        }
        else if (null != animator.orientationTarget)
        {
            // Without avatar targeting, an existing target may carry an iTweenEvent, which is
            // started together with the path.
            iTweenEvent tweenEvent = animator.orientationTarget.gameObject.GetComponent<iTweenEvent>();
            if (null != tweenEvent)
            {
                tweenEvent.Play();
            }
        }

        animator.Play();

        // Point 0's events run here, right after Play, which is why OnPointReachedByNumber ignores
        // point 0.
        OnZeroPointReached();
    }

    void OnAnimationStarted()
    {
    }

    void OnAnimationPaused()
    {
    }

    void OnAnimationStopped()
    {
    }

    void OnAnimationFinished()
    {
        // Stops the animator as soon as it reports the end of the path.
        animator.Stop();
    }

    void OnAnimationLooped()
    {
    }

    void OnAnimationPingPonged()
    {
    }

    void OnPointReached()
    {
    }

    void OnPointReachedByNumber(int pointNumber)
    {
        // Point 0 is skipped so that its events run only through Play.
        if (pointNumber == 0)
            return;

        if (false == reachedPointEventsLists.ContainsKey(pointNumber))
            return;

        List<ReachedPointEvent> events = reachedPointEventsLists[pointNumber];
        for (int i = 0; i < events.Count; ++i)
        {
            ReachedPointEvent reachedPointEvent = events[i];
            PointReachedEventCommand(reachedPointEvent);
        }
    }

    void OnZeroPointReached()
    {
        if (false == reachedPointEventsLists.ContainsKey(0))
            return;

        List<ReachedPointEvent> events = reachedPointEventsLists[0];
        for (int i = 0; i < events.Count; ++i)
        {
            ReachedPointEvent reachedPointEvent = events[i];
            PointReachedEventCommand(reachedPointEvent);
        }
    }

    /// <summary>
    /// Entries with no command, or with a command missing from eventPrcessors, are dropped
    /// silently, so a misspelled command does nothing.
    /// </summary>
    void PointReachedEventCommand(ReachedPointEvent reachedPointEvent)
    {
        if (null == reachedPointEvent)
            return;

        if (string.IsNullOrEmpty(reachedPointEvent.eventCommand))
            return;

        EventProcessor eventProcessor = null;
        bool found = eventPrcessors.TryGetValue(reachedPointEvent.eventCommand, out eventProcessor);
        if (false == found)
            return;

        eventProcessor(reachedPointEvent);
    }

    /// <summary>
    /// Polls once per frame at end of frame and stops the path the first time animator.percentage
    /// reaches the given value.
    /// </summary>
    IEnumerator Coroutine_Stopper(float percentage)
    {
        while (true)
        {
            if (percentage <= animator.percentage)
            {
                animator.Stop();

                break;
            }

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Polls the same way as Coroutine_Stopper, but fires one shake on the level camera's shake
    /// object instead of stopping.
    /// </summary>
    IEnumerator Coroutine_Shaking(float percentage, float duration, float amount_x, float amount_y)
    {
        

        while (true)
        {
            if (percentage <= animator.percentage)
            {
                animator.Shaking(amount_x, amount_y, duration, SceneState_Level.instance.mainCameraController.shakeObject);
                break;
            }

            yield return new WaitForEndOfFrame();
        }
    }

    void EventProcessor_AvatarCheer(ReachedPointEvent reachedPointEvent)
    {
        // Commands that need the avatar do nothing when Play was given null.
        if (null == spawnAvatr)
            return;

        spawnAvatr.Cheer();
    }

    void EventProcessor_ShakingCamera(ReachedPointEvent reachedPointEvent)
    {
        if (string.IsNullOrEmpty(reachedPointEvent.eventArgument1))
            return;

        // eventArgument1 holds percentage, duration, x amount and y amount in that order. For
        // example, "0.5,1,0.2,0.1" shakes for 1 with amounts 0.2 and 0.1 once the path reaches
        // 0.5. Trailing values that are missing stay 0.
        char[] splitterChars = { ' ', ';', ',' };
        string[] splitter = reachedPointEvent.eventArgument1.Split(splitterChars);
        float[] parameters = new float[4];
        for (int i = 0; i < 4; ++i)
        {
            if (splitter.Length <= i)
                continue;

            // InvariantCulture keeps '.' as the decimal separator whatever the device locale.
            parameters[i] = (float)Convert.ToDouble(splitter[i], CultureInfo.InvariantCulture);
        }

        StartCoroutine(Coroutine_Shaking(parameters[0], parameters[1], parameters[2], parameters[3]));
    }

    void EventProcessor_PlayBGM(ReachedPointEvent reachedPointEvent)
    {
        if (string.IsNullOrEmpty(reachedPointEvent.eventArgument1))
            return;

        // eventArgument1 is passed to AudioManager unchanged, together with the fixed first and
        // last arguments shown.
        AudioManager.instance.Play(0, reachedPointEvent.eventArgument1, true);
    }

    void EventProcessor_PlayFxSound(ReachedPointEvent reachedPointEvent)
    {
    }

    void EventProcessor_AvatarFx(ReachedPointEvent reachedPointEvent)
    {
    }

    void EventProcessor_AvatarAnimation(ReachedPointEvent reachedPointEvent)
    {
        if (string.IsNullOrEmpty(reachedPointEvent.eventArgument1))
            return;

        if (null == spawnAvatr)
            return;

        spawnAvatr.Animation(reachedPointEvent.eventArgument1);
    }

    void EventProcessor_CutSceneStop(ReachedPointEvent reachedPointEvent)
    {
        if (string.IsNullOrEmpty(reachedPointEvent.eventArgument1))
            return;

        // eventArgument1 is the percentage at which to stop; for example, "0.8" stops the path
        // once animator.percentage reaches 0.8.
        StartCoroutine(Coroutine_Stopper((float)Convert.ToDouble(reachedPointEvent.eventArgument1, CultureInfo.InvariantCulture)));
    }
}
