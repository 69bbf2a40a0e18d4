/*
 * Keeps a registry of Avatar components, indexed both by a per-level integer index and by the
 * GameObject that carries them, behind a lazily created singleton. Every Create method goes
 * through CreateAvatar, which instantiates a prefab through ResourceManager, takes its Avatar
 * component, gives it the next index and adds it to both maps. The caller then sets group, formula
 * and controller, calls InitializeAvatar and copies the manager's pause flag.
 * InitializeAvatarManager allocates the maps and must run before any avatar is added. Destroy
 * methods take the avatar out of the maps, optionally unloading its asset bundle, before
 * destroying its GameObject. Role slots such as player, friend and deck heroes are looked up again
 * through the GameObject map each time they are read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

public class AvatarManager
{
    /// <summary>
    /// Set by the constructor, so each `new AvatarManager()` replaces the instance that the
    /// `instance` property returns.
    /// </summary>
    private static AvatarManager _instance = null;
    /// <summary>
    /// Both maps hold the same avatars; AddAvatar, RemoveAvatar and RemoveAvatarAndUnload change
    /// them together so they stay in step.
    /// </summary>
    private Dictionary<int, Avatar> m_dictionaryAvatarByIndex;
    private Dictionary<GameObject, Avatar> m_dictionaryAvatarByGameObject;

    /// <summary>
    /// Counter behind BuildLevelObjectIndex. InitializeAvatarManager resets it to 0, but
    /// ReleaseLevelAvatar does not, so indexes keep climbing across levels until the manager is
    /// initialized again.
    /// </summary>
    private int m_iBuildObjectIndex;

    private Avatar m_avatarPlayer;
    private Avatar m_avatarFriend;
    private Avatar m_avatarDeckHero;
    private Avatar m_avatarEnemyDeckHero;

    private Avatar m_avatarGuildMember_1;
    private Avatar m_avatarGuildMember_2;

    protected bool m_isPause = false;

    //-------------------------------------------------------------//
    //--- Constructor
    //-------------------------------------------------------------//
    public AvatarManager()
    {
        _instance = this;
    }

    /// <summary>
    /// Creates the manager on first access; the constructor stores itself in _instance, so the
    /// `new` expression's result needs no assignment.
    /// </summary>
    public static AvatarManager instance {
        get {
            if (_instance == null) new AvatarManager();
            return _instance;
        }
    }

    /// <summary>
    /// Returns the Dictionary's struct enumerator over the GameObject map; adding or removing
    /// avatars while it is being walked makes its next MoveNext throw.
    /// </summary>
    public Dictionary<GameObject, Avatar>.Enumerator avatarEnumerator {
        get { return m_dictionaryAvatarByGameObject.GetEnumerator(); }
    }

    public Avatar avatarPlayer {
        // The cached avatar is looked up again by its GameObject, so once it has been removed from
        // the maps this read returns null and also clears the slot for good.
        get { if (null != m_avatarPlayer) m_avatarPlayer = FindAvatar(m_avatarPlayer.gameObject); return m_avatarPlayer; }
    }
    public Avatar avatarFriend {
        get { if (null != m_avatarFriend) m_avatarFriend = FindAvatar(m_avatarFriend.gameObject); return m_avatarFriend; }
        set { m_avatarFriend = value; }
    }
    public Avatar avatarDeckHero {
        get { if (null != m_avatarDeckHero) m_avatarDeckHero = FindAvatar(m_avatarDeckHero.gameObject); return m_avatarDeckHero; }
        set { m_avatarDeckHero = value; }
    }
    /// <summary>
    /// Unlike the other slots, this one is a plain auto-property and is not checked against the
    /// maps; ReleaseLevelAvatar sets it to null.
    /// </summary>
    public Avatar avatarEnemyLeader {
        get; set;
    }
    public Avatar avatarEnemyDeckHero {
        get { if (null != m_avatarEnemyDeckHero) m_avatarEnemyDeckHero = FindAvatar(m_avatarEnemyDeckHero.gameObject); return m_avatarEnemyDeckHero; }
        set { m_avatarEnemyDeckHero = value; }
    }

    public Avatar avatarGuildMember_1 {
        get { if (null != m_avatarGuildMember_1) m_avatarGuildMember_1 = FindAvatar(m_avatarGuildMember_1.gameObject); return m_avatarGuildMember_1; }
        set { m_avatarGuildMember_1 = value; }
    }
    public Avatar avatarGuildMember_2 {
        get { if (null != m_avatarGuildMember_2) m_avatarGuildMember_2 = FindAvatar(m_avatarGuildMember_2.gameObject); return m_avatarGuildMember_2; }
        set { m_avatarGuildMember_2 = value; }
    }

    /// <summary>
    /// Setting pause pushes the flag to every registered avatar; avatars created later copy it in
    /// their Create method.
    /// </summary>
    public bool pause {
        get { return m_isPause; }
        set { m_isPause = value;
              foreach (KeyValuePair<int, Avatar> kvp in m_dictionaryAvatarByIndex)
                  kvp.Value.pause = m_isPause;
        }
    }

    //-------------------------------------------------------------//
    //--- Initialize.
    //-------------------------------------------------------------//
    public bool InitializeAvatarManager()
    {
        // Only the player slot is cleared here; the other slots read as null once the new, empty
        // maps no longer contain their GameObjects.
        m_avatarPlayer = null;
        m_iBuildObjectIndex = 0;
        m_dictionaryAvatarByIndex = new Dictionary<int, Avatar>();
        m_dictionaryAvatarByGameObject = new Dictionary<GameObject, Avatar>();

        return true;
    }

    public void ReleaseLevelAvatar()
    {
        // No GameObjects are destroyed here; the avatars are only forgotten. Friend, deck-hero and
        // guild slots keep their fields, but their getters return null after the maps are cleared.
        m_avatarPlayer = null;
        avatarEnemyLeader = null;
        m_dictionaryAvatarByIndex.Clear();
        m_dictionaryAvatarByGameObject.Clear();
    }

    //-------------------------------------------------------------//
    //--- Avatar management.
    //-------------------------------------------------------------//
    int BuildLevelObjectIndex()
    {
        // Increments before returning, so after InitializeAvatarManager the first avatar gets
        // index 1, the second index 2, and 0 is never handed out.
        m_iBuildObjectIndex++;
        return m_iBuildObjectIndex;
    }
    private bool AddAvatar(Avatar i_avatar)
    {
        // Duplicates are checked by index only; on a duplicate, nothing is added and false is
        // returned, which CreateAvatar answers by destroying the new object.
        if( null != FindAvatar(i_avatar.Index) ) {
            // Duplication index!!.
            return false;
        }

        m_dictionaryAvatarByIndex.Add(i_avatar.Index, i_avatar);
        m_dictionaryAvatarByGameObject.Add(i_avatar.gameObject, i_avatar);
        return true;
    }

    public void RemoveAvatar(Avatar i_avatar)
    {
        // Only avatars still registered under their index are handled; a second call for the same
        // avatar returns here.
        if (null == FindAvatar(i_avatar.Index)) {
            // Avatar isn't exist.
            return;
        }

        // Uses Unity's object-to-bool check, so a HUD whose object is already destroyed is
        // skipped. The HUD is destroyed, but the avatar's own GameObject is not; DestroyAvatar
        // does that.
        if (i_avatar.avatarHUD) {
            UnityEngine.Object.Destroy(i_avatar.avatarHUD.gameObject);
            i_avatar.avatarHUD = null;
        }

        m_dictionaryAvatarByIndex.Remove(i_avatar.Index);
        m_dictionaryAvatarByGameObject.Remove(i_avatar.gameObject);
    }

    // AvatarManager.RemoveAvatar의 unload가포함된 버전입니다.
    private void RemoveAvatarAndUnload(Avatar i_avatar)
    {
        if (null == FindAvatar(i_avatar.Index)) {
            // Avatar isn't exist.
            return;
        }

        if (i_avatar.avatarHUD) {
            UnityEngine.Object.Destroy(i_avatar.avatarHUD.gameObject);
            i_avatar.avatarHUD = null;
        }

        m_dictionaryAvatarByIndex.Remove(i_avatar.Index);
        m_dictionaryAvatarByGameObject.Remove(i_avatar.gameObject);

        // The bundle name comes from the figure prefab name in the avatar's hero record, so the
        // avatar must have a formula with current status; the unload happens after the avatar has
        // left both maps.
        ResourceManager.instance.ForceUnloadAssetBundle(i_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.FigurePrefabName);
    }

    /// <summary>
    /// Returns null when the prefab cannot be created or has no Avatar component. The index is set
    /// before AddAvatar because both the duplicate check and the index map use it.
    /// </summary>
    private Avatar CreateAvatar(string i_stringName, string i_stringPrefabName, Transform i_transformParent, Vector3 i_vPosition)
    {
        GameObject gameObject = ResourceManager.instance.CreateObject<GameObject>(i_stringPrefabName, i_transformParent, i_vPosition);
        if (null == gameObject) {
            return null;
        }

        Avatar avatar = gameObject.GetComponent<Avatar>();
        if (null == avatar) {
            return null;
        }

        avatar.Index = BuildLevelObjectIndex();
        if (AddAvatar(avatar) == false) {
            // A rejected avatar's object is destroyed so no unregistered avatar stays in the
            // scene.
            UnityEngine.Object.Destroy(gameObject);
            avatar = null;
            return null;
        }
        // The name is applied only after registration succeeds; a null name keeps the name the
        // instantiated object already has.
        if (i_stringName != null) gameObject.name = i_stringName;

        return avatar;
    }

//.............................................................//
//.............................................................//

    public Avatar CreatePlayer(Play_Hero_Info[] i_playHeroInfos, AvatarController i_avatarController, Transform i_transformParent, string prefab = "Prefabs/Avatar/Units/Player")
    {
        // The leader slot of the level's player party is used only as a presence check; without a
        // leader, no avatar is created and an error is logged.
        Slot_Play_Hero_Info leaderInfo = SceneState_Level.instance.playerPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
        if (leaderInfo == null) {
            UnityEngine.Debug.LogError("Leader slot is empty!!");
            return null;
        }
        Avatar avatar = CreateAvatar("Player", prefab, i_transformParent, Vector3.zero);
        if (null == avatar) {
            return null;
        }

        // The avatar becomes the player slot right after registration, before its formula,
        // controller and InitializeAvatar are set up.
        m_avatarPlayer = avatar;

        avatar.Group = Avatar.eGroup.Party;
        avatar.isDestroyAvatarOnDead = false;
        avatar.formula = new Formula(avatar, i_playHeroInfos);
        avatar.avatarController = i_avatarController;

        avatar.InitializeAvatar();

        // Level.instance may be null, in which case no attach objects are applied; otherwise each
        // object in the level's player attach list is attached to the new avatar.
        if (null != Level.instance) {
            foreach (AvatarAttachObject attachObject in Level.instance.playerAttachObjectList) {
                attachObject.AttachObject(avatar);
            }
        }

        avatar.pause = this.pause;

        return avatar;
    }

    public Avatar CreateArenaEnemy(Play_Hero_Info[] i_enemyHeroInfos, AvatarController i_avatarController, Transform i_transformParent)
    {
        // Same leader check against the enemy party. Unlike CreatePlayer, no role slot is set
        // here; avatarEnemyLeader is left to the caller.
        Slot_Play_Hero_Info leaderInfo = SceneState_Level.instance.enemyPartyInfo.GetSlot(GameData_Party_Info.eSlot.Leader);
        if (leaderInfo == null) {
            UnityEngine.Debug.LogError("Enemy leader slot is empty!!");
            return null;
        }

        Avatar avatar = CreateAvatar("Enemy", "Prefabs/Avatar/Units/ArenaUnit", i_transformParent, Vector3.zero);
        if (null == avatar) {
            return null;
        }

        avatar.Group = Avatar.eGroup.Enemy;
        avatar.isDestroyAvatarOnDead = false;
        avatar.formula = new Formula(avatar, i_enemyHeroInfos);
        avatar.avatarController = i_avatarController;

        avatar.InitializeAvatar();

        avatar.pause = this.pause;

        return avatar;
    }

    /// <summary>
    /// The single hero is wrapped in a one-element array for Formula. Only a leader replaces the
    /// player slot; other party members are only registered.
    /// </summary>
    public Avatar CreateArenaPlayer(Play_Hero_Info i_playHeroInfo, AvatarController i_avatarController, Transform i_tParent, bool i_bIsLeader = false)
    {
        if (i_playHeroInfo == null)
            return null;

        Avatar avatar = CreateAvatar("Avatar", "Prefabs/Avatar/Units/Player", i_tParent, Vector3.zero);
        if (null == avatar)
            return null;

        avatar.Group = Avatar.eGroup.Party;
        avatar.formula = new Formula(avatar, new Play_Hero_Info[]{ i_playHeroInfo });
        avatar.avatarController = i_avatarController;
        avatar.isDestroyAvatarOnDead = false;
        avatar.InitializeAvatar();
        avatar.pause = this.pause;

        if(i_bIsLeader)
            m_avatarPlayer = avatar;

        return avatar;
    }

    /// <summary>
    /// Same as CreateArenaPlayer, but with the NetPlayer prefab and a NetPlayerFormula.
    /// </summary>
    public Avatar CreateArenaNetPlayer(Play_Hero_Info i_playHeroInfo, AvatarController i_avatarController, Transform i_tParent, bool i_bIsLeader = false)
    {
        if (i_playHeroInfo == null)
            return null;

        Avatar avatar = CreateAvatar("Avatar", "Prefabs/Avatar/Units/NetPlayer", i_tParent, Vector3.zero);
        if( null == avatar )
            return null;

        avatar.Group = Avatar.eGroup.Party;
        avatar.formula = new NetPlayerFormula(avatar, new Play_Hero_Info[] { i_playHeroInfo });
        avatar.avatarController = i_avatarController;
        avatar.isDestroyAvatarOnDead = false;
        avatar.InitializeAvatar();
        avatar.pause = this.pause;

        if (i_bIsLeader)
            m_avatarPlayer = avatar;

        return avatar;
    }

    public Avatar CreateArenaNetPlayer(Play_Hero_Info[] i_playHeroInfos, AvatarController i_avatarController, Transform i_tParent, bool i_bIsLeader = false)
    {
        if (i_playHeroInfos == null)
            return null;

        Avatar avatar = CreateAvatar("Avatar", "Prefabs/Avatar/Units/NetPlayer", i_tParent, Vector3.zero);
        if (null == avatar)
            return null;

        avatar.Group = Avatar.eGroup.Party;
        avatar.formula = new NetPlayerFormula(avatar, i_playHeroInfos);
        avatar.avatarController = i_avatarController;
        avatar.isDestroyAvatarOnDead = false;
        avatar.InitializeAvatar();
        // After initialization, the array overload also tags the avatar with the UserId of the
        // Swift.Infra manager's entity, casting it to Avatar_NetPlayer.
        avatar.pause = this.pause;

        (avatar as Avatar_NetPlayer).user_no = (GameKernel.SecureLong)Swift.Infra.Manager.INSTANCE.Entity.UserId;

        if (i_bIsLeader)
            m_avatarPlayer = avatar;

        return avatar;
    }

    /// <summary>
    /// Marionettes are destroyed on death and get their group from the caller. Each one gets a new
    /// number from Avatar_NetPlayer.GetUniqueMarionetteNo and is linked both ways to the caster, so
    /// caster must not be null.
    /// </summary>
    public Avatar_NetMarionette CreateArenaNetMarionette(Avatar_NetPlayer caster, Play_Hero_Info playHeroInfo, AvatarController avatarController, Transform parentTransform, Avatar.eGroup group)
    {
        if (playHeroInfo == null)
            return null;

        Avatar avatar = CreateAvatar("Avatar", "Prefabs/Avatar/Units/NetMarionette", parentTransform, Vector3.zero);
        if (avatar == null)
            return null;

        avatar.Group = group;        
        avatar.formula = new NetMarionetteFormula(avatar, new Play_Hero_Info[]{ playHeroInfo });
        avatar.avatarController = avatarController;
        avatar.isDestroyAvatarOnDead = true;
        avatar.InitializeAvatar();
        avatar.pause = this.pause;

        Avatar_NetMarionette marionette = avatar as Avatar_NetMarionette;
        marionette.user_no = (GameKernel.SecureLong)Avatar_NetPlayer.GetUniqueMarionetteNo();
        marionette.Master = caster;
        caster.RegistMarionette(marionette);

        return marionette;
    }

    /// <summary>
    /// Unlike the arena variants, the prefab comes from the hero record's BasePrefabName rather
    /// than a fixed path.
    /// </summary>
    public Avatar CreateUnit(Play_Hero_Info i_playHeroInfo, Avatar.eGroup i_eGroup, AvatarController i_avatarController, Transform i_transformParent, bool i_isDestroyAvatarOnDead)
    {
        if (i_playHeroInfo == null) {
            return null;
        }

        Avatar avatar = CreateAvatar("Avatar", i_playHeroInfo.recordHeroInfo.BasePrefabName, i_transformParent, Vector3.zero);
        if (null == avatar) {
            return null;
        }

        avatar.Group = i_eGroup;
        avatar.formula = new Formula(avatar, new Play_Hero_Info[]{ i_playHeroInfo });
        avatar.avatarController = i_avatarController;
        avatar.isDestroyAvatarOnDead = i_isDestroyAvatarOnDead;

        avatar.InitializeAvatar();

        avatar.pause = this.pause;

        return avatar;
    }

    public Avatar CreateArenaUnit(Play_Hero_Info i_playHeroInfo, Avatar.eGroup i_eGroup, AvatarController i_avatarController, Transform i_transformParent, bool i_isDestroyAvatarOnDead = false)	// kept on death unless asked (the guild tower's members)
    {
        if (i_playHeroInfo == null) {
            return null;
        }

        Avatar avatar = CreateAvatar("Avatar", "Prefabs/Avatar/Units/ArenaUnit", i_transformParent, Vector3.zero);
        if (null == avatar) {
            return null;
        }

        avatar.Group = i_eGroup;
        avatar.formula = new Formula(avatar, new Play_Hero_Info[]{ i_playHeroInfo });
        avatar.avatarController = i_avatarController;
        avatar.isDestroyAvatarOnDead = i_isDestroyAvatarOnDead;

        avatar.InitializeAvatar();

        avatar.pause = this.pause;

        return avatar;
    }

    /// <summary>
    /// Network unit for a single hero; the array overload below differs only in passing every hero
    /// info to NetUnitFormula.
    /// </summary>
    public Avatar CreateArenaNetUnit(Play_Hero_Info i_playHeroInfo, Avatar.eGroup i_eGroup, AvatarController i_avatarController, Transform i_transformParent, bool i_isDestroyAvatarOnDead)
    {
        if (i_playHeroInfo == null)
            return null;

        Avatar avatar = CreateAvatar("Avatar", "Prefabs/Avatar/Units/NetUnit", i_transformParent, Vector3.zero);
        if (null == avatar)
            return null;

        avatar.Group = i_eGroup;
        avatar.formula = new NetUnitFormula(avatar, new Play_Hero_Info[] { i_playHeroInfo });
        avatar.avatarController = i_avatarController;
        avatar.isDestroyAvatarOnDead = i_isDestroyAvatarOnDead;

        avatar.InitializeAvatar();

        avatar.pause = this.pause;

        return avatar;
    }

    public Avatar CreateArenaNetUnit(Play_Hero_Info[] i_playHeroInfos, Avatar.eGroup i_eGroup, AvatarController i_avatarController, Transform i_transformParent, bool i_isDestroyAvatarOnDead)
    {
        if (i_playHeroInfos == null)
            return null;

        Avatar avatar = CreateAvatar("Avatar", "Prefabs/Avatar/Units/NetUnit", i_transformParent, Vector3.zero);
        if (null == avatar)
            return null;

        avatar.Group = i_eGroup;
        avatar.formula = new NetUnitFormula(avatar, i_playHeroInfos);
        avatar.avatarController = i_avatarController;
        avatar.isDestroyAvatarOnDead = i_isDestroyAvatarOnDead;

        avatar.InitializeAvatar();

        avatar.pause = this.pause;

        return avatar;
    }

    /// <summary>
    /// The object name falls back to the prefab name when no name is given. The remote is created
    /// without a parent at the origin, and the result is null if the created Avatar is not an
    /// Avatar_Remote.
    /// </summary>
    public Avatar CreateRemote(Avatar i_avatarCaster, Action_Info i_actionInfo, Remote_Info i_remoteInfo, string i_stringName, string i_stringPrefabName)
    {
        if (i_remoteInfo == null || i_actionInfo == null || null == i_avatarCaster) { 
            return null;
        }

        Avatar_Remote avatarRemote = null;
        if (i_stringName == null) {
            avatarRemote = CreateAvatar(i_stringPrefabName, i_stringPrefabName, null, Vector3.zero) as Avatar_Remote;
        }
        else {
            avatarRemote = CreateAvatar(i_stringName, i_stringPrefabName, null, Vector3.zero) as Avatar_Remote;
        }
        
        if (null == avatarRemote) { 
            return null;
        }

        avatarRemote.avatarCaster = i_avatarCaster;
        avatarRemote.actionInfo = i_actionInfo;
        avatarRemote.remoteInfo = i_remoteInfo;

        avatarRemote.InitializeAvatar();

        avatarRemote.pause = this.pause;

        return avatarRemote;
    }

    /// <summary>
    /// Prefab and name both come from Remote_Info. Position and rotation are handed to
    /// InitializeAvatar, and isRelayRemote is set only after initialization.
    /// </summary>
    public Avatar CreateRelayRemote(Avatar i_avatarCaster, Action_Info i_actionInfo, Remote_Info i_remoteInfo, Vector3 i_vPosition, Quaternion i_qLocalRotation)
    {
        if (i_remoteInfo == null || i_actionInfo == null || null == i_avatarCaster) { 
            return null;
        }

        Avatar_Remote avatarRemote = CreateAvatar(i_remoteInfo.PrefabName, i_remoteInfo.PrefabName, null, Vector3.zero) as Avatar_Remote;
        if (null == avatarRemote) { 
            return null;
        }

        avatarRemote.avatarCaster = i_avatarCaster;
        avatarRemote.actionInfo = i_actionInfo;
        avatarRemote.remoteInfo = i_remoteInfo;

        avatarRemote.InitializeAvatar(i_vPosition, i_qLocalRotation);
        avatarRemote.isRelayRemote = true;
        avatarRemote.pause = this.pause;

        return avatarRemote;
    }

    /// <summary>
    /// Returns null both for an unknown index and before InitializeAvatarManager has allocated the
    /// maps.
    /// </summary>
    public Avatar FindAvatar(int i_iIndex)
    {
        if(m_dictionaryAvatarByIndex == null)
            return null;
        Avatar avatar = null;
        bool bFind = m_dictionaryAvatarByIndex.TryGetValue(i_iIndex, out avatar);
        if (bFind) {
            return avatar;
        }
        return null;
    }

    /// <summary>
    /// Returns null both for an unregistered GameObject and before the maps exist.
    /// </summary>
    public Avatar FindAvatar(GameObject i_gameObject)
    {
        if(m_dictionaryAvatarByGameObject==null)
            return null;
        Avatar avatar = null;
        bool bFind = m_dictionaryAvatarByGameObject.TryGetValue(i_gameObject, out avatar);
        if (bFind) {
            return avatar;
        }
        return null;
    }

    /// <summary>
    /// Unregisters first, which also destroys the HUD, then asks Unity to destroy the GameObject;
    /// Unity carries out Destroy at the end of the frame.
    /// </summary>
    public void DestroyAvatar(int i_iIndex)
    {
        Avatar avatar = FindAvatar(i_iIndex);
        if (null == avatar)  return;

        RemoveAvatar(avatar);

        if (null != avatar.gameObject) {
            UnityEngine.Object.Destroy(avatar.gameObject);
        }
    }

    public void DestroyAvatar(GameObject i_gameObject)
    {
        Avatar avatar = FindAvatar(i_gameObject);
        if (null == avatar) return;

        RemoveAvatar(avatar);

        if (null != avatar.gameObject) {
            UnityEngine.Object.Destroy(avatar.gameObject);
        }
    }

    // AvatarManager.DestroyAvatar의 unload가 포함된 버전입니다.
    public void DestroyAvatarAndUnload(int i_iIndex)
    {
        Avatar avatar = FindAvatar(i_iIndex);
        if (null == avatar) return;

        // The asset bundle is unloaded before destruction of the GameObject is requested.
        RemoveAvatarAndUnload(avatar);

        if (null != avatar.gameObject) {
            UnityEngine.Object.Destroy(avatar.gameObject);
        }
    }

    // AvatarManager.DestroyAvatar의 unload가 포함된 버전입니다.
    public void DestroyAvatarAndUnload(GameObject i_gameObject)
    {
        Avatar avatar = FindAvatar(i_gameObject);
        if (null == avatar) return;

        RemoveAvatarAndUnload(avatar);

        if (null != avatar.gameObject) {
            UnityEngine.Object.Destroy(avatar.gameObject);
        }
    }
 //............................................................//
 //............................................................//

    public void KillEnemyAll()
    {
        // Does nothing without a player. Otherwise it kills each registered Avatar_Unit that is
        // alive and in a different group from the player's.
        if (null == avatarPlayer) { 
            return;
        }

        foreach (Avatar avatar in m_dictionaryAvatarByGameObject.Values) {
            if ((avatar is Avatar_Unit) == false) continue;
            if (avatar.formula.isDead) continue;
            if (avatarPlayer.Group == avatar.Group) continue;

            avatar.Kill();
        }
    }

    public bool IsPlayer(Avatar i_avatar)
    {
        if (null == i_avatar) return false;
        if (null == avatarPlayer) return false;

        // A match by reference or by shared formula counts as the player.
        if (avatarPlayer == i_avatar) return true;
        // ai가 변경이 되므로 같은 formula로 체크해야 된다.
        if (avatarPlayer.formula == i_avatar.formula) return true;

        return false;
    }

    public bool IsEnemy(Avatar i_avatar)
    {
        // A null avatar or a missing player counts as an enemy. Otherwise only avatars outside the
        // player's group are enemies: with the player in Party, an Enemy-group avatar gives true,
        // and a Party avatar gives false.
        if (null == i_avatar) return true;
        if (null == avatarPlayer) return true;
        if (IsPlayer(i_avatar)) return false;
        if (avatarPlayer.Group != i_avatar.Group) return true;

        return false;
    }

 //.............................................................//
 //.............................................................//
    public void PlayerChange(Avatar i_avatar)
    {
        // The slot is replaced without registering the avatar; since the getter looks it up again
        // by GameObject, an unregistered avatar reads as null.
        m_avatarPlayer = i_avatar;
    }

    public void SceneChangeEvent()
    {
        if (m_dictionaryAvatarByGameObject == null) { 
            return;
        }

        // Calls NowSceneChange on every registered avatar; returns early if the maps have not been
        // allocated.
        Dictionary<GameObject, Avatar>.Enumerator it = m_dictionaryAvatarByGameObject.GetEnumerator();
        while (it.MoveNext()) {
            it.Current.Value.NowSceneChange();
        }
    }
    // 그림자 OnOff
    public void SetShadow(bool flag)
    {
        if (m_dictionaryAvatarByIndex == null) {
            return;
        }

        Dictionary<int, Avatar>.Enumerator it = m_dictionaryAvatarByIndex.GetEnumerator();
        while(it.MoveNext())
        {
            // Avatars without a formula or already dead are skipped, so their shadow keeps its
            // last state.
            if (it.Current.Value.formula != null && !it.Current.Value.formula.isDead)
                it.Current.Value.ShowShadow(flag);
        }
    }
}
