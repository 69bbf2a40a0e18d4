/*
 * Keeps the effect list of a networked unit and turns effect table rows into the matching
 * NetFormula_Effect subclasses. Local_CreateSpawnSkillEffect walks skill actions and passes each
 * Effect_Info to Local_CreateFormula_Effect. That method checks for death and ignored groups, and
 * for some types rolls a random fail chance. It then restarts an effect that already holds the
 * same nonzero Index, or builds, starts and appends a new one. FindFormula_Effect,
 * IsIgnoreGroupIndex and IsImmune all scan the shared m_listFormulaEffect, so their answers depend
 * on which effects were appended earlier.
 */
using UnityEngine;
using Protocol;
using System;
using System.Collections.Generic;
using GameKernel;

public class NetFormula : Formula
{
    public NetFormula(Avatar avatar, Play_Hero_Info[] playHeroInfos)
       : base(avatar, playHeroInfos)
    {
        
    }
    public NetFormula(Play_Hero_Info playHeroInfo)
        : base(playHeroInfo)
    {
    }
	
	/// <summary>
	/// Mana as a fraction of maximum; SyncHpNMana writes it from outside values and
	/// NetMarionetteFormula recomputes it on each Update.
	/// </summary>
	public float mpRate;

	public SecureFloat arenaNetModeAccDamageValue = (SecureFloat)0f;

    /// <summary>
    /// Does nothing here; NetMarionetteFormula overrides it to hand the effect to its master
    /// avatar.
    /// </summary>
    public virtual void OnCreateNetFormula_Event(NetFormula_Effect formulaEffect)
	{}
	
	
	/// <summary>
	/// Appends to the caller's list without clearing it, keeping only effects that
	/// NetFormula_Effect.IsUINetFormulaEffect accepts, in the order of m_listFormulaEffect.
	/// </summary>
	public override void GetUIFormulaEffectDatas(List<Formula_Effect> datas)
	{
		// A null effect list leaves datas unchanged instead of failing.
		if((m_listFormulaEffect)==null)
		{
			return;
		}		
		
		foreach(Formula_Effect temp in m_listFormulaEffect)
		{
			if(NetFormula_Effect.IsUINetFormulaEffect(temp))
			{
				datas.Add(temp);	
			}			
		}			
	}
	
	
	public virtual void SyncHpNMana(int heroIndex ,int hp,float mpRate)
	{
		// mpRate is stored before the null check, so it is kept even when there is no current
		// status to receive hp.
		this.mpRate = mpRate;
		
		if(currentStatus==null)
		{
			return ;	
		}
		
		currentStatus.hp = hp;
	}
		

    //新版创建法术
    public void Local_CreateSpawnSkillEffect(List<int> i_spawnSkillList)
    {
        // Each listed skill id is expanded into its actions, and every effect of every action is
        // created with dead-skill index 0 and this unit as its own caster; ids without a skill
        // record are skipped.
        if (i_spawnSkillList != null)
        {
            for (int i = 0; i < i_spawnSkillList.Count; ++i)
            {
                Hero_Skill_Info info = new Hero_Skill_Info(i_spawnSkillList[i]);

                if (info.recordSkillInfo == null)
                {
                    continue;
                }

                for (int x = 0; x < info.recordSkillInfo.ActionList.Length; ++x)
                {
                    Action_Info actionInfo = info.recordSkillInfo.ActionList[x];

                    for (int y = 0; y < actionInfo.EffectList.Length; ++y)
                    {
                        Effect_Info effectInfo = actionInfo.EffectList[y];

                        Local_CreateFormula_Effect(effectInfo, 0, avatar);
                    }
                }
            }
        }

        // Next, the hero's own spawn skill from its hero record is applied the same way, but only
        // when both the formula info and that skill record exist.
        if (currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo != null && currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo != null)
        {
            for (int i = 0; i < currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo.ActionList.Length; ++i)
            {
                Action_Info actionInfo = currentStatus.playHeroInfo.recordHeroInfo.HeroSpawnSkill.recordSkillInfo.ActionList[i];
                for (int x = 0; x < actionInfo.EffectList.Length; ++x)
                {
                    Effect_Info effectInfo = actionInfo.EffectList[x];

                    Local_CreateFormula_Effect(effectInfo, 0, avatar);
                }
            }
        }

        // Statuses are refreshed once, after all spawn effects are in the list, so each status
        // sees the full set.
        foreach (KeyValuePair<Play_Hero_Info, Formula_Status> keyValue in m_dictionaryStatus)
        {
            keyValue.Value.Refresh();
        }
    }

    /// <summary>
    /// Returns true when an effect was created, or when an existing one with the same Index was
    /// kept or restarted. Returns false when the unit is dead, the effect is null, its group is
    /// ignored, the fail roll hits, or the type has no case here.
    /// </summary>
    public virtual bool Local_CreateFormula_Effect(Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster)
    {
        if (isDead) return false;
        if (i_effectinfo == null) return false;
        if (IsIgnoreGroupIndex(((int)i_effectinfo.GroupIndex))) return false;

        // When the player is the caster, the camera gets a push along the vector from the caster
        // to this unit.
        if (AvatarManager.instance.IsPlayer(i_avatarCaster))
        {
            SceneState_Level.instance.mainCameraController.AddActionForce(avatar.gameObject.transform.position - (i_avatarCaster).transform.position);
        }

        //预设立即生效，直接生效
        NetFormula_Effect netFormulaEff = null;

        bool FlagImmediately = true;//立即生效
        switch (i_effectinfo.Type)
        {
            case Effect_Info.eType.active:
                {
					// An active effect whose Index is already present is neither restarted nor
					// duplicated; the call just reports success.
					if(i_effectinfo.Index != 0)
					{						
						Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
						if(lastEffect != null)
						{
							return true;
						}
					}
			
                    netFormulaEff = new NetFormula_Effect_Active(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately,false);
                }
                break;
            // FailPercentage is a chance in percent: a Random.Range roll between 0.1 and 100 that
            // falls below it drops the effect, so 30 loses about 30 percent of attempts. Values at
            // or below float.Epsilon skip the roll. A matching Index restarts the existing dot
            // with the immediate flag set, instead of adding a second dot.
            case Effect_Info.eType.dot:
                {
                    //[1,100]
					if ((i_effectinfo.FailPercentage  > float.Epsilon) && ((float)UnityEngine.Random.Range(0.1f, 100.0f) < (float)(i_effectinfo.FailPercentage)))
					{
						return false;
					}
					
					if(i_effectinfo.Index != 0)
					{						
						Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
						if(lastEffect != null)
						{
							lastEffect.OnRestartEffect(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately);
							return true;
						}
					}
					
                    netFormulaEff = new NetFormula_Effect_Dot(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately,false);
                }
                break;


            case Effect_Info.eType.passive:
                {
                    //[1,100]
					if ((i_effectinfo.FailPercentage  > float.Epsilon) && ((float)UnityEngine.Random.Range(0.1f, 100.0f) < (float)(i_effectinfo.FailPercentage)))
					{
						return false;
					}
					
					if(i_effectinfo.Index != 0)
					{						
						Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
						if(lastEffect != null)
						{
							// A refreshed passive restarts with the immediate flag cleared, unlike
							// dot and stun in this method.
							FlagImmediately = false;
							lastEffect.OnRestartEffect(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately);
							return true;
						}
					}
					
                    netFormulaEff = new NetFormula_Effect_Passive(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately,false);
                }
                break;
            case Effect_Info.eType.stun:
                {
                    //[1,100]
					if ((i_effectinfo.FailPercentage  > float.Epsilon) && ((float)UnityEngine.Random.Range(0.1f, 100.0f) < (float)(i_effectinfo.FailPercentage)))
					{
						return false;
					}
					
					if(i_effectinfo.Index != 0)
					{						
						Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
						if(lastEffect != null)
						{
							lastEffect.OnRestartEffect(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately);
							return true;
						}
					}
			
                    netFormulaEff = new NetFormula_Effect_Stun(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately,false);
                }
                break;
            // Group removals and cooldown additions are always created anew, with no Index lookup.
            case Effect_Info.eType.removebygroupindex:
                {
                    netFormulaEff = new NetFormula_Effect_RemoveByGroupIndex(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately,false);
                }
                break;
            case Effect_Info.eType.ignorebygroupindex:
                {
                    if (i_effectinfo.Index != 0)
                    {
                        Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
                        if (lastEffect != null)
                        {
                            lastEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately);
                            return true;
                        }
                    }

                    netFormulaEff = new NetFormula_Effect_IgnoreByGroupIndex(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately,false);
                }
                break;
            case Effect_Info.eType.skillcooltimeadd:
                {
                    netFormulaEff = new NetFormula_Effect_SkillCoolTimeAdd(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately,false);
                }
                break;
            // All four immunity kinds share one class and are told apart by the effect type passed
            // in.
            case Effect_Info.eType.allimmune:
            case Effect_Info.eType.physicalimmune:
            case Effect_Info.eType.magicalimmune:
            case Effect_Info.eType.physicalmagicalimmune:
                {
                    netFormulaEff = new NetFormula_Effect_Immune(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately, i_effectinfo.Type,false);
                }
                break;
            // Here the effect is dropped when the roll is at or above FailPercentage. So with 30,
            // silence goes ahead only on rolls below 30; the dot, passive and stun cases above
            // drop the effect on those same low rolls.
            case Effect_Info.eType.silence:
                {
                    //[1,100]
                    if ((i_effectinfo.FailPercentage > float.Epsilon) && (UnityEngine.Random.Range(0.1f, 100.0f) >= (i_effectinfo.FailPercentage)))
                    {
                        return false;
                    }

                    if (i_effectinfo.Index != 0)
                    {
                        Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
                        if (lastEffect != null)
                        {
                            FlagImmediately = false;
                            lastEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately);
                            return true;
                        }
                    }

                    netFormulaEff = new NetFormula_Effect_Silence(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately, false);
                }
                break;

            default:
                {
					//不存在
					return false;
                }
        }

        if (netFormulaEff == null)
            return false;						
			
        // dontSend is set before OnStartEffect, so the flag is already in place while the effect
        // starts. Only after starting is the effect appended to the list.
        netFormulaEff.dontSend = true;
        //正常创建
		netFormulaEff.OnStartEffect();

		m_listFormulaEffect.Add(netFormulaEff);
		return true;
	}
	

    /// <summary>
    /// * 创建技能效果
    /// </summary>
    /// <returns></returns>
    public virtual bool Net_CreateFormula_Effect(Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, float lifeTime, float value = 0.0f, bool critical = false)
    {
        return true;
    }

   
    /// <summary>
    /// Linear scan that returns the first effect whose nonzero Index equals i_iIndex. Effects with
    /// Index 0 never match, so asking for 0 always yields null.
    /// </summary>
    public override Formula_Effect FindFormula_Effect(int i_iIndex)
	{		
		Formula_Effect formulaEff = null;
		for(int i =0;i<m_listFormulaEffect.Count;i++)
		{		
			formulaEff = m_listFormulaEffect[i];	
		
			if(formulaEff.effectInfo.Index != 0
			&& i_iIndex == (int)(formulaEff.effectInfo.Index))
			{
				return formulaEff;
			}
		}
		return null;
	}

    /// <summary>
    /// Group 0 is never ignored. Otherwise, the first IgnoreByGroupIndex effect whose
    /// ignoreGroupIndex matches shows its HUD text and makes the answer true, so each rejected
    /// group also gives visible feedback.
    /// </summary>
    public override bool IsIgnoreGroupIndex(int i_iGroupIndex)
    {
		if(i_iGroupIndex == 0) return false;
		
        for (int i = 0; i < m_listFormulaEffect.Count; i++)
        {
            if (m_listFormulaEffect[i] is NetFormula_Effect_IgnoreByGroupIndex)
            {
                if (i_iGroupIndex == (((NetFormula_Effect_IgnoreByGroupIndex)m_listFormulaEffect[i]).ignoreGroupIndex))
                {
                    m_listFormulaEffect[i].Create_UI_HUD_Text();
                    return true;
                }
            }
        }

        return false;
    }


    /// <summary>
    /// Buff effects are never blocked. For any other effect, the first Immune effect that reports
    /// immunity for the effect's DestValueName shows its HUD text and returns true.
    /// </summary>
    public override bool IsImmune(Effect_Info i_effectInfo)
    {
		if(i_effectInfo.IsBuff)
		{
			return false;
		}

        for (int i = 0; i < m_listFormulaEffect.Count; i++)
        {
            if (m_listFormulaEffect[i] is NetFormula_Effect_Immune)
            {
                if (((NetFormula_Effect_Immune)m_listFormulaEffect[i]).IsImmune(i_effectInfo.DestValueName))
                {
                    ((NetFormula_Effect_Immune)m_listFormulaEffect[i]).Create_UI_HUD_Text();
                    return true;
                }
            }
        }

        return false;
    }

} //!NetFormula
