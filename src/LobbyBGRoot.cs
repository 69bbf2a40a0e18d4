/*
 * Owns the lobby background for the selected difficulty. SetBG looks up the difficulty's record
 * and plays its BGM on channel 0. It then does one of three things: creates the first background,
 * ignores a repeat of the current difficulty, or builds the new background, moves the avatars over
 * and cross-fades. The cross-fade uses two parallel coroutines over fadeInTime: one fades the old
 * background out and destroys it, the other fades the new one in. The class also switches between
 * preview lights and the background's lights, and routes node lookups to the current background.
 */
using System.Collections;
using UnityEngine;

public class LobbyBGRoot : MonoBehaviour
{
    /// <summary>
    /// The same audio channel is used by SetBG and PlayBGMForCurrentDifficuty.
    /// </summary>
    const int channelBGM = 0;

    [UnityEngine.SerializeField]
    private Light[] previewLights = null;

    [UnityEngine.SerializeField]
    private Light[] bgLights = null;

    [UnityEngine.SerializeField]
    private float fadeInTime = 1.0f;

    private LobbyBG currentBG = null;

    /// <summary>
    /// Kept so that PlayBGMForCurrentDifficuty can play the same music again later.
    /// </summary>
    private Record_LevelDifficultyInfo currentRecord = null;

    /// <summary>
    /// Every path in SetBG and the end of the fade-in set this to false; nothing in this class sets
    /// it to true.
    /// </summary>
    public bool isShowed = false;

    private Player_Info.eDificulty currentDifficulty = Player_Info.eDificulty.eEasy;

    #region unity
    void Awake()
    {
        RootScript.Register(this);
    }

    void Start()
    {
        // Preview lights start off, and the background lights are left as they are.
        foreach (var light in this.previewLights)
            light.enabled = false;
    }
    #endregion

    #region member
    public void Show()
    {
    }

    public void Hide()
    {
    }

    /// <summary>
    /// The two sets are mutually exclusive: true turns the preview lights on and the background
    /// lights off. bgLights is replaced by SetBG, so only the newest background's lights are
    /// affected.
    /// </summary>
    public void ShowPreviewLights(bool show)
    {
        foreach (var light in this.previewLights)
            light.enabled = show;

        foreach (var light in this.bgLights)
            light.enabled = !show;
    }

    /// <summary>
    /// Returns null before the first successful SetBG, otherwise the current background's node for
    /// the slot.
    /// </summary>
    public LobbyBGHeroNode GetNode(Player_Info.ePartySlot i_slot)
    {
        if (this.currentBG == null)
        {
            return null;
        }

        return this.currentBG.GetNode(i_slot);
    }

    public void SetBG(Player_Info.eDificulty i_difficulty, bool skipBGM = false)
    {
        // The table key is the enum's integer value.
        int recordKey = (int)i_difficulty;
        var record =
            GameKernel.GameDatabase.FindRecord("Table_LevelDifficulty", recordKey) as Record_LevelDifficultyInfo;
        // A missing record leaves the current background, difficulty and music untouched.
        if (record == null)
        {
            Debug.LogError("cannot find info " + i_difficulty + " " + recordKey);
            this.isShowed = false;
            return;
        }
        this.currentRecord = record;

        // 배경음악 재생
        if (skipBGM == false)
            AudioManager.instance.Play(LobbyBGRoot.channelBGM, this.currentRecord.BGMKey, true);

        GameObject bgObject = null;
        if (this.currentBG == null)
        {
            // The difficulty is stored before creation. If the prefab is missing, currentBG stays
            // null and the next call takes this branch again.
            this.currentDifficulty = i_difficulty;

            // 배경이 지정되어 있지 않다면 생성만 하면 된다.
            bgObject = ResourceManager.instance.CreateObject<GameObject>(record.PrefabLobbyBackground, this.transform, Vector3.zero);
            if (bgObject == null)
            {
                Debug.LogError("cannot find " + record.PrefabLobbyBackground);
                this.currentBG = null;
                this.isShowed = false;
                return;
            }

            this.currentBG = bgObject.GetComponent<LobbyBG>();
            // The lights of the newly created background become the set that ShowPreviewLights
            // toggles.
            this.bgLights = bgObject.GetComponentsInChildren<Light>();

            this.isShowed = false;
        }
        else if (this.currentDifficulty == i_difficulty)
        {
            // 난이도가 같다면 무시
            this.isShowed = false;
            return;
        }
        else
        {
            // 배경이 지정되어 있을 경우 기존의 배경을 페이드 아웃하고 다음 배경을 페이드인시킨다.
            GameObject newBGObject = ResourceManager.instance.CreateObject<GameObject>(record.PrefabLobbyBackground, this.transform, Vector3.zero);
            // The new background's lights replace bgLights even though the old background's lights
            // stay lit until it is destroyed.
            this.bgLights = newBGObject.GetComponentsInChildren<Light>();
            LobbyBG newBG = newBGObject.GetComponent<LobbyBG>();
            // Avatars are reparented onto the new background's nodes before the old one is faded
            // and destroyed, so the heroes are not destroyed with it.
            this.currentBG.MoveAvatarsTo(newBG);

            // 기존의 배경을 페이드 아웃한다
            StartCoroutine(Coroutine_DestroyBG(this.currentBG));
            // Both fades run at once over the same fadeInTime: the old alpha is 1 − factor and the
            // new alpha is factor, giving a cross-fade.
            StartCoroutine(Coroutine_FadeInBG(newBG));

            // currentBG switches at once, so GetNode returns the new background's nodes while the
            // fade is still running.
            this.currentBG = newBG;
            this.currentDifficulty = i_difficulty;
        }
    }

    IEnumerator Coroutine_DestroyBG(LobbyBG targetBG)
    {
        // 파티클은 일단
        ParticleEmitter[] emitters = targetBG.transform.GetComponentsInChildren<ParticleEmitter>();
        // Particle emitters are stopped and removed at once rather than faded, since their
        // particles have no material alpha to tween.
        foreach (ParticleEmitter emitter in emitters)
        {
            emitter.emit = false;
            GameObject.Destroy(emitter.gameObject);
        }

        // 삭제해야하는 타겟들
        foreach (GameObject targetObject in targetBG.FadeOutDestroyTargets)
        {
            // Null entries in the destroy list are skipped.
            if (targetObject == null)
                continue;

            GameObject.Destroy(targetObject);
        }

        // 페이드 시켜야 하는 타겟들
        MeshRenderer[] renderers = targetBG.FadeInOutRenderers;

        // Sin 그래프를 따라서 부드럽게 감속 가속
        foreach (float factor in Loops.SinFactor(this.fadeInTime, 1.0f))
        {
            foreach (var targetRenderer in renderers)
            {
                if (targetRenderer == null)
                    continue;

                // The color is read from material.color and written to _Color, with only alpha
                // changed. Accessing .material gives each renderer its own instance.
                Color color = targetRenderer.material.color;
                color.a = 1.0f - factor;
                targetRenderer.material.SetColor("_Color", color);
            }

            yield return new WaitForEndOfFrame();
        }

        // The whole old background is destroyed only after the last fade factor.
        GameObject.Destroy(targetBG.gameObject);

        yield break;
    }

    IEnumerator Coroutine_FadeInBG(LobbyBG targetBG)
    {
        MeshRenderer[] renderers = targetBG.FadeInOutRenderers;

        foreach (float factor in Loops.SinFactor(this.fadeInTime, 1.0f))
        {
            foreach (var targetRenderer in renderers)
            {
                // Unlike the fade-out, null renderers are not skipped here, so every entry of the
                // new background's FadeInOutRenderers must be set.
                Color color = targetRenderer.material.color;
                color.a = factor;
                targetRenderer.material.SetColor("_Color", color);
            }

            yield return new WaitForEndOfFrame();
        }

        this.isShowed = false;

        yield break;
    }

    public void PlayBGMForCurrentDifficuty()
    {
        // Does nothing until a SetBG call has found a record.
        if (this.currentRecord == null)
            return;

        AudioManager.instance.Play(LobbyBGRoot.channelBGM, this.currentRecord.BGMKey, true);
    }
    #endregion
}
