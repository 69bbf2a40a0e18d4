/*
 * Extends the networked formula for a unit that mirrors its effects to a master avatar of type
 * Avatar_NetMarionette. CreateFormula_Effect is the locally triggered path: it refuses casters
 * that are Avatar_Net units not under local control, applies fail rolls and Index-based restarts,
 * and reports new effects and most restarts to the master. Net_CreateFormula_Effect applies
 * effects received from the network without fail rolls or group checks, and raises
 * OnNetFormula_Event on the master's formula for active and dot effects. OnDamage and OnHitAvatar
 * turn damage into mana, reflected damage and lifesteal by creating sync effects from the table.
 */
using UnityEngine;
using GameKernel;


public class NetMarionetteFormula : NetFormula
{
	/// <summary>
	/// Set only by the constructor that takes an Avatar, through a cast. It is null when that
	/// avatar is not an Avatar_NetMarionette, or when the Play_Hero_Info constructor is used, which
	/// is why several calls below check it first.
	/// </summary>
	protected  Avatar_NetMarionette master;
    public NetMarionetteFormula(Avatar avatar, Play_Hero_Info[] playHeroInfos)
        : base(avatar, playHeroInfos)
    {
		master = avatar as Avatar_NetMarionette;
    }

    public NetMarionetteFormula(Play_Hero_Info playHeroInfo)
        : base(playHeroInfo)
    {}

	public override void Update ()
	{
		base.Update();		
		// Runs after the base update and rounds mp/maxMp to one decimal, so 37 of 100 mana gives
		// 0.4.
		mpRate = (float)System.Math.Round((double)(mp/maxMp), 1);
	}
	
	/// <summary>
	/// Locally triggered effect creation. Casters that are Avatar_Net units without local control
	/// are refused at once. Any other caster, including one that is not an Avatar_Net at all, goes
	/// on to the same checks as NetFormula.Local_CreateFormula_Effect.
	/// </summary>
	public override bool CreateFormula_Effect (Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster)
	{
		Avatar_Net avatarNetCaster = i_avatarCaster as Avatar_Net;
		if(avatarNetCaster != null && avatarNetCaster.LocalControlNetUnit == false)
		{
			// Returning here means nothing is created or restarted and the master is not told.
			return false;
		}
		
		
        if (isDead) return false;
        if (i_effectinfo == null) return false;
        if (IsIgnoreGroupIndex(((int)i_effectinfo.GroupIndex))) return false;

        if (AvatarManager.instance.IsPlayer(i_avatarCaster))
        {
            SceneState_Level.instance.mainCameraController.AddActionForce(avatar.gameObject.transform.position - (i_avatarCaster).transform.position);
        }
		
        //预设立即生效，直接生效
        NetFormula_Effect netFormulaEff = null;
		//结算立即生效
        bool FlagImmediately = true;//立即生效
        // The dispatch matches the base local path. In addition, restarts of dot, passive, stun,
        // ignore and silence effects are passed to the master through
        // RestartMarionetteFormulaEffect, after the local restart.
        switch (i_effectinfo.Type)
        {
            case Effect_Info.eType.active:
                {
					// An active effect whose Index already exists is left as it is, and the master
					// is not told.
					if(i_effectinfo.Index != 0)
					{						
						Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
						if(lastEffect != null)
						{
							return true;
						}
					}
                    netFormulaEff = new NetFormula_Effect_Active(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately, false);
                }
                break;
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
							if(master !=null)
							{									
								master.RestartMarionetteFormulaEffect(lastEffect as NetFormula_Effect);
							}		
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
							FlagImmediately = false;
							lastEffect.OnRestartEffect(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately);
							if(master !=null)
							{									
								master.RestartMarionetteFormulaEffect(lastEffect as NetFormula_Effect);
							}		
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
							// Unlike the base class, a restarted stun here clears the immediate
							// flag.
							FlagImmediately = false;
							lastEffect.OnRestartEffect(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately);
							if(master !=null)
							{									
								master.RestartMarionetteFormulaEffect(lastEffect as NetFormula_Effect);
							}		
							return true;
						}
					}
                    netFormulaEff = new NetFormula_Effect_Stun(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately,false);
                }
                break;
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
                            FlagImmediately = false;
                            lastEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately);


							if(master !=null)
							{									
								master.RestartMarionetteFormulaEffect(lastEffect as NetFormula_Effect);
							}		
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
			case Effect_Info.eType.allimmune:
			case Effect_Info.eType.physicalimmune:
			case Effect_Info.eType.magicalimmune:
			case Effect_Info.eType.physicalmagicalimmune:
			{
				netFormulaEff = new NetFormula_Effect_Immune(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately,i_effectinfo.Type,false);
			}
			break;
            // As in the base class, silence is dropped when the roll is at or above
            // FailPercentage, so it goes ahead only on rolls below that value.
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


							if(master !=null)
							{									
								master.RestartMarionetteFormulaEffect(lastEffect as NetFormula_Effect);
							}		
                            return true;
                        }
                    }

                    netFormulaEff = new NetFormula_Effect_Silence(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, FlagImmediately, false);
                }
                break;
            // The target hero index is SrcValue_Min_Rate rounded to the nearest integer; for
            // example, 2.6 gives 3.
            case Effect_Info.eType.metamorphosis:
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
                            NetFormula_Effect_Metamorphosis netEffectMetamorphosis = lastEffect as NetFormula_Effect_Metamorphosis;
                            // If the existing transformation already targets that hero, it is
                            // restarted without the immediate flag and without telling the master.
                            // Otherwise it is destroyed, and a new one for the other hero replaces
                            // it.
                            if (Mathf.RoundToInt((float)(i_effectinfo.SrcValue_Min_Rate)) == netEffectMetamorphosis.toHeroIndex)
                            {
                                lastEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false);
                                return true;
                            }
                            else
                            {
                                DestroyFormula_Effect(lastEffect, true);
                            }
                        }
                    }



                    // New transformations start with the immediate flag cleared, unlike the other
                    // new effects in this method.
                    netFormulaEff = new NetFormula_Effect_Metamorphosis(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false, false);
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

        // The effect is started and appended first, so by the time the master hears of it, it is
        // already in this list.
        netFormulaEff.OnStartEffect();
        m_listFormulaEffect.Add(netFormulaEff);
		
		if(master !=null)
        {		
			 master.CreateMarionetteFormulaEffect(netFormulaEff);
		}		

        return true;
	}
	
	
	/// <summary>
	/// Applies an effect that arrived over the network. Unlike CreateFormula_Effect, it skips the
	/// local-control check, the ignored-group check, the camera push and every fail roll, and it
	/// never calls CreateMarionetteFormulaEffect or RestartMarionetteFormulaEffect on the master.
	/// </summary>
	public override bool Net_CreateFormula_Effect (Effect_Info i_effectinfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, float lifeTime, float value = 0, bool critical = false)
	{
		if(isDead) return false;
        if (i_effectinfo == null) return false;
		
		NetFormula_Effect netFormulaEff = null;
		//结算立即生效
        bool FlagImmediately = true;
        switch (i_effectinfo.Type)
		{
			case Effect_Info.eType.active:
				{
					if(i_effectinfo.Index != 0)
					{						
						Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
						if(lastEffect != null)
						{
							return true;
						}
					}
					// Active and dot effects are built with the last constructor argument true,
					// unlike the other types here. Both also raise OnNetFormula_Event on the
					// master's formula with the default damage dead-skill index, the received
					// value and the critical flag.
					netFormulaEff = new NetFormula_Effect_Active(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately,true);	

                    NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
				}
				break;
			case Effect_Info.eType.dot:
				{
					// A repeated dot restarts the existing effect and still raises the event, so
					// the value reaches the master's formula without a new effect. A repeated
					// active effect returns without raising the event.
					if(i_effectinfo.Index != 0)
					{						
						Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
						if(lastEffect != null)
						{
							lastEffect.OnRestartEffect(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately);

                            NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
							return true;
						}
					}
					
					
					netFormulaEff = new NetFormula_Effect_Dot(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately,true);	

                    NetFormula_Effect.OnNetFormula_Event(master.formula, i_effectinfo, Formula.DefaultDamageDeadSkillIndex, i_avatarCaster, value, critical);
				}
				break;		
		
		
			case Effect_Info.eType.passive:
				{
					if(i_effectinfo.Index != 0)
					{						
						Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
						if(lastEffect != null)
						{
							// Restarts of passive, stun, ignore and silence effects clear the
							// immediate flag, as in the local path.
							FlagImmediately = false;
							lastEffect.OnRestartEffect(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately);
							return true;
						}
					}
					netFormulaEff = new NetFormula_Effect_Passive(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately,false);			
				}
				break;
			case Effect_Info.eType.stun:
				{
					if(i_effectinfo.Index != 0)
					{						
						Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
						if(lastEffect != null)
						{
							FlagImmediately = false;
							lastEffect.OnRestartEffect(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately);
							return true;
						}
					}
					netFormulaEff = new NetFormula_Effect_Stun(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately,false);			
				}
				break;
			case Effect_Info.eType.removebygroupindex:
				{
					netFormulaEff = new NetFormula_Effect_RemoveByGroupIndex(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately,false);
				}
				break;		
			case Effect_Info.eType.ignorebygroupindex:
				{
					if(i_effectinfo.Index != 0)
					{						
						Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
						if(lastEffect != null)
						{
							FlagImmediately = false;
							lastEffect.OnRestartEffect(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately);
							return true;
						}
					}
					netFormulaEff = new NetFormula_Effect_IgnoreByGroupIndex(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately,false);
				}
				break;
			case Effect_Info.eType.skillcooltimeadd:
				{
					netFormulaEff = new NetFormula_Effect_SkillCoolTimeAdd(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately,false);
				}
				break;

			case Effect_Info.eType.allimmune:
			case Effect_Info.eType.physicalimmune:
			case Effect_Info.eType.magicalimmune:
			case Effect_Info.eType.physicalmagicalimmune:
			{
				netFormulaEff = new NetFormula_Effect_Immune(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately,i_effectinfo.Type,false);
			}
			break;
			
			case Effect_Info.eType.silence:
				{
					if(i_effectinfo.Index != 0)
					{						
						Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
						if(lastEffect != null)
						{
							FlagImmediately = false;
							lastEffect.OnRestartEffect(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately);
							return true;
						}
					}
					netFormulaEff = new NetFormula_Effect_Silence(this,i_effectinfo,i_iDeadSkillIndex, i_avatarCaster,FlagImmediately,false);			
				}
				break;
            // Same rule as the local path: the rounded SrcValue_Min_Rate decides between
            // restarting the current transformation and destroying it to make a new one.
            case Effect_Info.eType.metamorphosis:
                {

                    if (i_effectinfo.Index != 0)
                    {
                        Formula_Effect lastEffect = FindFormula_Effect((int)i_effectinfo.Index);
                        if (lastEffect != null)
                        {
                            NetFormula_Effect_Metamorphosis netEffectMetamorphosis = lastEffect as NetFormula_Effect_Metamorphosis;
                            if (Mathf.RoundToInt((float)(i_effectinfo.SrcValue_Min_Rate)) == netEffectMetamorphosis.toHeroIndex)
                            {
                                lastEffect.OnRestartEffect(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false);
                                return true;
                            }
                            else
                            {
                                DestroyFormula_Effect(lastEffect, true);
                            }
                        }
                    }



                    netFormulaEff = new NetFormula_Effect_Metamorphosis(this, i_effectinfo, i_iDeadSkillIndex, i_avatarCaster, false, false);
                }
                break;
			default:
				{
					
					return false;
				}
		}

        if (netFormulaEff == null)
            return false;

        
        netFormulaEff.OnStartEffect();
        m_listFormulaEffect.Add(netFormulaEff);

        return true;
	}


    /// <summary>
    /// Handles damage this unit receives; damage from the unit itself is ignored entirely. If hp is
    /// already at or below zero, OnDead is called, but the method keeps going, so mana recovery and
    /// reflection still run afterwards.
    /// </summary>
    public override void OnDamage(Avatar caster, float i_fDamage)
    {
        if (caster == avatar)
        {
            return;
        }

        if (avatar.formula.currentStatus.hp <= 0)
        {
            OnDead(Formula.DefaultDamageDeadSkillIndex, caster);
        }

        // * 如果自己是玩家，就通知任务系统
        if (AvatarManager.instance.IsPlayer(avatar))
        {
            // For the player's own unit, the controller and the player panel are both told about
            // the hit.
            avatar.avatarController.OnDamage(caster);

            SceneState_Level.instance.mainPanel.playerPanel.CheckAndTryTagHero();
        }


        //* 回蓝

        float mpValue = i_fDamage * (float)(currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRateFromDamage) * (-1.0f) * currentStatus.mpRecovery;

        // Recovery is damage times MpRecoveryRateFromDamage times -1 times the status mpRecovery,
        // capped by MaxMpRecoveryPerOnce. For example, damage -200 with rate 0.5 and mpRecovery 1
        // gives 100, and a cap of 30 adds only 30.
        mp += Mathf.Min(mpValue, (float)(currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce));

        //* 反弹

        float Reflection = i_fDamage * currentStatus.damageReflection;

        // The reflected amount must be -1 or lower to continue. Damage -200 with damageReflection
        // 0.1 gives -20 and continues, while damage -5 with 0.1 gives -0.5 and stops here.
        if (Reflection > -1.0f)
        {
            return;
        }

        // * 反伤效果

        Effect_Info tempeffectinfo = TableLoading.GetNetworkSyncEffectInfo(2147483617);

        // The table entry's SrcValue is set to the reflected amount. The effect is then created on
        // the caster's formula, with this unit named as its caster, so the attacker is the one who
        // receives it.
        if (tempeffectinfo != null)
        {
            tempeffectinfo.SrcValue = (SecureFloat)Reflection;

            caster.formula.CreateFormula_Effect(tempeffectinfo, 0, avatar);
        }

    }

    /// <summary>
    /// Handles damage this unit deals; hitting itself does nothing. Mana recovery uses
    /// MpRecoveryRatePerDamage, not the rate OnDamage uses, under the same per-hit cap.
    /// </summary>
    public override void OnHitAvatar(Avatar hitAvatar, float i_fDamage)
    {
        if (hitAvatar == avatar)
        {
            return;
        }

        //* 回蓝
        float mpValue = i_fDamage * (float)(currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MpRecoveryRatePerDamage) * (-1.0f) * currentStatus.mpRecovery;

        mp += Mathf.Min(mpValue, (float)(currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MaxMpRecoveryPerOnce));

        //* 吸血

        float hpvalue = i_fDamage * currentStatus.hpRecoveryPerDamage * (-1.0f);

        // Lifesteal is damage times hpRecoveryPerDamage times -1, and it must reach 1 to continue.
        // Damage -200 with 0.05 gives 10 and continues, while damage -10 gives 0.5 and stops.
        if (hpvalue < 1.0f)
        {
            return;
        }

        //* 吸血生存
        Effect_Info tempeffectinfo = TableLoading.GetNetworkSyncEffectInfo(2147483619);

        // The sync effect takes the lifesteal amount as SrcValue and is created on this unit's own
        // formula with itself as caster, so it goes through all the checks in
        // CreateFormula_Effect.
        if (tempeffectinfo != null)
        {
            tempeffectinfo.SrcValue = (SecureFloat)hpvalue;

            CreateFormula_Effect(tempeffectinfo, 0, avatar);
        }
    }


	/// <summary>
	/// Passes the effect on to the master avatar's MarionetteFormulaEvent.
	/// </summary>
	public override void OnCreateNetFormula_Event (NetFormula_Effect formulaEffect)
	{
		master.MarionetteFormulaEvent(formulaEffect);
	}
} //!NetMarionetteFormula
