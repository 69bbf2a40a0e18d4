/*
 * Drifts one lobby cloud in a world direction taken from its rotation at Start. Unless beginShow
 * is set, it fades the material's _Color alpha from 0 up to maxAlpha over showDuration. Its scale
 * grows exponentially with time, and the cloud destroys itself once its next x position would
 * reach ±maxX.
 */
using UnityEngine;

/// <summary>
/// 로비 구름
/// </summary>
class LobbyBGCloudStream : MonoBehaviour
{
    [UnityEngine.SerializeField]
    private bool beginShow = false;

    [UnityEngine.SerializeField]
    private Vector3 moveDirectionLocal = new Vector3(1.0f, 0.0f, 0.0f);

    [UnityEngine.SerializeField]
    private float moveSpeed = 1.0f;

    [UnityEngine.SerializeField]
    private Vector3 scaleBegin = new Vector3(1.0f, 1.0f, 1.0f);

    [UnityEngine.SerializeField]
    private Vector3 scaleChange = new Vector3(1.0f, 1.0f, 1.0f);

    [UnityEngine.SerializeField]
    private float showDuration = 3.0f;

    [UnityEngine.SerializeField]
    private float maxAlpha = 1.0f;

    [UnityEngine.SerializeField]
    private float maxX = 8.0f;

    [UnityEngine.SerializeField]
    private MeshRenderer meshRenderer = null;

    private Material cloudMaterial = null;

    private Vector3 direction = new Vector3();

    private Vector3 initialScale = new Vector3();

    private float time = 0.0f;

    #region unity
    void Start()
    {
        // Reading .material gives this renderer its own material instance, so fading one cloud
        // does not change others that use the same material.
        this.cloudMaterial = this.meshRenderer.material;

        if (this.beginShow == false)
        {
            this.cloudMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 0.0f));
        }
        else
        {
            this.cloudMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, this.maxAlpha));
        }

        // The direction is fixed at Start, so rotating the cloud later does not steer it.
        this.direction = this.transform.rotation * this.moveDirectionLocal.normalized;

        this.initialScale = this.transform.localScale;
        this.initialScale.x *= this.scaleBegin.x;
        this.initialScale.y *= this.scaleBegin.y;
        this.initialScale.z *= this.scaleBegin.z;
    }

    void Update()
    {
        this.time += Time.deltaTime;

        // t reaches 1 at showDuration and keeps growing afterwards, which drives the scale below.
        float t = this.time / this.showDuration;

        // Fade in
        if (this.beginShow == false && this.time < this.showDuration)
        {
            this.cloudMaterial.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, Mathf.Clamp01(t) * this.maxAlpha));
        }

        // Move
        Vector3 position = this.transform.position + this.direction * Time.deltaTime * this.moveSpeed;

        // The bound uses the absolute world x of the next position, so clouds are removed at x =
        // +maxX or -maxX before they are drawn there.
        if (Mathf.Abs(position.x) >= this.maxX)
        {
            GameObject.Destroy(this.gameObject);
            return;
        }
        else
        {
            this.transform.position = position;
        }

        // Scale
        Vector3 scale = this.initialScale;
        // Pow(scaleChange, t) compounds over time: with scaleChange.x 2 the width is 1× at t = 0,
        // 2× at t = 1 and 4× at t = 2, on top of initialScale. z is forced to 1.
        scale.x *= Mathf.Pow(this.scaleChange.x, t);
        scale.y *= Mathf.Pow(this.scaleChange.y, t);
        scale.z = 1.0f;
        this.transform.localScale = scale;
    }
    #endregion
}
