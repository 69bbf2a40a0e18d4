/*
 * Runs the same effect bookkeeping as the player formula, but for a networked non-player unit
 * whose death follows hit points synced from the network. isDead reads NetSyncHp of the current
 * status, and SyncHpNMana writes NetSyncHp and mpRate from received data. As a result, the dead
 * checks in both creation paths and in OnDamage follow the last sync. Effects decided locally are
 * reported to the local player avatar, tagged with this unit's user_no, rather than to the unit.
 * Effects received through Net_CreateFormula_Effect are started without any report.
 */
using UnityEngine;
using System.Collections.Generic;
using GameKernel;
using Network.Cmd;


public class NetUnitFormula : NetFormula
{
	/// <summary>
	/// Null when the avatar is not an Avatar_NetUnit or when the single-info constructor is used.
	/// Its user_no tags every report sent through the player avatar.
	/// </summary>
	protected Avatar_NetUnit master = null;
	
	public NetUnitFormula(Avatar avatar, Play_Hero_Info[] playHeroInfos)
		: base(avatar, playHeroInfos)
	{
		master = avatar as Avatar_NetUnit;
	}
	
	/// <summary>
	/// Leaves master null, unlike the constructor above.
	/// </summary>
	public NetUnitFormula( Play_Hero_Info playHeroInfo )
		: base(playHeroInfo)
	{

	}

	/// <summary>
	/// The unit counts as dead when it has no current status, or when its synced hp is zero or
	/// below. A locally computed hp is not consulted, so the unit stays alive here until a sync
	/// says otherwise.
	/// </summary>
	public override bool isDead
	{
		get
		{
			if (currentStatus == null)
				return true;
			return currentStatus.NetSyncHp <= 0;
		}
	}

	public override bool CreateFormula_Effect(Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster)
	{
		Avatar_Net avatarCasterNet = i_avatarCaster as Avatar_Net;
		// Only a caster that is an Avatar_Net controlled on this client can apply effects here;
		// effects from any other caster are refused.
		if (avatarCasterNet == null || avatarCasterNet.LocalControlNetUnit == false)
			return false;

		if (this.isDead == true)
			return false;
		
		if (i_effectinfo == null)
			return false;
		
		if (IsIgnoreGroupIndex(i_effectinfo.GroupIndex) == true)
			return false;

		// Reports go through the local player avatar, looked up once per call. When there is none,
		// or it is not an Avatar_NetPlayer, effects still apply but nothing is reported.
		Avatar_NetPlayer player = null;
		if ( AvatarManager.instance.avatarPlayer != null )
			player = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
		
		if (AvatarManager.instance.IsPlayer(i_avatarCaster))
		{
			SceneState_Level.instance.mainCameraController.AddActionForce(avatar.gameObject.transform.position - i_avatarCaster.transform.position);
		}
		
		NetFormula_Effect newFormulaEffect = null;
		
		bool checkWhenSame = true;
		
		switch (i_effectinfo.Type)
		{
		case Effect_Info.eType.active:
			// For a non-zero index, an active effect already present is kept unchanged and true is
			// returned with no report; index 0 always creates a new instance.
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					return true;
				}
			}
			newFormulaEffect = new NetFormula_Effect_Active(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.dot:
			// A FailPercentage at or below float.Epsilon skips the roll. Otherwise a roll below it
			// refuses the effect: with 40, a roll of 10 returns false and a roll of 75 continues.
			if (float.Epsilon < i_effectinfo.FailPercentage && UnityEngine.Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
			{
				return false;
			}
			
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);
					
					if (player != null)
					{
						// The restart is reported through the player avatar, tagged with this
						// unit's user_no.
						player.RestartUnitFormulaEffect(findedEffect as NetFormula_Effect, master.user_no.Value);
					}
					
					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_Dot(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.passive:
			if (float.Epsilon < i_effectinfo.FailPercentage && UnityEngine.Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
			{
				return false;
			}
			
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					// On restart, passive, stun, ignorebygroupindex and silence pass checkWhenSame
					// false, while dot keeps it true.
					checkWhenSame = false;
					
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);
					
					if (player != null)
					{
						player.RestartUnitFormulaEffect(findedEffect as NetFormula_Effect, master.user_no.Value);
					}
					
					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_Passive(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.stun:
			if (float.Epsilon < i_effectinfo.FailPercentage && UnityEngine.Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
			{
				return false;
			}
			
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					checkWhenSame = false;
					
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);
					
					if (player != null)
					{
						player.RestartUnitFormulaEffect(findedEffect as NetFormula_Effect, master.user_no.Value);
					}
					
					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_Stun(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		// Remove-by-group, cooldown-add and immunity effects are created each time, with no index
		// lookup and no roll.
		case Effect_Info.eType.removebygroupindex:
			newFormulaEffect = new NetFormula_Effect_RemoveByGroupIndex(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.ignorebygroupindex:
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					checkWhenSame = false;
					
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);
					
					if (player != null)
					{
						player.RestartUnitFormulaEffect(findedEffect as NetFormula_Effect, master.user_no.Value);
					}
					
					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_IgnoreByGroupIndex(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.skillcooltimeadd:
			newFormulaEffect = new NetFormula_Effect_SkillCoolTimeAdd(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.allimmune:
		case Effect_Info.eType.physicalimmune:
		case Effect_Info.eType.magicalimmune:
		case Effect_Info.eType.physicalmagicalimmune:
			newFormulaEffect = new NetFormula_Effect_Immune(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, i_effectinfo.Type,  false);
			break;
			
		case Effect_Info.eType.silence:
			// This comparison is reversed from the dot, passive and stun cases: a roll at or above
			// FailPercentage refuses the effect, so FailPercentage 40 lets it through only on
			// rolls below 40.
			if (float.Epsilon < i_effectinfo.FailPercentage && UnityEngine.Random.Range(0.1f, 100f) >= i_effectinfo.FailPercentage)
			{
				return false;
			}
			
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					checkWhenSame = false;
					
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);
					
					if (player != null)
					{
						player.RestartUnitFormulaEffect(findedEffect as NetFormula_Effect, master.user_no.Value);
					}
					
					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_Silence(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
		case Effect_Info.eType.metamorphosis:
			// Metamorphosis has no fail roll on this path.
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					NetFormula_Effect_Metamorphosis eff = findedEffect as NetFormula_Effect_Metamorphosis;
					// The rounded SrcValue_Min_Rate is compared with the current target, so 5.2
					// matches toHeroIndex 5 and restarts it without a report. A different target
					// destroys the existing transformation before a new one is created.
					if ( Mathf.RoundToInt((float)i_effectinfo.SrcValue_Min_Rate) == eff.toHeroIndex )
					{
						findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false);

						return true;
					}
					else
						DestroyFormula_Effect(findedEffect, true);
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_Metamorphosis(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false, false);
			
			break;
		default:
			return false;
		}
		
		if (newFormulaEffect == null)
		{
			return false;
		}
		
		// The effect is started, then added to the list, then reported with this unit's user_no
		// when a player avatar exists.
		newFormulaEffect.OnStartEffect();
		
		m_listFormulaEffect.Add(newFormulaEffect);
		
		if (player != null)
		{
			player.CreateUnitFormulaEffect(newFormulaEffect, master.user_no.Value);
		}
		
		return true;
	}

	/// <summary>
	/// Applies an effect received over the network: no caster, group-ignore or roll checks, and no
	/// report. lifeTime is used only by stun, while value and critical reach only the active and
	/// dot events.
	/// </summary>
	public override bool Net_CreateFormula_Effect(Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, float lifeTime, float value = 0f, bool critical = false)
	{
		if (this.isDead == true)
			return false;
		
		if (i_effectinfo == null)
			return false;
		
		NetFormula_Effect newFormulaEffect = null;
		
		bool checkWhenSame = true;
		
		switch (i_effectinfo.Type)
		{
		case Effect_Info.eType.active:
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					return true;
				}
			}
			newFormulaEffect = new NetFormula_Effect_Active(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, true);

			// Raises the network event on master's formula with the received value and critical
			// flag and the default dead-skill index.
			NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
			break;
			
		case Effect_Info.eType.dot:
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);

					// A restarted dot raises the same event before returning.
					NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
	
					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_Dot(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, true);

			NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
			break;
			
		case Effect_Info.eType.passive:
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					checkWhenSame = false;
					
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);
					
					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_Passive(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.stun:
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					checkWhenSame = false;
					
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);
					
					return true;
				}
			}
			
			// Stun uses the overload that takes the received lifeTime.
			newFormulaEffect = new NetFormula_Effect_Stun(this, i_effectinfo, lifeTime, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.removebygroupindex:
			newFormulaEffect = new NetFormula_Effect_RemoveByGroupIndex(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.ignorebygroupindex:
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					checkWhenSame = false;
					
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);

					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_IgnoreByGroupIndex(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.skillcooltimeadd:
			newFormulaEffect = new NetFormula_Effect_SkillCoolTimeAdd(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.allimmune:
		case Effect_Info.eType.physicalimmune:
		case Effect_Info.eType.magicalimmune:
		case Effect_Info.eType.physicalmagicalimmune:
			newFormulaEffect = new NetFormula_Effect_Immune(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, i_effectinfo.Type,  false);
			break;
			
		case Effect_Info.eType.silence:
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					checkWhenSame = false;
					
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);
					
					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_Silence(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
		case Effect_Info.eType.metamorphosis:
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					NetFormula_Effect_Metamorphosis eff = findedEffect as NetFormula_Effect_Metamorphosis;
					if ( Mathf.RoundToInt((float)i_effectinfo.SrcValue_Min_Rate) == eff.toHeroIndex )
					{
						findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false);
						
						return true;
					}
					else
						DestroyFormula_Effect(findedEffect, true);
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_Metamorphosis(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false, false);
			
			break;
		default:
			return false;
		}
		
		if (newFormulaEffect == null)
		{
			return false;
		}
		
		newFormulaEffect.OnStartEffect();
		
		m_listFormulaEffect.Add(newFormulaEffect);
		return true;
	}
	
	public override void OnDamage(Avatar caster, float i_fDamage)
	{
		if( caster == avatar ) //  타겟 자신에게 맞으면 무시한다.(자신이 설치형 스킬을 마주보고 이동했을때가 대표적)
			return;

        // Death comes from isDead, which reads the synced hp, and OnDead is called whenever it
        // reports the unit dead.
        if (avatar.formula.isDead)
        {
            OnDead(Formula.DefaultDamageDeadSkillIndex, caster);
        }
        
        float reflection = i_fDamage * currentStatus.damageReflection;
		if(reflection <= -1.0f)
		{
			return;
		}
	}

	
	public override void OnHitAvatar(Avatar hitAvatar, float i_fDamage)
	{
		if ( hitAvatar == avatar ) //  타겟 자신에게 맞으면 무시한다.(자신이 설치형 스킬을 마주보고 이동했을때가 대표적)
			return;
		
		float recoveryHpFromHit = i_fDamage * currentStatus.hpRecoveryPerDamage * -1f;
		
		if (1.0f <= recoveryHpFromHit)
		{
			return;
		}
	}

	
	/// <summary>
	/// 다른 유닛 전송용(클라이언트 동기화 처리용)
	/// </summary>
	public override void OnCreateNetFormula_Event(NetFormula_Effect formulaEffect)
	{
		// Does nothing when there is no local player avatar or when it is not an Avatar_NetPlayer.
		// Otherwise the event goes to that avatar together with this unit's user_no.
		if ( AvatarManager.instance.avatarPlayer != null )
		{
			Avatar_NetPlayer plaAva = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
			
			if (plaAva != null)
			{
				plaAva.UnitFormulaEvent(formulaEffect, master.user_no.Value);
			}
			
		}
	}
    
	/// <summary>
	/// mpRate is taken as received. Every status entry whose hero record index equals heroIndex
	/// gets NetSyncHp set to hp. With heroIndex 12 and hp 0, only hero 12's entry changes, and
	/// isDead turns true only if that entry is the current status.
	/// </summary>
	public override void SyncHpNMana(int heroIndex, int hp, float mpRate)
	{
		this.mpRate = mpRate;

        // Only fields of the values are changed and the dictionary itself is not modified, so
        // walking it with its enumerator stays valid.
        Dictionary<Play_Hero_Info, Formula_Status>.Enumerator statusItem = this.statusEnumerator;
        while (statusItem.MoveNext())
        {
            KeyValuePair<Play_Hero_Info, Formula_Status> item = statusItem.Current;
            if (item.Key.recordHeroInfo.Index == heroIndex)
            {
                item.Value.NetSyncHp = hp;
            }
        }
	}
}
