/*
 * Moves a bird sprite in a straight line at a constant speed. Its direction is slightly randomized
 * and its animation starts on a random frame, so many spawned copies don't move or flap in step. A
 * spawner can change the speed through SetSpeed.
 */
using System;
using UnityEngine;

/// <summary>
/// 비행기 🐥🐔🐥🐔🐥🐔🐥🐔
/// </summary>
public class IntroSequenceBird : MonoBehaviour
{
    [UnityEngine.SerializeField]
    private Vector3 flyDirection = new Vector3(-10.0f, -3.0f);

    [UnityEngine.SerializeField]
    private float flySpeed = 10.0f;

    private Vector3 direction = new Vector3();

    #region unity
    void Start()
    {
        Vector3 normalized = this.flyDirection.normalized;

        // Jitter is applied after normalizing, x by ±5% and y by ±10%, and then the vector is
        // normalized again so that only flySpeed sets the speed. For example, the default (-0.958,
        // -0.287) could become about (-0.99, -0.30) before renormalizing.
        normalized.x *= UnityEngine.Random.Range(0.95f, 1.05f);
        normalized.y *= UnityEngine.Random.Range(0.9f, 1.1f);
        this.direction = normalized.normalized;

        // 힘내렴
        tk2dSpriteAnimator animator = this.GetComponent<tk2dSpriteAnimator>();
        if (animator != null && animator.CurrentClip != null)
        {
            int startFrame = UnityEngine.Random.Range(0, animator.CurrentClip.frames.Length);
            animator.PlayFromFrame(startFrame);
        }
    }
    #endregion

    #region member
    public void SetSpeed(float speed)
    {
        this.flySpeed = speed;
    }
    #endregion

    #region unity
    void Update()
    {
        // Moves through the rigidbody position every frame, scaled by Time.deltaTime, so flySpeed
        // is in units per second.
        this.rigidbody.position += this.direction * this.flySpeed * Time.deltaTime;
    }
    #endregion
}
