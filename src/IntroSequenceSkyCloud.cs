/*
 * Moves a cloud horizontally in two phases: a linear glide over durationWait, then acceleration
 * from speedBegin for durationMove seconds. When scaleChange or alphaChange differs from identity,
 * a second coroutine runs in parallel. It waits durationWait and then tweens the tk2dSprite scale
 * and alpha over durationMove, so the growth and fade line up with the acceleration phase. If the
 * final alpha is zero or below, the cloud is destroyed.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 구름
/// </summary>
public class IntroSequenceSkyCloud : MonoBehaviour
{
    public enum Direction
    {
        Left,
        Right,
    }

    [UnityEngine.SerializeField]
    private Direction moveDirection = Direction.Left;

    [UnityEngine.SerializeField]
    private float speedBegin = 100.0f;

    [UnityEngine.SerializeField]
    private float acceleration = 100.0f;

    [UnityEngine.SerializeField]
    private float durationWait = 1.0f;

    [UnityEngine.SerializeField]
    private float durationMove = 3.0f;

    [UnityEngine.SerializeField]
    private float maxDistance = 5000.0f; // 좀 멀리

    [UnityEngine.SerializeField]
    private Vector3 scaleChange = new Vector3(1.0f, 1.0f, 1.0f);

    [UnityEngine.SerializeField]
    private float alphaChange = 1.0f;

    #region unity
    void Start()
    {
        StartCoroutine(Coroutine_MoveCloud());

        // 점점 구름이 커지면서 사라지는 것들
        if (this.scaleChange != Vector3.one || this.alphaChange != 1.0f)
            StartCoroutine(Coroutine_ScaleAlpha());
    }
    #endregion

    #region coroutine
    IEnumerator Coroutine_MoveCloud()
    {
        // Left gives -x and Right gives +x; the cloud never moves vertically.
        Vector3 direction = new Vector3(1.0f, 0.0f, 0.0f);
        if (this.moveDirection == Direction.Left)
            direction.x = -1.0f;

        Vector3 positionFrom = this.rigidbody.position;
        // speedBegin is used here as a distance: the glide covers speedBegin units over
        // durationWait, which is 100 units in 1 second with the defaults.
        Vector3 positionTo = positionFrom + direction * this.speedBegin;

        // 처음엔 선형 감속
        foreach (float factor in Loops.LinearFactor(this.durationWait, 1.0f))
        {
            this.rigidbody.position = Vector3.Lerp(positionFrom, positionTo, factor);
            yield return new WaitForEndOfFrame();
        }

        // 이후엔 가속
        positionFrom = this.rigidbody.position;
        positionTo = positionFrom + direction * this.maxDistance;
        // The speed starts from speedBegin, which matches the glide's rate only when durationWait
        // is 1 second.
        float speed = this.speedBegin;
        float time = 0.0f;
        while (time < this.durationMove)
        {
            // Speed grows before each move. With the defaults the cloud travels about 100·3 +
            // 100·3²/2 = 750 units in the 3 seconds.
            speed += this.acceleration * Time.deltaTime;

            this.rigidbody.position += direction * speed * Time.deltaTime;
            time += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        yield break;
    }

    IEnumerator Coroutine_ScaleAlpha()
    {
        // The object needs a tk2dSprite, whose own scale and color are animated rather than the
        // transform's.
        tk2dSprite script = this.GetComponent<tk2dSprite>();

        Color colorBegin = script.color;
        Color colorTo = colorBegin;
        colorTo.a = this.alphaChange;

        Vector3 scaleBegin = script.scale;
        Vector3 scaleTo = scaleBegin;

        // scaleChange multiplies the starting sprite scale component by component; for example (2,
        // 2, 1) doubles the width and height.
        scaleTo.x *= this.scaleChange.x;
        scaleTo.y *= this.scaleChange.y;
        scaleTo.z *= this.scaleChange.z;

        // 처음엔 대기
        yield return new WaitForSeconds(this.durationWait);

        foreach (float factor in Loops.LinearFactor(this.durationMove, 1.0f))
        {
            script.scale = Vector3.Lerp(scaleBegin, scaleTo, factor);
            script.color = Color.Lerp(colorBegin, colorTo, factor);

            yield return new WaitForEndOfFrame();
        }

        // 더 이상 알파값으로 나타나지 않을 것이면 삭제
        if (this.alphaChange <= 0.0f)
            GameObject.Destroy(this.gameObject);
    }
    #endregion
}
