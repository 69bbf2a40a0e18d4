/*
 * Times one intro sequence. After an optional blackout wait, it instantiates the transition
 * prefabs under this object's parent. It then waits out the rest of sceneTime and tells
 * IntroSequenceSceneMain to move on. If SetMain was never called, it destroys its own object
 * instead.
 */
using System.Collections;
using UnityEngine;

public class IntroSequenceSceneTimer : MonoBehaviour
{
    [UnityEngine.SerializeField]
    private float transitionWait = 0.0f;

    [UnityEngine.SerializeField]
    private GameObject[] transitions = null;

    [UnityEngine.SerializeField]
    private float sceneTime = 10.0f;

    private IntroSequenceSceneMain sceneMain = null;


    public void SetMain(IntroSequenceSceneMain main)
    {
        this.sceneMain = main;
    }


    #region unity
    void Start()
    {
        StartCoroutine(Coroutine_Transition());
    }
    #endregion

    #region coroutine
    IEnumerator Coroutine_Transition()
    {
        if (this.transitions.Length > 0)
        {
            // 검게 화면을 가릴 시간
            if (this.transitionWait > 0.0f)
                yield return new WaitForSeconds(this.transitionWait);

            foreach (var prefab in this.transitions)
            {
                GameObject newObject = (GameObject)GameObject.Instantiate(prefab);
                // Parenting to this object's parent makes the transitions siblings, so destroying
                // this object does not destroy them.
                newObject.transform.parent = this.transform.parent;
            }
        }

        // transitionWait counts as part of sceneTime: with sceneTime 10 and transitionWait 2, this
        // second wait is 8 seconds. With no transitions the first wait is skipped but still
        // subtracted, so the sequence lasts 8 seconds.
        float duration = this.sceneTime - this.transitionWait;
        if (duration > 0.0f)
            yield return new WaitForSeconds(duration);

        if (this.sceneMain != null)
        {
            this.sceneMain.EndSequence(this);
        }
        else
        {
            // 메인이 등록되어 있지 않다면 나 혼자 게임 오브젝트를 삭제
            UnityEngine.GameObject.Destroy(this.gameObject);
        }
    }
    #endregion
}
