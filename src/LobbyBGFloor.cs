/*
 * Bobs an object around its start position. x swings sinusoidally by ±widthRange once every
 * widthDuration seconds, and y dips between 0 and -2×heightRange once every heightDuration
 * seconds. A random starting phase keeps copies from moving in step.
 */
using UnityEngine;

/// <summary>
/// 로비 바닥에서 별 보는척
/// </summary>
class LobbyBGFloor : MonoBehaviour
{
    [UnityEngine.SerializeField]
    private float heightRange = 0.2f;

    [UnityEngine.SerializeField]
    private float widthRange = 0.02f;

    [UnityEngine.SerializeField]
    private float heightDuration = 3.0f;

    [UnityEngine.SerializeField]
    private float widthDuration = 2.0f;

    private Vector3 positionBegin = new Vector3();
    private float offsetAngle = 0.0f;

    private float time = 0.0f;

    #region unity
    void Start()
    {
        // The phase is shared by both axes, so x and y stay in step only when the two durations
        // are equal.
        this.offsetAngle = UnityEngine.Random.Range(0.0f, Mathf.PI * 2.0f);
        this.positionBegin = this.transform.position;
    }

    void Update()
    {
        this.time += Time.deltaTime;

        // 왼쪽 오른쪽
        float posX = Mathf.Sin(this.offsetAngle + (time / this.widthDuration) * Mathf.PI * 2.0f) * this.widthRange;

        // 위아래
        float posY = (Mathf.Cos(this.offsetAngle + (time / this.heightDuration) * Mathf.PI * 2.0f) - 1.0f) * this.heightRange;

        this.transform.position = this.positionBegin + new Vector3(posX, posY, 0.0f);
    }
    #endregion
}
