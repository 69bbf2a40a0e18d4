/*
 * Tracks effects and mana for a networked player avatar on top of NetFormula. CreateFormula_Effect
 * applies effects decided on this client, including fail rolls and the group-ignore check, and
 * reports each new or restarted effect through the Avatar_NetPlayer master.
 * Net_CreateFormula_Effect applies effects received from the network and reports nothing through
 * master. Both paths share m_listFormulaEffect and FindFormula_Effect, so an effect with a
 * non-zero index that is already in the list is kept or restarted instead of added again. OnDamage
 * and OnHitAvatar turn damage taken and dealt into mana, reflected damage and healing effects.
 * Update keeps mpRate as a one-decimal ratio.
 */
using UnityEngine;
using GameKernel;
using Network.Cmd;
using System;

public class NetPlayerFormula : NetFormula
{
	/// <summary>
	/// Typed view of the owning avatar. It stays null when the avatar is not an Avatar_NetPlayer or
	/// when the single-info constructor is used, which is why CreateFormula_Effect checks it before
	/// each report.
	/// </summary>
	protected Avatar_NetPlayer master = null;

	public NetPlayerFormula(Avatar avatar, Play_Hero_Info[] playHeroInfos)
		: base(avatar, playHeroInfos)
	{
		// The as cast yields null, rather than throwing, when the avatar is some other Avatar
		// type.
		master = avatar as Avatar_NetPlayer;
	}

	/// <summary>
	/// Leaves master null, so effects created through this instance are not reported to a player
	/// avatar.
	/// </summary>
	public NetPlayerFormula( Play_Hero_Info playHeroInfo )
		: base(playHeroInfo)
	{
		
	}

	public override void Update()
	{
		base.Update();

        // Recomputes the mana ratio after the base update, rounded to one decimal: mp 37 of maxMp
        // 100 gives 0.37, stored as 0.4. Math.Round rounds half to even by default, so an exact
        // 0.25 becomes 0.2.
        mpRate = (float)Math.Round(mp/maxMp, 1);
	}

	/// <summary>
	/// Returns false when the effect is refused. Returns true both when a new effect is started and
	/// when an existing one with the same index is kept or restarted.
	/// </summary>
	public override bool CreateFormula_Effect(Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster)
	{
		Avatar_Net avatarCasterNet = i_avatarCaster as Avatar_Net;
		// Only a caster that is an Avatar_Net controlled on this client can apply effects through
		// this path; effects from any other caster are refused here.
		if (avatarCasterNet == null || avatarCasterNet.LocalControlNetUnit == false)
			return false;
		
		if (this.isDead == true)
			return false;

		if (i_effectinfo == null)
			return false;
		
		// Effects whose group is on the ignore list are dropped before the camera push and before
		// any roll.
		if (IsIgnoreGroupIndex(i_effectinfo.GroupIndex) == true)
			return false;
		
		if (AvatarManager.instance.IsPlayer(i_avatarCaster))
		{
			// When the local player is the caster, the camera is pushed along the vector from the
			// caster to this avatar.
			SceneState_Level.instance.mainCameraController.AddActionForce(avatar.gameObject.transform.position - i_avatarCaster.transform.position);
		}

		NetFormula_Effect newFormulaEffect = null;
		
		// Passed on to OnRestartEffect and to the constructors. On restart, dot keeps it true,
		// while passive, stun, ignorebygroupindex and silence set it to false first.
		bool checkWhenSame = true;
		
		switch (i_effectinfo.Type)
		{
		case Effect_Info.eType.active:
			// Index 0 skips the lookup, so such effects always create a new instance. For a
			// non-zero index, an active effect already present is left as it is, and true is
			// returned with no restart and no report.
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
			// A FailPercentage at or below float.Epsilon disables the roll. Otherwise a roll in
			// 0.1..100 that is below FailPercentage refuses the effect: with FailPercentage 25, a
			// roll of 12.3 returns false and a roll of 60 continues.
			if (float.Epsilon < i_effectinfo.FailPercentage && UnityEngine.Random.Range(0.1f, 100f) < i_effectinfo.FailPercentage)
			{
				return false;
			}
			
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					// An existing dot with this index is restarted in place and the restart is
					// reported through master, instead of adding a second instance.
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);
					
					if (master != null)
					{
						master.RestartPlayerFormulaEffect(findedEffect as NetFormula_Effect);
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
					// Unlike a dot, a restarted passive gets checkWhenSame false.
					checkWhenSame = false;
					
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);
					
					if (master != null)
					{
						master.RestartPlayerFormulaEffect(findedEffect as NetFormula_Effect);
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
					
					if (master != null)
					{
						master.RestartPlayerFormulaEffect(findedEffect as NetFormula_Effect);
					}
					
					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_Stun(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		// Remove-by-group effects are created every time, with no index lookup and no fail roll.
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
					
					if (master != null)
					{
						master.RestartPlayerFormulaEffect(findedEffect as NetFormula_Effect);
					}
					
					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_IgnoreByGroupIndex(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		case Effect_Info.eType.skillcooltimeadd:
			newFormulaEffect = new NetFormula_Effect_SkillCoolTimeAdd(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
			
		// All four immunity types share one class, which receives the type to tell them apart.
		case Effect_Info.eType.allimmune:
		case Effect_Info.eType.physicalimmune:
		case Effect_Info.eType.magicalimmune:
		case Effect_Info.eType.physicalmagicalimmune:
			newFormulaEffect = new NetFormula_Effect_Immune(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, i_effectinfo.Type,  false);
			break;
			
		case Effect_Info.eType.silence:
			// This comparison is the opposite of the one in the dot, passive and stun cases. The
			// effect is refused when the roll is at or above FailPercentage, so FailPercentage 25
			// lets it through only on rolls below 25.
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
					
					if (master != null)
					{
						master.RestartPlayerFormulaEffect(findedEffect as NetFormula_Effect);
					}
					
					return true;
				}
			}
			
			newFormulaEffect = new NetFormula_Effect_Silence(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame, false);
			break;
		case Effect_Info.eType.metamorphosis:
			// Uses the same comparison as silence: a roll at or above FailPercentage refuses the
			// transformation.
			if (float.Epsilon < i_effectinfo.FailPercentage && UnityEngine.Random.Range(0.1f, 100f) >= i_effectinfo.FailPercentage)
			{
				return false;
			}
			
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					NetFormula_Effect_Metamorphosis eff = findedEffect as NetFormula_Effect_Metamorphosis;
					// SrcValue_Min_Rate is rounded and compared as a hero index, so 3.0 and 3.4
					// both match toHeroIndex 3. A match restarts the existing transformation
					// without reporting it. A different target destroys the existing one, then
					// falls through to create a new one.
					if ( Mathf.RoundToInt((float)i_effectinfo.SrcValue_Min_Rate) == eff.toHeroIndex )
					{
						findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false);
						
						return true;
					}
					else
						DestroyFormula_Effect(findedEffect, true);
				}
			}
			
			// Both flags are passed as literal false here, whatever checkWhenSame holds.
			newFormulaEffect = new NetFormula_Effect_Metamorphosis(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false, false);
			
			break;
		// Types not handled above are refused.
		default:
			return false;
		}

		if (newFormulaEffect == null)
		{
			return false;
		}
		
		// The new effect is started before it is added to m_listFormulaEffect and before master is
		// told of it, so the report describes an effect that is already running.
		newFormulaEffect.OnStartEffect();
		
		m_listFormulaEffect.Add(newFormulaEffect);
		
		if (master != null)
		{
			master.CreatePlayerFormulaEffect(newFormulaEffect);
		}
		
		return true;
	}

	/// <summary>
	/// Applies an effect received over the network, with no caster-locality check, no group-ignore
	/// check and no fail roll, and nothing is reported through master. lifeTime is used only by the
	/// stun constructor. value and critical reach only the active and dot events.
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
			// flag, using the default dead-skill index in place of i_iDeadSkillIndex.
			NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
			break;
			
		case Effect_Info.eType.dot:
			if (i_effectinfo.Index != 0)
			{
				Formula_Effect findedEffect = FindFormula_Effect(i_effectinfo.Index);
				
				if (findedEffect != null)
				{
					findedEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, checkWhenSame);

					// A restarted dot also raises the event with the received value before
					// returning.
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
			
			// Only active and dot pass true as the final constructor flag on this path; every
			// other type passes false, as in the local path.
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
			
			// Stun uses the constructor overload that takes the received lifeTime.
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

		// Adds the absolute size of every hit not caused by this avatar itself, so a hit of -150
		// adds 150.
		arenaNetModeAccDamageValue += Mathf.Abs(i_fDamage);

        // This method does not change hp itself; it only checks it and calls OnDead at zero or
        // below. Execution then continues, so mana gain and reflection still run for the killing
        // hit.
        if (avatar.formula.currentStatus.hp <= 0)
        {
            OnDead(Formula.DefaultDamageDeadSkillIndex, caster);
        }

		// Only the locally controlled player avatar notifies its controller and checks the
		// tag-hero panel.
		if (AvatarManager.instance.IsPlayer(avatar))
		{
			avatar.avatarController.OnDamage(caster);
			
			//탄 보조 스킬 관리
			SceneState_Level.instance.mainPanel.playerPanel.CheckAndTryTagHero();
		}

		float mp_from_damage = i_fDamage * currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRateFromDamage * -1f * currentStatus.mpRecovery; //  -1을 곱해야 플러스가됨. 디펜스도 마찬가지.
		// The per-hit mana gain is capped from above only. Damage -200 with rate 0.05 and
		// mpRecovery 1 gives 10, and a MaxMpRecoveryPerOnce of 8 limits the gain to 8.
		mp += Mathf.Min(mp_from_damage, (float)currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce);

		// With damageReflection 0.1, damage -200 gives -20, which passes the -1 threshold; damage
		// -5 gives -0.5 and reflects nothing.
		float reflection = i_fDamage * currentStatus.damageReflection;
		if(reflection <= -1.0f)
		{
			//여기서 내가 때린놈에게 반사데미지
			Effect_Info AppliEffect = TableLoading.GetNetworkSyncEffectInfo(0x7FFFFFE1);
			if (AppliEffect != null)
			{
				// Writes the reflected amount into the effect info found by that fixed id, then
				// applies it to the attacker's formula with this avatar as the caster.
				AppliEffect.SrcValue = reflection;
				caster.formula.CreateFormula_Effect(AppliEffect, 0, avatar);
			}
		}
	}

	public override void OnHitAvatar(Avatar hitAvatar, float i_fDamage)
	{
		if ( hitAvatar == avatar ) //  타겟 자신에게 맞으면 무시한다.(자신이 설치형 스킬을 마주보고 이동했을때가 대표적)
			return;

		// Same capped mana gain as OnDamage, but driven by MpRecoveryRatePerDamage for damage
		// dealt rather than taken.
		float mp_from_damage = i_fDamage * currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRatePerDamage * -1f * currentStatus.mpRecovery; //  -1을 곱해야 플러스가됨. 디펜스도 마찬가지.
		mp += Mathf.Min(mp_from_damage, (float)currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce);

		float recoveryHpFromHit = i_fDamage * currentStatus.hpRecoveryPerDamage * -1f;

		// Heals only when the amount reaches at least 1. Dealing -200 with hpRecoveryPerDamage
		// 0.02 gives 4 and creates the effect; dealing -20 gives 0.4 and creates nothing.
		if (1.0f <= recoveryHpFromHit)
		{
			Effect_Info AppliEffect = TableLoading.GetNetworkSyncEffectInfo(0x7FFFFFE3);
			if (AppliEffect != null)
			{
				AppliEffect.SrcValue = recoveryHpFromHit;
				// Goes through this formula's own CreateFormula_Effect with the avatar as caster,
				// so the caster, death and group-ignore checks there still apply.
				CreateFormula_Effect(AppliEffect, 0, avatar);
			}
		}
	}
	
	/// <summary>
	/// 다른 유닛 전송용(클라이언트 동기화 처리용)
	/// </summary>
	public override void OnCreateNetFormula_Event(NetFormula_Effect formulaEffect)
	{
		// Forwards the effect straight to master.PlayerFormulaEvent.
		master.PlayerFormulaEvent(formulaEffect);
	}

}
