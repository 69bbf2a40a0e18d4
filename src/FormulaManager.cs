/*
 * Runs data-driven combat actions described by Action_Info. Each activation spawns the action's Fx
 * on the caster and optionally hits level objects. It then selects target avatars by group, shape,
 * sort and count, applies the action's effects to each target and damages it when they report
 * success. Finally it creates the listed remotes and recurses into nested actions.
 * Action_Activate, Local_Action_Activate and Action_ActivateForRemote share this order but differ
 * in which formula receives effects and where targeting is centered. Target and level-object
 * selection reconfigure shared static selectors and comparers held by GameObjectFacade before
 * every collection.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AStar;

public class FormulaManager {
#region ----- Packet -----
    /// <summary>
    /// Remote 생성(재전달).
    /// </summary>
    /// <param name='avatarCaster'>
    /// Avatar caster.
    /// </param>
    /// <param name='actionInfo'>
    /// Action info.
    /// </param>
    /// <param name='remoteInfo'>
    /// Remote info.
    /// </param>
    public static void Remote_Activate(Avatar avatarCaster,
                                     Action_Info actionInfo,
                                     Remote_Info remoteInfo)
    {
        // Returns without creating anything when either info is missing; remotes flagged
        // RelayRemote are refused here too, the same skip the activation loops below apply.
        if(null == actionInfo) return;
        if(null == remoteInfo) return;
        if(remoteInfo.RelayRemote) return;
        
        // Passes null as the fourth argument, as every CreateRemote call in this class does, and
        // takes the prefab name from remoteInfo.
        AvatarManager.instance.CreateRemote(avatarCaster,
                                            actionInfo,
                                            remoteInfo,
                                            null,
                                            remoteInfo.PrefabName);
    }
#endregion
	
    /// <summary>
    /// Action 활성화(서버에서만 사용).
    /// </summary>
    /// <returns>
    /// The target avatar list.
    /// </returns>
    /// <param name='i_avatarCaster'>
    /// I_avatar caster.
    /// </param>
    /// <param name='i_actionInfo'>
    /// I_action info.
    /// </param>
    public static List<Avatar> Action_Activate(Avatar i_avatarCaster, 
								   Action_Info i_actionInfo)
    {
        // A missing action yields a fresh empty list rather than null, so callers can iterate the
        // result without checking it.
        if(null == i_actionInfo) {
            Debug.Log("ActionInfo is null");
            return new List<Avatar>();
        }      
        
        // Spawn Fx
        FxManager.instance.CreateFx(i_actionInfo.FxName, 
									i_avatarCaster.transform, 
									Vector3.zero);
        
        // Hit LevelObject
        if(i_actionInfo.IsHitLevelObject) OnHit_LevelObject(i_avatarCaster, i_actionInfo);
        
        // TargetSelect
        var targetAvatarList = TargetSelect(i_avatarCaster, i_actionInfo);
        
        // Effect Apply
        for(int i = 0; i < targetAvatarList.Count; ++i) {
            var avatar = targetAvatarList[i];
            // Damage depends on Effect_Activate's last-effect outcome; with an empty EffectList
            // every selected target is damaged.
            bool bEffectApply = Effect_Activate(i_avatarCaster, 
										   avatar, 
										   i_actionInfo, 
										   i_actionInfo.EffectList);
            if(!bEffectApply) continue;
            // Damage runs once per target per action, after its effects, so a nested action that
            // selects the same avatar hits it again.
            avatar.Damage(i_actionInfo.HitSkillType, 
						  (int)i_actionInfo.HitSkillIndex, 
						  i_avatarCaster);
        }
        
        // Remote Activate
        for(int i = 0; i < i_actionInfo.RemoteList.Length; ++i) {
            var remoteInfo = i_actionInfo.RemoteList[i];
            if(remoteInfo.IgnoreActivateEvent) continue;
            if(remoteInfo.RelayRemote) continue;
            AvatarManager.instance.CreateRemote(i_avatarCaster,
										   i_actionInfo,
										   remoteInfo,
										   null,
										   remoteInfo.PrefabName);
        }
        
        // Action Activate
        for(int i = 0; i < i_actionInfo.ActionList.Length; ++i) {
            // Nested actions run through the same pipeline with the same caster, each re-selecting
            // targets from the caster's position; their target lists are discarded, so only this
            // action's own targets are returned.
            Action_Activate(i_avatarCaster, i_actionInfo.ActionList[i]);
        }
		
        // return result apply avatar list
        return targetAvatarList;
    }
	
    /// <summary>
    /// Same pipeline as Action_Activate, except that effects go through
    /// Avatar_Net.netFormula.Local_CreateFormula_Effect and nested actions recurse into this local
    /// variant rather than Action_Activate.
    /// </summary>
    public static List<Avatar> Local_Action_Activate(Avatar i_avatarCaster, 
													 Action_Info i_actionInfo)
    {
        if(null == i_actionInfo) {
            Debug.Log("ActionInfo is null");
            return new List<Avatar>();
        }      
        
        // Spawn Fx
        FxManager.instance.CreateFx(i_actionInfo.FxName, 
									i_avatarCaster.transform, 
									Vector3.zero);
        
        // Hit LevelObject
        if(i_actionInfo.IsHitLevelObject) OnHit_LevelObject(i_avatarCaster, i_actionInfo);
        
        // TargetSelect
        var targetAvatarList = TargetSelect(i_avatarCaster, i_actionInfo);
        
        // Effect Apply
        for(int i = 0; i < targetAvatarList.Count; ++i) {
            var avatar = targetAvatarList[i];
            // Targets that are not Avatar_Net get neither effects nor Damage, yet they stay in the
            // returned list, so callers receive every selected avatar, not only the affected ones.
            if(!(avatar is Avatar_Net)) continue;
            bool bEffectApply = Local_Effect_Activate_For_Net(i_avatarCaster, 
															 avatar as Avatar_Net,
											 				 i_actionInfo, 
															 i_actionInfo.EffectList);
            if(!bEffectApply) continue;
            avatar.Damage(i_actionInfo.HitSkillType, 
						  (int)i_actionInfo.HitSkillIndex, 
						  i_avatarCaster);
        }
        
        // Remote Activate
        for(int i = 0; i < i_actionInfo.RemoteList.Length; ++i) {
            var remoteInfo = i_actionInfo.RemoteList[i];
            if(remoteInfo.IgnoreActivateEvent) continue;
            if(remoteInfo.RelayRemote) continue;
            AvatarManager.instance.CreateRemote(i_avatarCaster,
										   i_actionInfo,
										   remoteInfo,
										   null,
										   remoteInfo.PrefabName);
        }
        
        // Action Activate
        for(int i = 0; i < i_actionInfo.ActionList.Length; ++i) {
            // Recursion stays on the local path, so nested actions likewise only touch Avatar_Net
            // targets.
            Local_Action_Activate(i_avatarCaster, i_actionInfo.ActionList[i]);
        }
		
        // return result apply avatar list
        return targetAvatarList;
    }
	
    /// <summary>
    /// Action 활성화(리모트에서만 사용).
    /// </summary>
    /// <returns>
    /// The target avatar list.
    /// </returns>
    /// <param name='i_avatarCaster'>
    /// I_avatar caster.
    /// </param>
    /// <param name='i_actionInfo'>
    /// I_action info.
    /// </param>
    public static List<Avatar> Action_ActivateForRemote(Avatar i_remote,
								  			  Avatar i_avatarCaster, 
								   			  Action_Info i_actionInfo)
    {
        if(null == i_actionInfo) {
            Debug.Log("ActionInfo is null");
            return new List<Avatar>();
        }  
        
        // Targeting and level-object hits below are centered on i_remote, so without it an empty
        // list is returned before any Fx is spawned.
        if(null == i_remote) return new List<Avatar>();
        
        // With no caster the remote stands in for it, so Fx, effect source, Damage credit and
        // spawned remotes then all belong to the remote.
        if(null == i_avatarCaster) i_avatarCaster = i_remote;
        
        // Spawn Fx
        FxManager.instance.CreateFx(i_actionInfo.FxName, 
									i_avatarCaster.transform, 
									Vector3.zero);
        
        // Hit LevelObject
        if(i_actionInfo.IsHitLevelObject) OnHit_LevelObject(i_remote, i_actionInfo);
        
        // TargetSelect
        var targetAvatarList = TargetSelect(i_remote, i_actionInfo);
        
        // Effect Apply
        Avatar avatar = null;
        for(int i = 0; i < targetAvatarList.Count; ++i) {
            avatar = targetAvatarList[i];
            // Targets were chosen around the remote, but effects and Damage are attributed to the
            // caster.
            bool bEffectApply = Effect_Activate(i_avatarCaster, 
							   					avatar, 
                 				   				i_actionInfo, 
										   		i_actionInfo.EffectList);
            if(!bEffectApply) continue;
            avatar.Damage(i_actionInfo.HitSkillType, 
						  (int)i_actionInfo.HitSkillIndex, 
						  i_avatarCaster);
        }
        
        // Remote Activate
        Remote_Info remoteInfo = null;
        for(int i = 0; i < i_actionInfo.RemoteList.Length; ++i) {
            remoteInfo = i_actionInfo.RemoteList[i];
            if(remoteInfo.IgnoreActivateEvent) continue;
            if(remoteInfo.RelayRemote) continue;
            // Spawned remotes are created for the caster, not for the remote that triggered this
            // action.
            AvatarManager.instance.CreateRemote(i_avatarCaster,
							   			   i_actionInfo,
									       remoteInfo,
										   null,
							               remoteInfo.PrefabName);
        }
        
        // Action Activate
        Action_Info subActionInfo = null;
        for(int i = 0; i < i_actionInfo.ActionList.Length; ++i) {
            subActionInfo = i_actionInfo.ActionList[i];
            // Sub-actions use Action_ActivateForRemote with the same remote. Their targeting
            // therefore centers on the remote, not the caster.
            Action_ActivateForRemote(i_remote,
							i_avatarCaster, 
							subActionInfo);
        }
		
        // return result apply avatar list
        return targetAvatarList;
    }
	
    /// <summary>
    /// SkillType이 있는 대상을 찾아 SpecialDamage 효과 적용.
    /// </summary>
    /// <param name="i_avatarCaster">캐릭터.</param>
    /// <param name="i_actionInfoTargetSelect">타켓 설정을 위한 ActionInfo.</param>
    /// <param name="i_targetAvatarList">타켓 ActionInfo에 의해서 이미 SelectTarget이 완료된 Avatar List.</param>
    /// <returns>메모리를 할당하지 않는 경우에는 0 리턴, 할당한 경우에는 힛된 캐릭터수 리턴.</returns>
    public static int Action_ActivateForTypeSkill(Avatar i_avatarCaster, 
												  Action_Info i_actionInfoTargetSelect, 
												  List<Avatar> i_targetAvatarList)
    {
        // 공격을 할 수 없는 상황이면
        if(null == i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroTypeSKill.recordSkillInfo) return 0;
        
        // The caster's hero type-skill record has already been dereferenced above; these guards
        // then drop calls with no target list or no selecting action.
        if(null == i_targetAvatarList) return 0;
        if(null == i_actionInfoTargetSelect) return 0;
        
        // 적만 공격 가능하다면
        if(Action_Info.eGroup.enemy != i_actionInfoTargetSelect.TargetSelectGroup) return 0;
        
        List<Avatar> resultTarget = null;
        // Type-skill effects are only layered onto actions that carry effects of their own; an
        // action with an empty EffectList applies nothing here even if it selected targets.
        if(0 != i_actionInfoTargetSelect.EffectList.Length) {
            // 대상 AvatarList를 순회하면서 Type 스킬 Effect 적용
            Avatar avatar = null;
            // Each target is checked against the caster hero's formula Type; a target whose status
            // blocks that type is skipped for all type-skill actions.
            for(int i = 0; i < i_targetAvatarList.Count; ++i) {
                avatar = i_targetAvatarList[i];
                
                // 차단 상태인지 확인
                if(avatar.formula.currentStatus.IsTypeSkillBlock(i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type))
                    continue; // 차단된 대상이면 넘어감
                
                Action_Info actionInfo = null;
                // Every action of the type skill is applied to the target, but only its EffectList
                // and Damage are used: its own TargetSelect, Fx, remotes and nested ActionList are
                // not run here.
                for(int j = 0; j < i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroTypeSKill.recordSkillInfo.ActionList.Length; ++j) {
                    actionInfo = i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroTypeSKill.recordSkillInfo.ActionList[j];
                    bool bEffectApply = Effect_Activate(i_avatarCaster, 
														avatar, 
                 				   						actionInfo, 
										   				actionInfo.EffectList);
                    // As in the main pipeline, Damage follows only when the last effect of that
                    // type-skill action returned true.
                    if(!bEffectApply) continue;
		            avatar.Damage(actionInfo.HitSkillType, 
								  (int)actionInfo.HitSkillIndex, 
								  i_avatarCaster);
                }
            }
        }
        
        return (null == resultTarget) ? 0 : resultTarget.Count;
    }
	
    /// <summary>
    /// Action Effect 활성화.
    /// </summary>
    /// <returns>
    /// The effect activate.
    /// </returns>
    /// <param name='i_avatarCaster'>
    /// I_avatar caster.
    /// </param>
    /// <param name='i_avatar'>
    /// I_avatar.
    /// </param>
    /// <param name='i_actionInfo'>
    /// I_action info.
    /// </param>
    public static bool Effect_Activate(Avatar i_avatarCaster, 
								   Avatar i_avatar, 
								   Action_Info i_actionInfo, 
								   Effect_Info[] effectList)
    {
        // Starts true so an empty effectList counts as applied; each iteration overwrites it, so
        // only the last CreateFormula_Effect result is returned, e.g. results [true, false] give
        // false and [false, true] give true.
        bool result = true;
        
        for(int j = 0; j < effectList.Length; ++j) {
            Effect_Info effectInfo = effectList[j];
            // Effects are built on the target's formula with the caster as source and the action's
            // DeadSkillIndex cast to int; every effect is attempted even after one returns false.
            result = i_avatar.formula.CreateFormula_Effect(effectInfo, 
														  (int)i_actionInfo.DeadSkillIndex,
														   i_avatarCaster);
        }
        return result;
    }
	
    public static bool Local_Effect_Activate_For_Net(Avatar avatarCaster, 
										 Avatar_Net avatar, 
                                         Action_Info actionInfo, 
								         Effect_Info[] effects)
    {
        // Same last-result rule as Effect_Activate, applied through the target's netFormula.
        bool result = true;
        
        for(int i = 0; i < effects.Length; ++i) {
            Effect_Info effectInfo = effects[i];
            result = avatar.netFormula.Local_CreateFormula_Effect(effectInfo, 
										 						 (int)actionInfo.DeadSkillIndex,
										  					 	 avatarCaster);
        }
        return result;
    }
	
	
    /// <summary>
    /// 시전자 위치에서 Target 지정.
    /// </summary>
    /// <returns>
    /// The select.
    /// </returns>
    /// <param name='i_avatarCaster'>
    /// I_avatar caster.
    /// </param>
    /// <param name='i_actionInfo'>
    /// I_action info.
    /// </param>
    public static List<Avatar> TargetSelect(Avatar i_avatarCaster, Action_Info i_actionInfo)
    {
        // sort...
        IComparer<Avatar> comparer = null;
        // The comparers are shared static instances; nearest and farthest are re-anchored on the
        // caster's current position each call, random needs no anchor, and any other sort leaves
        // comparer null for Collect.
        switch(i_actionInfo.TargetSelectSort) {
        case Action_Info.eSort.nearest:
            GameObjectFacade.avatarComparerNearest.position = i_avatarCaster.transform.position;
            comparer = GameObjectFacade.avatarComparerNearest;
            break;
        case Action_Info.eSort.farthest:
            GameObjectFacade.avatarComparerFarthest.basePosition = i_avatarCaster.transform.position;
            comparer = GameObjectFacade.avatarComparerFarthest;
            break;
        case Action_Info.eSort.random:
            comparer = GameObjectFacade.avatarComparerRandom;
            break;
        }
        
        // target group...
        List<Avatar> result = new List<Avatar>(32);
        // includeOwner is set to true only for party; enemy leaves it false.
        bool includeOwner = false;
        AvatarSelector.eSelectGroup selectAvatarGroup = AvatarSelector.eSelectGroup.all;
        switch(i_actionInfo.TargetSelectGroup) {
        case Action_Info.eGroup.enemy:
            selectAvatarGroup = AvatarSelector.eSelectGroup.other;
            break;
        case Action_Info.eGroup.party:
            includeOwner = true;
            selectAvatarGroup = AvatarSelector.eSelectGroup.same;
            break;
        case Action_Info.eGroup.self:
            // self returns just the caster at once, skipping shape, sort and count, so
            // TargetSelectType and TargetSelectCount have no effect for it.
            result.Add(i_avatarCaster);
            return result;
        default:
            // none yields an empty list silently; any other unhandled group logs a warning before
            // returning it empty.
            if (i_actionInfo.TargetSelectGroup != Action_Info.eGroup.none)
            	Debug.LogWarning("Invalid TargetSelectGroup : " + i_actionInfo.TargetSelectGroup);
            return result;
        }
        
        // object selector...
        GameObjectSelector<Avatar> selector = null;
        // The selectors are reused across calls, so owner, group flags and radius are rewritten on
        // each call before use.
        switch(i_actionInfo.TargetSelectType) {
        case Action_Info.eSelectType.sphere:
            GameObjectFacade.avatarSelectorSphere.owner = i_avatarCaster;
            GameObjectFacade.avatarSelectorSphere.isIncludeOwner = includeOwner;
            GameObjectFacade.avatarSelectorSphere.selectGroup = selectAvatarGroup;
            GameObjectFacade.avatarSelectorSphere.radius = i_actionInfo.TargetSelectRadius;
            selector = GameObjectFacade.avatarSelectorSphere;
            break;
        case Action_Info.eSelectType.sector:
            GameObjectFacade.avatarSelectorSector.owner = i_avatarCaster;
            GameObjectFacade.avatarSelectorSector.isIncludeOwner = includeOwner;
            GameObjectFacade.avatarSelectorSector.selectGroup = selectAvatarGroup;
            GameObjectFacade.avatarSelectorSector.radius = i_actionInfo.TargetSelectRadius;
            GameObjectFacade.avatarSelectorSector.angle = i_actionInfo.TargetSelectAngle;
            // nearRadius scales with the caster's size: a caster radius of 0.5 gives 1.0, half the
            // factor OnHit_LevelObject uses.
            GameObjectFacade.avatarSelectorSector.nearRadius = i_avatarCaster.radius * 2;
            selector = GameObjectFacade.avatarSelectorSector;
            break;
        default:
            if (i_actionInfo.TargetSelectType != Action_Info.eSelectType.none)
            	Debug.LogWarning("Invalid TargetSelectType : " + i_actionInfo.TargetSelectType);
            return result;
        }
        
        // Collect fills result with "Unit" candidates using the chosen selector and comparer; the
        // trim below keeps leading entries, so the comparer decides which targets survive.
        GameObjectFacade.Collect<Avatar>(result, "Unit", selector, comparer);

		// A TargetSelectCount of 0 means no limit; otherwise the tail is removed, e.g. 5 found
		// with a limit of 3 gives RemoveRange(3, 2), leaving the first three.
		if(0 != i_actionInfo.TargetSelectCount) {
            if (result.Count > i_actionInfo.TargetSelectCount)
                result.RemoveRange(i_actionInfo.TargetSelectCount, result.Count - i_actionInfo.TargetSelectCount);
		}
        
        return result;
    }
    
    /// <summary>
    /// Hits level objects in the action's shape around the caster; unlike TargetSelect there is no
    /// group filter and no count limit, so every collected object is hit.
    /// </summary>
    public static void OnHit_LevelObject(Avatar i_avatarCaster, Action_Info i_actionInfo)
    {
        // sort...
        IComparer<LevelObject> comparer = null;
        switch(i_actionInfo.TargetSelectSort) {
        case Action_Info.eSort.nearest:
            GameObjectFacade.levelObjectComparerNearest.position = i_avatarCaster.transform.position;
            comparer = GameObjectFacade.levelObjectComparerNearest;
            break;
        case Action_Info.eSort.farthest:
            GameObjectFacade.levelObjectComparerFarthest.basePosition = i_avatarCaster.transform.position;
            comparer = GameObjectFacade.levelObjectComparerFarthest;
            break;
        case Action_Info.eSort.random:
            comparer = GameObjectFacade.levelObjectComparerRandom;
            break;
        }
        
        // find...
        List<LevelObject> result = new List<LevelObject>(32);
        LevelObjectSelector selector = null;
        // An unset or unknown select type returns silently, without the warning TargetSelect logs.
        switch(i_actionInfo.TargetSelectType) {
        case Action_Info.eSelectType.sphere:
            GameObjectFacade.levelObjectSelectorSphere.owner = i_avatarCaster;
            GameObjectFacade.levelObjectSelectorSphere.radius = i_actionInfo.TargetSelectRadius;
            // Only auto-hit objects are selected and triggers are excluded; both flags are set on
            // each call because the selector is shared.
            GameObjectFacade.levelObjectSelectorSphere.isSelectAutoHit = true;
            GameObjectFacade.levelObjectSelectorSphere.isSelectTrigger = false;
            selector = GameObjectFacade.levelObjectSelectorSphere;
            break;
        case Action_Info.eSelectType.sector:
            GameObjectFacade.levelObjectSelectorSector.owner = i_avatarCaster;
            GameObjectFacade.levelObjectSelectorSector.radius = i_actionInfo.TargetSelectRadius;
            GameObjectFacade.levelObjectSelectorSector.angle = i_actionInfo.TargetSelectAngle;
            // nearRadius here is four times the caster radius, e.g. 0.5 gives 2.0.
            GameObjectFacade.levelObjectSelectorSector.nearRadius = i_avatarCaster.radius * 4;
            GameObjectFacade.levelObjectSelectorSector.isSelectAutoHit = true;
            GameObjectFacade.levelObjectSelectorSector.isSelectTrigger = false;
            selector = GameObjectFacade.levelObjectSelectorSector;
            break;
        default:
            return;
        }
        
        // Each collected "Object" entry receives OnHit with the caster, in the order Collect
        // returns them.
        GameObjectFacade.Collect<LevelObject>(result, "Object", selector, comparer);
        for (int i = 0; i < result.Count; ++i)
            result[i].OnHit(i_avatarCaster);
    }
}
