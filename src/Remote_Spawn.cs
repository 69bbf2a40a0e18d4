/*
 * Summons a hero avatar for the caster, either as soon as the remote initializes or when it is
 * destroyed, depending on activateOnDestroy. Offline it builds an arena unit; in arena net mode it
 * builds a marionette with the caster, as a net player, passed as its parent. Both paths take the
 * hero record at avatarIndex, copy the caster's level, upgrade level and rune values, refresh
 * stats, fill hp, place the unit, and add optional lifetime and follow components.
 * m_bSpawnComplete makes any later call a no-op once a spawn has finished.
 */
using UnityEngine;

public class Remote_Spawn : Remote
{
    [SerializeField] int avatarIndex = -1;
    /// <summary>
    /// Lifetime handed to an AvatarTimerComponent; values not above Utils.Epsilon add no timer.
    /// </summary>
    [SerializeField] float avatarDuration = 0.0f;
    [SerializeField] bool activateOnDestroy = false;
    [SerializeField] GameObject spawnFx = null; // 스폰 시 재생 fx       
	[SerializeField] GameObject avatarFxOnDestroy = null;

    [SerializeField] bool sameGroup = true; // 원본 그룹을 따라갈 것인가, 자동반전 할 것인가.

    /// <summary>
    /// Set only after a spawn finishes, so any early return leaves a later call free to try again.
    /// </summary>
    bool m_bSpawnComplete = false;

    public int SpawnAvatarIndex { get { return avatarIndex; } }
    public float AvatarDuration { get { return avatarDuration; } }
    public GameObject SpawnFx { get { return spawnFx; } }
    public GameObject AvatarFxOnDestroy { get { return avatarFxOnDestroy; } }

    public override void InitializeRemote()
    {
        base.InitializeRemote();

        // Immediate spawn; with activateOnDestroy set, the same choice between NetSpawn and Spawn
        // runs from OnDestroy instead.
        if (activateOnDestroy == false)
        {
            if (StartLevel_Info.arenaNetMode == true)
            {
                NetSpawn();
            }
            else
            {
                Spawn();
            }
        }
    }

    void OnDestroy()
    {
        if (activateOnDestroy == true)
        {
            if (StartLevel_Info.arenaNetMode == true)
            {
                NetSpawn();
            }
            else
            {
                Spawn();
            }            
        }
    }

    void Spawn()
    {
        if (m_bSpawnComplete == true)
            return;

        if (Level.instance == null)
            return;

        // Gives up silently unless the whole chain from the remote to the caster's rune values
        // exists, since each link is read below.
        if (null == m_avatarRemote || null == m_avatarRemote.avatarCaster || m_avatarRemote.avatarCaster.formula == null || m_avatarRemote.avatarCaster.formula.currentStatus == null || m_avatarRemote.avatarCaster.formula.currentStatus.formulaValueRune == null)
            return;

        if (m_avatarRemote.avatarCaster.ApplicationQuitEvent == true)
            return;	

        if (null != spawnFx)
        {
            if (null != Level.instance && null != Level.instance.levelObjectRoot)
            {
                // The field now refers to the created instance rather than the prefab. The effect
                // is parented to the level root at this remote's position and rotation; without a
                // level root, nothing is spawned.
                spawnFx = Instantiate(spawnFx) as GameObject;
                spawnFx.transform.parent = Level.instance.levelObjectRoot.transform;
                spawnFx.transform.position = this.gameObject.transform.position;
                spawnFx.transform.rotation = this.gameObject.transform.rotation;
            }              
            else
            {
                return;
            }
        }

        // Unknown index: no record, no unit.
        Record_Hero_Info hero_Info = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", avatarIndex) as Record_Hero_Info;
        if (hero_Info == null)
            return;

        Play_Hero_Info play_Hero_Info = new Play_Hero_Info();
        play_Hero_Info.recordHeroInfo = hero_Info;
        play_Hero_Info.char_no = 0;
        play_Hero_Info.level = m_avatarRemote.avatarCaster.formula.currentStatus.level;            // 원본 레벨 세팅        (원본이 몬스터라면, 여기 들어오기전에 Level_Monster에서 레벨 변조가 이미 이루어진 후임)
        play_Hero_Info.upgradeLevel = m_avatarRemote.avatarCaster.formula.currentStatus.upgradeLevel;   // 원본 upgradeLevel 세팅

        Avatar unit = null;

        Avatar.eGroup eGroup = m_avatarRemote.avatarCaster.Group;

        // Flips the side: Party becomes Enemy, and any other group becomes Party.
        if (!sameGroup)
        {
            if (eGroup == Avatar.eGroup.Party)
                eGroup = Avatar.eGroup.Enemy;
            else
                eGroup = Avatar.eGroup.Party;
        }

        // Party units get a friend controller; all others get an enemy-side unit controller.
        if (eGroup == Avatar.eGroup.Party)
        {
            unit = AvatarManager.instance.CreateArenaUnit(play_Hero_Info, Avatar.eGroup.Party, new AvatarController_Friend(),Level.instance.levelObjectRoot.transform, true);
        }
        else
        {
            unit = AvatarManager.instance.CreateArenaUnit(play_Hero_Info, Avatar.eGroup.Enemy, new AvatarController_Unit(),Level.instance.levelObjectRoot.transform, true);
        }

        // Copies runes, then calls Refresh, so hp is filled from the maxHp computed with the
        // copied values.
        unit.formula.currentStatus.formulaValueRune.CopyValue( m_avatarRemote.avatarCaster.formula.currentStatus.formulaValueRune);

        unit.formula.currentStatus.Refresh();

        unit.formula.currentStatus.hp = unit.formula.currentStatus.maxHp;


        // Placed after creation, at the point FindValidSpawnPosition chooses.
        Vector3 vSpawnPosition = FindValidSpawnPosition();
        unit.gameObject.transform.position = vSpawnPosition;

		// FX.
		unit.fxOnDestroy = avatarFxOnDestroy;

        // 등장타이머	
        if (avatarDuration > Utils.Epsilon)
        {

            AvatarTimerComponent timerComponent = unit.gameObject.AddComponent("AvatarTimerComponent") as AvatarTimerComponent;
            timerComponent.avatarDuration = avatarDuration;     // 클론의 경우 이 타이머에 의해 파괴된다.
        }

        // Only party units follow the player, with teleportBaseDistance 12 and checkTerm 1.
        if (eGroup == Avatar.eGroup.Party)
        {
            AvatarFollowPlayerComponent followComponent = unit.gameObject.AddComponent<AvatarFollowPlayerComponent>();
            if (null != followComponent)
            {
                followComponent.teleportBaseDistance = 12.0f;
                followComponent.checkTerm = 1.0f;
            }
        }

        // The spawn skill effect is created last, with null passed, after position and components
        // are set.
        unit.formula.CreateSpawnSkillEffect( null );

        m_bSpawnComplete = true;
    }

    void NetSpawn()
    {
        if(m_bSpawnComplete == true)
            return;

        // Unlike Spawn, checks only the remote and the caster; the caster must also be an
        // Avatar_NetPlayer further down.
        if (null == m_avatarRemote || null == m_avatarRemote.avatarCaster)
            return;

        if (m_avatarRemote.avatarCaster.ApplicationQuitEvent == true)
            return;

        if (null != spawnFx)
        {
            if (null != Level.instance && null != Level.instance.levelObjectRoot)
            {
                spawnFx = Instantiate(spawnFx) as GameObject;
                spawnFx.transform.parent = Level.instance.levelObjectRoot.transform;
                spawnFx.transform.position = this.gameObject.transform.position;
                spawnFx.transform.rotation = this.gameObject.transform.rotation;
            }              
            else
            {
                return;
            }
        }

        Record_Hero_Info hero_Info = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", avatarIndex) as Record_Hero_Info;
        if (hero_Info == null)
            return;

        if (null == m_avatarRemote.avatarCaster)
            return;

        // The caster is passed as the parent of CreateArenaNetMarionette, so any other avatar type
        // ends the spawn here.
        Avatar_NetPlayer avatarParent = m_avatarRemote.avatarCaster as Avatar_NetPlayer;

        if( avatarParent == null )
            return;	

        Play_Hero_Info play_Hero_Info = new Play_Hero_Info();
        play_Hero_Info.recordHeroInfo = hero_Info;
        play_Hero_Info.char_no = 0;
        play_Hero_Info.level = m_avatarRemote.avatarCaster.formula.currentStatus.level;            // 원본 레벨 세팅        (원본이 몬스터라면, 여기 들어오기전에 Level_Monster에서 레벨 변조가 이미 이루어진 후임)
        play_Hero_Info.upgradeLevel = m_avatarRemote.avatarCaster.formula.currentStatus.upgradeLevel;   // 원본 upgradeLevel 세팅

        Avatar.eGroup eGroup = m_avatarRemote.avatarCaster.Group;

        if (!sameGroup)
        {
            if (eGroup == Avatar.eGroup.Party)
                eGroup = Avatar.eGroup.Enemy;
            else
                eGroup = Avatar.eGroup.Party;
        }            

        // The group goes in directly, and the controller is the same whichever side is chosen.
        Avatar_NetMarionette unit = AvatarManager.instance.CreateArenaNetMarionette( avatarParent, play_Hero_Info, new AvatarController_ArenaUnit(), 
                                                                                    Level.instance.levelObjectRoot.transform, eGroup);

        unit.formula.currentStatus.formulaValueRune.CopyValue( m_avatarRemote.avatarCaster.formula.currentStatus.formulaValueRune);

        unit.formula.currentStatus.Refresh();

        unit.formula.currentStatus.hp = unit.formula.currentStatus.maxHp;


        Vector3 vSpawnPosition = FindValidSpawnPosition();
        unit.gameObject.transform.position = vSpawnPosition;

        // FX.
        unit.fxOnDestroy = avatarFxOnDestroy;

        // 등장타이머	
        if (avatarDuration > Utils.Epsilon)
        {
            AvatarTimerComponent timerComponent = unit.gameObject.AddComponent("AvatarTimerComponent") as AvatarTimerComponent;
            timerComponent.avatarDuration = avatarDuration;     // 클론의 경우 이 타이머에 의해 파괴된다.
        }

        if (eGroup == Avatar.eGroup.Party)
        {
            AvatarFollowPlayerComponent followComponent = unit.gameObject.AddComponent<AvatarFollowPlayerComponent>();
            if (null != followComponent)
            {
                followComponent.teleportBaseDistance = 12.0f;
                followComponent.checkTerm = 1.0f;
            }
        }

        unit.formula.CreateSpawnSkillEffect( null );

        // Passes the side opposite the unit's group: a Party unit sends Enemy and any other sends
        // Party, along with this remote's object name.
        eGroup = (unit.Group == Avatar.eGroup.Party ? Avatar.eGroup.Enemy : Avatar.eGroup.Party);

        unit.CompleteSpawnByRemoteSpawn(eGroup, this.gameObject.name);


        m_bSpawnComplete = true;
        
    }

    protected Vector3 FindValidSpawnPosition()
    {
        Vector3 vValidPosition = this.gameObject.transform.position;

        // Fallback spot is the caster's position when there is a caster, otherwise the remote's
        // own.
        if (m_avatarRemote != null && m_avatarRemote.avatarCaster != null)
        {
            vValidPosition = m_avatarRemote.avatarCaster.transform.position;
        }

        // Looks up the A* graph node at the remote's position. With no node, or an unwalkable node
        // whose Tag is not 1, the fallback is used; a walkable node, or one tagged 1, keeps the
        // remote's own position.
        Pathfinding.GraphNode node = AstarPath.active.FindNode(this.gameObject.transform.position);

        if (node == null) return vValidPosition;
        
        if (!node.Walkable && node.Tag != 1u) return vValidPosition;        

        vValidPosition = this.gameObject.transform.position;

        return vValidPosition;
    }	

}
