/*
 * Places an avatar handed over by a spawner and plays its entrance: an optional effect, a delay
 * with the avatar disabled, scale and level overrides, spawn-skill effects and an optional
 * spawn-event panel. The state is Spawning from the start of Coroutine_Spawn until refreshTime
 * after the entrance ends, and LevelObject_AvatarSpawner picks only Idle points.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

public class LevelObject_AvatarSpawnPoint : LevelObject
{
    public enum eState
    {
        Idle,
        Spawning,
    }
    private eState m_eState = eState.Idle;
    public eState state { get { return m_eState; } }

    public GameObject spawnFxPrefabName;

    public float spawnTime = 0;

    public float refreshTime = 1.0f;

    /// <summary>
    /// The level override applies only when both values are non-zero.
    /// </summary>
    public int      spawnAvatarLevelMin = 0;
    public int      spawnAvatarLevelMax = 0;

    /// <summary>
    /// Vector3.zero means the avatar keeps its current scale.
    /// </summary>
    public Vector3 spawnAvatarScale = Vector3.zero;

    public bool isSpawnEvent = false;
    public CameraController.View spawnEventView = new CameraController.View();
    public float startPauseTime = 1.0f;
    public float pauseTime = 1.0f;

    //for boss entrance spawn
    public List<int> spawnSkillList = new List<int>();

    string customSpawnTitle = string.Empty;
    string customSpawnName = string.Empty;

    public virtual void Spawn(Avatar i_avatar, List<int> i_spawnSkillList)
    {
        i_avatar.transform.position = transform.position;
        i_avatar.transform.rotation = transform.rotation;

        // This point's non-zero drop bag and experience replace what the spawner set. takeExp is
        // varied by ±10%, so 100 gives about 90 to 110.
        if (dropBagIndex != 0)
            i_avatar.dropBagIndex = dropBagIndex;

        if (takeExp != 0)
            i_avatar.takeExp = (int)(takeExp * UnityEngine.Random.Range(0.9f, 1.1f));

        // The caller's list is used only when this point has none of its own, and from then on
        // this field refers to the same list object as the caller's.
        if (0 == spawnSkillList.Count)
            spawnSkillList = i_spawnSkillList;

        StartCoroutine(Coroutine_Spawn(i_avatar));
    }

    IEnumerator Coroutine_Spawn(Avatar i_avatar)
    {
        m_eState = eState.Spawning;

        // The avatar stays disabled through spawnTime and is enabled only after the scale and
        // level overrides.
        i_avatar.enabled = false;

        if (null != spawnFxPrefabName)
        {
            GameObject gameObjectFx = Instantiate(spawnFxPrefabName) as GameObject;
            gameObjectFx.transform.parent = this.transform;
            gameObjectFx.transform.localPosition = Vector3.zero;
        }

        // Pausing needs a player avatar; without one, the spawn event still shows its panel but
        // nothing is paused.
        if(isSpawnEvent && null != AvatarManager.instance.avatarPlayer)
        {
            Level.instance.pause = true;
            AvatarManager.instance.avatarPlayer.pause = true;
        }

        yield return new WaitForSeconds(spawnTime);

        if (Vector3.zero != spawnAvatarScale)
        {
            i_avatar.transform.localScale = spawnAvatarScale;
        }

        if (0 != spawnAvatarLevelMin && 0 != spawnAvatarLevelMax)
        {
            // Range with int arguments excludes the max, hence the +1: min 3 and max 5 give 3, 4
            // or 5. Hp is then refilled to the new maxHp.
            i_avatar.formula.currentStatus.level = UnityEngine.Random.Range(spawnAvatarLevelMin, spawnAvatarLevelMax + 1);
            i_avatar.formula.currentStatus.hp = i_avatar.formula.currentStatus.maxHp;
        }

        i_avatar.enabled = true;

        ChangeMaterial cm = this.gameObject.GetComponent<ChangeMaterial>();
        if (null != cm)
        {
            cm.ChangeMat(i_avatar.gameObject);
        }

        i_avatar.formula.CreateSpawnSkillEffect(spawnSkillList);

        // The point stays Spawning through the whole event and then refreshTime; for example,
        // spawnTime 1 and refreshTime 1 keep it busy for at least 2 seconds.
        yield return StartCoroutine(Coroutine_SpawnEvent(i_avatar));

        yield return new WaitForSeconds(this.refreshTime);

        m_eState = eState.Idle;
    }

    IEnumerator Coroutine_SpawnEvent(Avatar i_avatar)
    {
        if (false == isSpawnEvent)
            yield break;

        PanelRoot.Show<UIPanel_Level_SpawnEvent>();
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().SetCustomSpawnName(customSpawnTitle, customSpawnName);
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().spawnAvatar = i_avatar;
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().spawnView = spawnEventView;
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().startPauseTime = startPauseTime;
        PanelRoot.Get<UIPanel_Level_SpawnEvent>().pauseTime = pauseTime;

        // Waits for the panel to report isDone before resetting the camera distance and hiding the
        // panel.
        while (false == PanelRoot.Get<UIPanel_Level_SpawnEvent>().isDone)
        {
            yield return new WaitForEndOfFrame();
        }
        
        SceneState_Level.instance.mainCameraController.SetAutoDistanceChange(true, -3f, 14f, 1.0f, 10f, i_avatar, null);

        PanelRoot.Hide<UIPanel_Level_SpawnEvent>();
    }

    /// <summary>
    /// The stored title and name go to the event panel on this point's next spawn event.
    /// </summary>
    public void SetExternalHeroSpawnEvent(string spawnTitle, string spawnName)
    {
        customSpawnTitle = spawnTitle;
        customSpawnName = spawnName;
    }
}
