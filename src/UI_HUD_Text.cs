/*
 * Floating HUD text that pops up above a target, then animates itself frame by frame on three
 * separate tracks: a scale sequence, an arc-shaped move in a 1280x720 reference space, and an
 * alpha fade that finally hides the object. Go starts a run. It captures the target position,
 * picks a randomized launch power and sideways distance, flips a shared static sign so that
 * successive Go calls drift to alternate sides, and resets every timer that Update reads. CopyInfo
 * copies tuning from a template instance. The coroutine methods drive similar effects through
 * Unity's scheduler, and Eraser stops them and hides the object.
 */
using UnityEngine;
using System.Collections;

public class UI_HUD_Text : MonoBehaviour
{
    //---------------------------------------------------------------------
    // ſܺο 
    //---------------------------------------------------------------------
    public Transform target = null;
    /// <summary>
    /// When true, targetPosition re-reads target every call, so the text follows a moving target.
    /// Otherwise it uses the position captured in Go.
    /// </summary>
    public bool isAttackTarget = false;                         // °Ý´ë Ÿٴ°绐 
    public tk2dTextMesh textMash = null;

    /// <summary>
    /// Within this class only Coroutine_Hiding reads this. The Update path ends when the fade
    /// finishes.
    /// </summary>
    public float lifeTime = 2.0f;                               // ܿ ߴ Ÿӱ
    public float moveDelayTime = 0.2f;                          // 󰥶 ɸ ð
    public float moveLifeTime = 0.5f;                           // Ǹ鼭  ð
    /// <summary>
    /// Maximum sideways drift, in screen pixels before the 1280x720 rescale. Go picks a random
    /// value between half and all of it.
    /// </summary>
    public float moveLengthX;                                   // x Ÿ ̵ °Ÿ
    /// <summary>
    /// Initial upward speed. Go randomizes it between 0.3x and 2x, so the default 30 gives a value
    /// from 9 to 60.
    /// </summary>
    public float movePower1 = 30f;                              // ̵ 
    /// <summary>
    /// Acts like gravity in y = v*t - g*t*t/2. With v=30 and g=500 the text peaks at t=0.06 s, 0.9
    /// px up, then falls below its start.
    /// </summary>
    public float movePower2 = 500f;                             // ̵  : 갡 ο ޴´.
    public float fadeDelayTime = 0.2f;                          // 緱ٸ ð.
    public float fadeLifeTime = 0.5f;                           // ߴ ð
    /// <summary>
    /// Multiplies every step scale on the Update path. The coroutine scale path ignores it.
    /// </summary>
    public float scalingFactor = 1.0f;                          // ü 

    //---------------------------------------------------------------------
    // ן ̵
    //---------------------------------------------------------------------
    public float Height { set { height = value; } }

    //---------------------------------------------------------------------
    // Ʈ
    //---------------------------------------------------------------------
    public string text
    {
        get { return textMash.text; }
        // Commit is called after the assignment so the mesh reflects the new text.
        set { textMash.text = value; textMash.Commit(); }
    }

    //---------------------------------------------------------------------
    // colorīȣ
    //---------------------------------------------------------------------
    public Color color
    {
        // Write-only. Like text, it commits right away.
        set { textMash.color = value; textMash.Commit(); }
    }

    //---------------------------------------------------------------------
    // īƮ ǥ Ѵ.
    //---------------------------------------------------------------------
    public System.Collections.Generic.List<ScaleEffect> scaleEffectList = new System.Collections.Generic.List<ScaleEffect>();

    /// <summary>
    /// Serializable so the step list can be edited in the Inspector. ScaleEffect is a class, so
    /// copied lists share the same step objects.
    /// </summary>
    [System.Serializable]
    public class ScaleEffect
    {
        /// <summary>
        /// In the Update path, a duration at or below Mathf.Epsilon snaps to scale instantly
        /// instead of interpolating.
        /// </summary>
        public float duration;                                  // ӵ ָؾ մϴ.
        public Vector3 scale = Vector3.zero;
    }

    //---------------------------------------------------------------------
    // ο . Ȥ ó
    //---------------------------------------------------------------------
    private static float _signX = -1.0f;            // ڵ黫
    /// <summary>
    /// This instance's copy of the static sign, taken in Go, so later Go calls on other texts don't
    /// change its direction. The static starts at -1, so the first Go anywhere yields +1.
    /// </summary>
    private float m_fSignX = 1.0f;           // ڵ 

    /// <summary>
    /// Copies only the listed tuning fields. moveLifeTime, scalingFactor, target and height keep
    /// this instance's values. The step list is rebuilt with the source's ScaleEffect references,
    /// so editing a step through one list changes the other.
    /// </summary>
    public void CopyInfo(ref UI_HUD_Text i_srcText)
    {
        isAttackTarget = i_srcText.isAttackTarget;
        lifeTime = i_srcText.lifeTime;
        moveDelayTime = i_srcText.moveDelayTime;
        moveLengthX = i_srcText.moveLengthX;
        movePower1 = i_srcText.movePower1;
        movePower2 = i_srcText.movePower2;
        fadeDelayTime = i_srcText.fadeDelayTime;
        fadeLifeTime = i_srcText.fadeLifeTime;

        scaleEffectList.Clear();
        for (int i = 0; i < i_srcText.scaleEffectList.Count; ++i)
        {
            scaleEffectList.Add(i_srcText.scaleEffectList[i]);
        }
    }

    //---------------------------------------------------------------------
    // θ ݸ  ȴ
    //---------------------------------------------------------------------
    public void Go()
    {
        // The object is activated before the target check, so with a null target it becomes
        // visible but Go returns before setting updateFlag or resetting timers.
        gameObject.SetActive(true);

        // ϴ. Ÿݸ غ.
        _signX *= -1.0f;
        m_fSignX = _signX;
        // Randomized per run, e.g. movePower1 30 gives 9..60.
        m_fMovePower1 = Random.Range(movePower1 * 0.3f, movePower1 * 2.0f);
        // For example, moveLengthX 40 gives a drift of 20..40.
        m_fMoveLengthX = Random.Range(moveLengthX / 2.0f, moveLengthX);

        // ְ Ÿ ؾߵȴ.
        if (null == target) return;
        
        // ġ غ
        m_vOffSet = new Vector3( 0 , height , 0 );
        // Snapshot used by targetPosition whenever isAttackTarget is false.
        m_vTargetPosition = target.position + m_vOffSet;

        // ġ Ѵ.
        Vector3 pos = Camera.main.WorldToScreenPoint(m_vTargetPosition);
        // Normalizes to a fixed 1280x720 space, e.g. x 960 on a 1920-wide screen becomes 640.
        pos.x = (pos.x / Screen.width) * 1280f;
        pos.y = (pos.y / Screen.height) * 720f;
        pos.z = 0f;
        transform.position = pos;

        // Update does nothing until this is set. FadeEffectUpdate clears it when the run ends.
        updateFlag = true;

        moveTimeAcc = 0.0f;
        moveDelayTimeAcc = 0.0f;
        scaleTimeAcc = 0.0f;
        currentScaleEffectIndex = 0;
        fadeTimeAcc = 0.0f;
        fadeDelayTimeAcc = 0.0f;

        objectTransform = gameObject.transform;
        // Start value for the first scale lerp.
        startedScale = objectTransform.localScale;
    }

    void Update()
    {
        if (gameObject.activeInHierarchy == false) return;
        if (updateFlag == false) return;

        // Fade runs last because it may deactivate the object and end the run in the same frame.
        ScaleEffectUpdate();
        MoveEffectUpdate();
        FadeEffectUpdate();
    }

    protected Transform objectTransform;
    protected bool updateFlag = false;
    protected float moveTimeAcc = 0.0f;
    protected float moveDelayTimeAcc = 0.0f;
    protected float scaleTimeAcc = 0.0f;
    protected int currentScaleEffectIndex = 0;
    protected float fadeTimeAcc = 0.0f;
    protected float fadeDelayTimeAcc = 0.0f;

    // ܺο  ־ ϴ . 
    protected float height = 0f;
    private Vector3 m_vOffSet = Vector3.zero;
    private Vector3 m_vTargetPosition = Vector3.zero;

    // Ʈ ޵Ǹ鼭 ֽ Ÿ. startScale
    protected Vector3 startedScale = Vector3.zero;

    // ̵
    private float m_fMovePower1;
    private float m_fMoveLengthX;
    
    /// <summary>
    /// Works through scaleEffectList one step at a time. A timed step lerps from startedScale
    /// toward its scale, and completion is detected on the frame after the time is used up. Once
    /// the index passes the list's end, the scale holds. For example, a 0.2 s step at 60 fps takes
    /// about 12 lerp frames plus one frame to advance.
    /// </summary>
    void ScaleEffectUpdate()
    {
        // ü ̵Ƚ.
        if (scaleEffectList.Count <= currentScaleEffectIndex) return;

        // ħ   ɰ.
        ScaleEffect scaleEffect = scaleEffectList[currentScaleEffectIndex];

        // ̹ ϵ ߴٸ.
        if (scaleEffect.duration > Mathf.Epsilon && scaleEffect.duration <= scaleTimeAcc)
        {
            // The step's time is used up. The current scale becomes the start of the next step.
            startedScale = objectTransform.localScale;
            scaleTimeAcc = 0.0f;
            ++currentScaleEffectIndex;
        }
        // ð 0̶ .
        else if (scaleEffect.duration <= Mathf.Epsilon)
        {
            // Snap step. No lerp happens this frame, and the next step begins on the next frame.
            objectTransform.localScale = scaleEffect.scale * scalingFactor;
            startedScale = objectTransform.localScale;
            scaleTimeAcc = 0.0f;
            ++currentScaleEffectIndex;
        }
        // ü 
        else
        {
            scaleTimeAcc += Time.deltaTime;
            // Vector3.Lerp clamps t to 1, so the final frame of a step lands exactly on the target
            // scale even if scaleTimeAcc overshoots.
            objectTransform.localScale = Vector3.Lerp(startedScale, scaleEffect.scale * scalingFactor, scaleTimeAcc / scaleEffect.duration);
        }
    }

    /// <summary>
    /// Waits moveDelayTime, then for moveLifeTime offsets the text from the target's screen point.
    /// x eases out with a quarter sine: at half of moveLifeTime, factor is sin(pi/4) ≈ 0.707 of the
    /// drift. After moveLifeTime the position stops updating, so the text stays put even if the
    /// target moves.
    /// </summary>
    void MoveEffectUpdate()
    {
        if (moveDelayTimeAcc < moveDelayTime)
        {
            moveDelayTimeAcc += Time.deltaTime;
            return;
        }

        if (moveTimeAcc >= moveLifeTime) return;
        moveTimeAcc += Time.deltaTime;
        Vector3 pos = Vector3.zero;
        pos.y = (m_fMovePower1 * moveTimeAcc) - (movePower2 * moveTimeAcc * moveTimeAcc * 0.5f);
        float factor = Mathf.Sin((moveTimeAcc / moveLifeTime) * Mathf.PI * 0.5f);
        pos.x = m_fMoveLengthX * factor * m_fSignX;

        // The offset is added to the live screen point each frame, so a tracked target or a moving
        // camera shifts the whole arc.
        pos += Camera.main.WorldToScreenPoint(targetPosition);
        pos.x = (pos.x / Screen.width) * 1280f;
        pos.y = (pos.y / Screen.height) * 720f;
        pos.z = 0f;

        objectTransform.position = pos;
    }

    /// <summary>
    /// After fadeDelayTime, alpha follows 1 - sin(t/fadeLifeTime * pi/2), e.g. about 0.29 at half
    /// of fadeLifeTime. Once the timer reaches fadeLifeTime, the next call ends the run. With the
    /// defaults this ends the effect at about 0.7 s.
    /// </summary>
    void FadeEffectUpdate()
    {
        if (fadeDelayTimeAcc < fadeDelayTime)
        {
            fadeDelayTimeAcc += Time.deltaTime;
            return;
        }

        if (fadeTimeAcc >= fadeLifeTime)
        {
            // Ends the whole effect whether or not scale or move have finished.
            updateFlag = false;
            gameObject.SetActive(false);
            return;
        }

        fadeTimeAcc += Time.deltaTime;
        float factor = Mathf.Sin(fadeTimeAcc * Mathf.PI * 0.5f / fadeLifeTime);

        Color color = textMash.color;
        color.a = 1.0f - factor;
        textMash.color = color;
    }

    /// <summary>
    /// Follows the target when isAttackTarget is set, otherwise returns the snapshot from Go.
    /// </summary>
    private Vector3 targetPosition
    {
        get
        {
            if (isAttackTarget)
            {
                if (null != target)
                {
                    m_vTargetPosition = target.position + m_vOffSet;
                }
                else
                {
                    // Lost attack target: the text is placed relative to the world origin's screen
                    // point.
                    return Vector3.zero;
                }
            }

            return m_vTargetPosition;
        }
    }

    // ìĿ ʿ.
    public void SetText(string i_stringText, Color i_color)
    {
        // Sets both values and commits once.
        textMash.text = i_stringText;
        textMash.color = i_color;
        textMash.Commit();
    }

    /// <summary>
    /// Same arc as MoveEffectUpdate but stepped by fixedDeltaTime each physics step. It writes a
    /// final position once fTime reaches moveLifeTime, then ends.
    /// </summary>
    IEnumerator Coroutine_Move()
    {
        yield return new WaitForSeconds(moveDelayTime);

        float fTime = 0.0f;
        Vector3 vPosition = Vector3.zero;
        while (true)
        {
            fTime += Time.fixedDeltaTime;

            // y   ĿǮ.
            vPosition.y = (m_fMovePower1 * fTime) - (movePower2 * fTime * fTime * 0.5f);

            // x  ġ.
            float factor = Mathf.Sin(fTime / moveLifeTime * Mathf.PI * 0.5f);
            vPosition.x = m_fMoveLengthX * factor * m_fSignX;

            vPosition += Camera.main.WorldToScreenPoint(targetPosition);
            vPosition.x = (vPosition.x / Screen.width) * 1280f;
            vPosition.y = (vPosition.y / Screen.height) * 720f;
            vPosition.z = 0f;

            transform.position = vPosition;

            if (moveLifeTime <= fTime)
            {
                break;
            }

            yield return new WaitForFixedUpdate();
        }
    }

    Vector3 scaleTemp = Vector3.one;
    float scaleAcc;
    /// <summary>
    /// Plays steps in order without scalingFactor. A duration of exactly 0 snaps. A timed step
    /// lerps once per frame end and snaps to the target when done.
    /// </summary>
    IEnumerator Coroutine_ScaleEffect()
    {
        foreach (ScaleEffect scaleEffect in scaleEffectList)
        {
            if (0 == scaleEffect.duration) // ϰϰ 
            {
                gameObject.transform.localScale = scaleEffect.scale;
            }
            else
            {
                scaleTemp = gameObject.transform.localScale;
                scaleAcc = 0.0f;
                while (true)
                {
                    if (scaleEffect.duration <= scaleAcc)
                    {
                        gameObject.transform.localScale = scaleEffect.scale;
                        break;
                    }
                    else
                    {
                        scaleAcc += Time.deltaTime;
                        gameObject.transform.localScale = Vector3.Lerp(scaleTemp, scaleEffect.scale, scaleAcc / scaleEffect.duration);
                    }
                    yield return new WaitForEndOfFrame();
                }

                // After finishing a timed step, holds that scale for another full duration before
                // the next step.
                yield return new WaitForSeconds(scaleEffect.duration);
            }
        }
    }

    /// <summary>
    /// After fadeDelayTime, sets alpha to 1 minus each factor yielded by FixedLoops.SinFactor, one
    /// value per fixed step.
    /// </summary>
    IEnumerator Coroutine_FadeEffect()
    {
        yield return new WaitForSeconds(fadeDelayTime);

        foreach (float factor in FixedLoops.SinFactor(fadeLifeTime, 1.0f))
        {
            Color color = textMash.color;
            color.a = 1.0f - factor;
            textMash.color = color;

            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator Coroutine_Hiding()
    {
        yield return new WaitForSeconds(lifeTime);

        // Stops every coroutine on this behaviour, including this one, before hiding.
        StopAllCoroutines();

        gameObject.SetActive(false);
    }

    public void Eraser()
    {
        // Update stops while the object is inactive. updateFlag keeps its value until the next Go
        // or fade end.
        StopAllCoroutines();

        gameObject.SetActive(false);
    }
}
