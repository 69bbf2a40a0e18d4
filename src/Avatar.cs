/*
 * Drives one combat unit: it keeps the unit's AvatarState components keyed by name, with one
 * enabled at a time, and runs any number of named AvatarAction entries side by side each frame. It
 * builds the visible figure, shadow and hit colouring from the hero record in
 * formula.currentStatus, finds targets through shared sphere selectors, and picks skills to
 * auto-cast. InitializeAvatar must run before any SetState or ChangeState, since it fills the
 * state table those methods look names up in. Every target and level-object query clears and
 * refills the same reused lists and returns them, so each result lasts only until the next query.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Avatar : MonoBehaviour
{
	public int Index;
	/// <summary>
	/// Stored in a byte; GiantBossGroup shares Enemy's value, so the two compare equal and cannot
	/// be told apart at run time.
	/// </summary>
	public enum eGroup : byte
	{
		Party = 0,
		Enemy,
		GiantBossGroup = Enemy,	// the giant boss fights as an enemy
	};
	
	/// <summary>
	/// Filled by InitializeAvatar from a sibling component and used by IsGoThere to request paths.
	/// </summary>
	public Seeker seeker;

	/// <summary>
	/// Defaults to Party; StartDestroyTimer switches it to Enemy.
	/// </summary>
	public eGroup Group = eGroup.Party;



    protected bool m_isAutoSelectTarget = true;

	/// <summary>
	/// Reads true whenever there is no target, whatever flag was last stored, so an avatar that has
	/// lost its target always counts as auto-selecting.
	/// </summary>
	public bool isAutoSelectTarget
	{
		get
		{
            if ( null == targetAvatar )
                return true;
			return m_isAutoSelectTarget;
		}
        protected set
        {
            m_isAutoSelectTarget = value;
        }
	}

	public Avatar   targetAvatar{get; protected set;}
    /// <summary>
    /// Moves the selection marker and then stores the target. Picking the same target again leaves
    /// the marker alone. Picking a different one removes the old target's marker and spawns one on
    /// the new target, but only if that target has useSelectedMark. Passing null clears the target
    /// and removes the marker.
    /// </summary>
    public void SetTargetAvatar(Avatar i_avatarTarget, bool i_isAutoSelectTarget)
    {
        if ( null != targetAvatar && i_avatarTarget != targetAvatar )
            targetAvatar.selectedFx = null;
        if ( null != i_avatarTarget && targetAvatar != i_avatarTarget && i_avatarTarget.useSelectedMark )
            i_avatarTarget.selectedFx = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Cha_Select_Point01", null, Vector3.zero);

	    targetAvatar    = i_avatarTarget;
        isAutoSelectTarget = i_isAutoSelectTarget;
    }


	/// <summary>
	/// Uses the figure's radius, or 0.3 when there is no figure; Unity's bool test also treats a
	/// destroyed figure as missing.
	/// </summary>
	public float radius
	{
		get
		{
			if (figure)
				return figure.radius;			
			return 0.3f;
		}
	}

	/// <summary>
	/// Scales the figure height by the avatar's local Y scale, so a height of 2 at scale 1.5 gives
	/// 3; the 1.5 fallback is not scaled.
	/// </summary>
	public float height
	{
		get
		{
			if (figure)
				return figure.height * transform.localScale.y;
			return 1.5f;
		}
	}

	public Transform MeshRoot
	{
		get { return meshRoot; }
	}

    /// <summary>
    /// Rebuilds the state table from every AvatarState component on this GameObject and leaves each
    /// one disabled, so no state runs until SetState enables one. m_stateCurrent is not reset here.
    /// </summary>
    public virtual void InitializeAvatar()
    {
        // Cleared first so SetState calls made after initialization are not silently ignored.
        stateLock = false;
		m_dictionaryState.Clear();
		m_dictionaryAction.Clear();
		m_dictionaryCurrentActions.Clear();

		AvatarState[] arrayState = gameObject.GetComponents<AvatarState>();
		AvatarState stateNext = null;
		for (int i = 0; i < arrayState.Length; ++i)
		{
			stateNext = arrayState[i];
			// Keyed by ToString() with Dictionary.Add, so two states that give the same string
			// make Add throw. Lookups by name are exact-case.
			m_dictionaryState.Add(stateNext.ToString(), stateNext);
			stateNext.InitializeAvatarState();
			stateNext.enabled = false;
		}

        seeker = GetComponent<Seeker>();

    }

	/// <summary>
	/// Places the avatar before running the shared reset.
	/// </summary>
	public virtual void InitializeAvatar(Vector3 i_vPosition, Quaternion i_qLocalRotation)
	{
		gameObject.transform.position		= i_vPosition;
		gameObject.transform.localRotation	= i_qLocalRotation;

		InitializeAvatar();
	}

	/// <summary>
	/// Switches the avatar to another hero and rebuilds its look. An active skill state is ended,
	/// the formula switches to the new hero's status, and a figure is created from that status's
	/// prefab; the figure setter destroys the previous one. The figure then gets its hit and effect
	/// colour components, shadow, upgrade effect and effect socket. It ends in Idle and can cast
	/// the tag skill.
	/// </summary>
	public virtual void TagHero(Play_Hero_Info i_playHeroInfo, bool i_isCastTagSkill)
	{
		// The name test ignores case, so a state whose ToString() is "skill" also counts.
		if(null != stateCurrent && string.Compare(stateCurrent.ToString(), "Skill", true ) == 0 )
		{
			stateCurrent.OnExitState();
		}

		if(null != formula)
		{
			formula.ChangeStatus(i_playHeroInfo);
		}

        // Reads the prefab name after ChangeStatus, so it belongs to the hero just tagged in.
        GameObject goFigure	= ResourceManager.instance.CreateObject<GameObject>( formula.currentStatus.playHeroInfo.recordHeroInfo.FigurePrefabName, null, Vector3.zero);
		if(null!=goFigure)
		{
            figure  = goFigure.GetComponent<Figure>();
			// meshRoot is the transform RotationMesh turns; FindChild looks only at direct
			// children.
			meshRoot = figure.gameObject.transform.FindChild("Bip001");			
			// The player's hit colouring is set up with 0.1 and every other avatar's with 0.2; the
			// effect component always uses 0.15.
			shaderColorPropertyHit = goFigure.AddComponent<SetShaderColorProperty>();

			if( AvatarManager.instance.avatarPlayer == this )
			{
				shaderColorPropertyHit.Initialize(0.1f, SetShaderColorProperty.ShaderPropertyType.AddColor);
			}
			else
			{
				shaderColorPropertyHit.Initialize(0.2f, SetShaderColorProperty.ShaderPropertyType.AddColor);
			}

			shaderColorPropertyEffect = goFigure.AddComponent<SetShaderColorProperty>();
			shaderColorPropertyEffect.Initialize(0.15f, SetShaderColorProperty.ShaderPropertyType.AddColor2);

            // Shadow girth starts at 0.5 and becomes 1 if the prefab's blob projector has a field
            // of view above 45. A ShadowSize above Epsilon in the record then replaces it: FOV 60
            // with ShadowSize 0 gives 1, and ShadowSize 0.8 gives 0.8.
            float _shadowSizeFactor=0.5f;
            if(null!=figure)
            {
			    Transform	t	= figure.gameObject.transform.FindChild("Blob Shadow Projector");
			    if(null != t)
			    {
				    Projector	p	= t.gameObject.GetComponent<Projector>();
				    if( p.fieldOfView > 45 )
				    {
					    _shadowSizeFactor = 1f;
                    }
				    
				    // The projector is only read for its size and then removed; FS_ShadowSimple
				    // draws the shadow instead.
				    GameObject.Destroy(t.gameObject);
			    }
            }

			if( null != i_playHeroInfo.essenceStampList &&  0<i_playHeroInfo.essenceStampList.Count )
			{
				// The effect tier depends on how many essence stamps there are: 1–5 plays tier 01,
				// 6–11 tier 02, and 12 or more tier 03. A null or empty list, or any type outside
				// these four, plays nothing.
				switch (formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type )
				{
				case Hero_Formula_Info.eType.Fire :
					{
						if( 11<i_playHeroInfo.essenceStampList.Count )
							figure.PlayFx("Fx_Stat_Upgrade_Fire03");
						else if( 5<i_playHeroInfo.essenceStampList.Count && 11>=i_playHeroInfo.essenceStampList.Count)
							figure.PlayFx("Fx_Stat_Upgrade_Fire02");
						else
							figure.PlayFx("Fx_Stat_Upgrade_Fire01");

						break;
					}
				case Hero_Formula_Info.eType.Ice :
					{
						if( 11<i_playHeroInfo.essenceStampList.Count )
							figure.PlayFx("Fx_Stat_Upgrade_Ice03");
						else if( 5<i_playHeroInfo.essenceStampList.Count && 11>=i_playHeroInfo.essenceStampList.Count)
							figure.PlayFx("Fx_Stat_Upgrade_Ice02");
						else
							figure.PlayFx("Fx_Stat_Upgrade_Ice01");

						break;
					}
				case Hero_Formula_Info.eType.Electric :
					{
						if( 11<i_playHeroInfo.essenceStampList.Count )
							figure.PlayFx("Fx_Stat_Upgrade_Magnetic03");
						else if( 5<i_playHeroInfo.essenceStampList.Count && 11>=i_playHeroInfo.essenceStampList.Count)
							figure.PlayFx("Fx_Stat_Upgrade_Magnetic02");
						else
							figure.PlayFx("Fx_Stat_Upgrade_Magnetic01");

						break;
					}
				case Hero_Formula_Info.eType.Earth :
					{
						if( 11<i_playHeroInfo.essenceStampList.Count )
							figure.PlayFx("Fx_Stat_Upgrade_Metal03");
						else if( 5<i_playHeroInfo.essenceStampList.Count && 11>=i_playHeroInfo.essenceStampList.Count)
							figure.PlayFx("Fx_Stat_Upgrade_Metal02");
						else
							figure.PlayFx("Fx_Stat_Upgrade_Metal01");
						break;
					}
				}
			}
            if (formula.currentStatus.playHeroInfo.recordHeroInfo.ShadowSize > Utils.Epsilon)
		        _shadowSizeFactor = formula.currentStatus.playHeroInfo.recordHeroInfo.ShadowSize;					

			// Girth and the Nav|Obstacle mask are set only when the component is added here; a
			// shadow already on the prefab keeps its own settings. Only the enabled flag follows
			// GameOption in both cases.
			fs = figure.gameObject.GetComponent<FS_ShadowSimple>();
            if (null == fs)
            {
                fs = figure.gameObject.AddComponent<FS_ShadowSimple>();
                fs.girth = _shadowSizeFactor;
                fs.layerMask = LayerMask.GetMask("Nav");
                fs.layerMask |= LayerMask.GetMask("Obstacle");
            }

            fs.enabled = GameOption.EnableShadow;


			// Takes the socket index from the passed hero info; a negative index or one past the
			// socket array leaves no effect pivot.
			if( 0 > i_playHeroInfo.recordHeroInfo.SocketIndexForEffect || figure.m_attackSockets.Length <= i_playHeroInfo.recordHeroInfo.SocketIndexForEffect)
				effectPivotObject = null;
			else
				effectPivotObject = figure.m_attackSockets[i_playHeroInfo.recordHeroInfo.SocketIndexForEffect];
		}


		// Idle is entered even if the figure could not be created.
		SetState("Idle");
		if( i_isCastTagSkill )
		{
            // The base CastSkill returns Success without doing anything, so the tag skill only
            // fires when a subclass overrides it.
            CastSkill(eSkillSlot.TagSkill);
            SceneState_Level.instance.commentManagerLevel.OnTagHero(this);
		}
	}

	/// <summary>
	/// Turns one hero in the party into another record. It finds the status whose hero index is
	/// fromHeroIndex, and since the scan continues, the last match wins. It gives up quietly if
	/// there is no formula, no such status, or no record toHeroIndex in "Table_Hero_Info".
	/// Otherwise it ends a skill state, lets the formula swap the status, refreshes the UI, and
	/// rebuilds the figure the same way TagHero does.
	/// </summary>
	public virtual void MetamorphosisHero(int fromHeroIndex, int toHeroIndex)
	{
		if( null == formula )
			return;

		Formula_Status					formulaStatus = null;
		Dictionary<Play_Hero_Info, Formula_Status>.Enumerator	stateEnumrator = formula.statusEnumerator;
		while(stateEnumrator.MoveNext())
		{
			if(stateEnumrator.Current.Value.playHeroInfo.recordHeroInfo.Index.Value == fromHeroIndex )
			{
				formulaStatus = stateEnumrator.Current.Value;
			}
		}
		if( null == formulaStatus )
			return;

		Record_Hero_Info	recordNewHeroInfo = GameKernel.GameDatabase.FindRecord( "Table_Hero_Info", toHeroIndex ) as Record_Hero_Info;
		if(null==recordNewHeroInfo)
			return;

		if(null != stateCurrent && string.Compare(stateCurrent.ToString(), "Skill", true ) == 0 )
		{
			stateCurrent.OnExitState();
		}

		formula.OnMetamorphosisHero( formulaStatus, recordNewHeroInfo );

		SceneState_Level.instance.mainPanel.playerPanel.Refresh_All();

		// For the player, a change to a hero that is not on the field stops after the player panel
		// refresh, with no figure rebuild; other avatars always rebuild. formulaStatus is never
		// null here, so only the second test matters.
		if( AvatarManager.instance.IsPlayer(this) )
			if( null != formulaStatus  && formulaStatus != formula.currentStatus )
				return;

		SceneState_Level.instance.mainPanel.skillPanel.Refresh();

		GameObject goFigure	= ResourceManager.instance.CreateObject<GameObject>( formula.currentStatus.playHeroInfo.recordHeroInfo.FigurePrefabName, null, Vector3.zero);
		if(null!=goFigure)
		{
            float _shadowSizeFactor=0.5f;

            figure = goFigure.GetComponent<Figure>();
			meshRoot = figure.gameObject.transform.FindChild("Bip001");			
			shaderColorPropertyHit = goFigure.AddComponent<SetShaderColorProperty>();
			
			if( AvatarManager.instance.avatarPlayer == this )
			{
				shaderColorPropertyHit.Initialize(0.1f, SetShaderColorProperty.ShaderPropertyType.AddColor);
			}
			else
			{
				shaderColorPropertyHit.Initialize(0.2f, SetShaderColorProperty.ShaderPropertyType.AddColor);
			}
			
			shaderColorPropertyEffect = goFigure.AddComponent<SetShaderColorProperty>();
			shaderColorPropertyEffect.Initialize(0.15f, SetShaderColorProperty.ShaderPropertyType.AddColor2);

            if (null != figure)
            {
                Transform t = figure.gameObject.transform.FindChild("Blob Shadow Projector");
                if (null != t)
                {
                    Projector p = t.gameObject.GetComponent<Projector>();
                    if (p.fieldOfView > 45)
                    {
                        _shadowSizeFactor = 1f;
                        
                    }

                    GameObject.Destroy(t.gameObject);
                }
			}

			// Unlike TagHero, the stamps and record are read back from the formula's current
			// status.
			if( null != formula.currentStatus.playHeroInfo.essenceStampList &&  0<formula.currentStatus.playHeroInfo.essenceStampList.Count )
			{
				switch (formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type )
				{
				case Hero_Formula_Info.eType.Fire :
					{
						if( 11<formula.currentStatus.playHeroInfo.essenceStampList.Count )
							figure.PlayFx("Fx_Stat_Upgrade_Fire03");
						else if( 5<formula.currentStatus.playHeroInfo.essenceStampList.Count && 11>=formula.currentStatus.playHeroInfo.essenceStampList.Count)
							figure.PlayFx("Fx_Stat_Upgrade_Fire02");
						else
							figure.PlayFx("Fx_Stat_Upgrade_Fire01");
						
						break;
					}
				case Hero_Formula_Info.eType.Ice :
					{
						if( 11<formula.currentStatus.playHeroInfo.essenceStampList.Count )
							figure.PlayFx("Fx_Stat_Upgrade_Ice03");
						else if( 5<formula.currentStatus.playHeroInfo.essenceStampList.Count && 11>=formula.currentStatus.playHeroInfo.essenceStampList.Count)
							figure.PlayFx("Fx_Stat_Upgrade_Ice02");
						else
							figure.PlayFx("Fx_Stat_Upgrade_Ice01");
						
						break;
					}
				case Hero_Formula_Info.eType.Electric :
					{
						if( 11<formula.currentStatus.playHeroInfo.essenceStampList.Count )
							figure.PlayFx("Fx_Stat_Upgrade_Magnetic03");
						else if( 5<formula.currentStatus.playHeroInfo.essenceStampList.Count && 11>=formula.currentStatus.playHeroInfo.essenceStampList.Count)
							figure.PlayFx("Fx_Stat_Upgrade_Magnetic02");
						else
							figure.PlayFx("Fx_Stat_Upgrade_Magnetic01");
						
						break;
					}
				case Hero_Formula_Info.eType.Earth :
					{
						if( 11<formula.currentStatus.playHeroInfo.essenceStampList.Count )
							figure.PlayFx("Fx_Stat_Upgrade_Metal03");
						else if( 5<formula.currentStatus.playHeroInfo.essenceStampList.Count && 11>=formula.currentStatus.playHeroInfo.essenceStampList.Count)
							figure.PlayFx("Fx_Stat_Upgrade_Metal02");
						else
							figure.PlayFx("Fx_Stat_Upgrade_Metal01");
						break;
					}
				}
			}

            if (formula.currentStatus.playHeroInfo.recordHeroInfo.ShadowSize > Utils.Epsilon)
                _shadowSizeFactor = formula.currentStatus.playHeroInfo.recordHeroInfo.ShadowSize;

			fs = figure.gameObject.GetComponent<FS_ShadowSimple>();
            if (null == fs)
            {
                fs = figure.gameObject.AddComponent<FS_ShadowSimple>();
                fs.girth = _shadowSizeFactor;
                fs.layerMask = LayerMask.GetMask("Nav");
                fs.layerMask |= LayerMask.GetMask("Obstacle");
            }

            fs.enabled = GameOption.EnableShadow;


			if( 0 > formula.currentStatus.playHeroInfo.recordHeroInfo.SocketIndexForEffect || figure.m_attackSockets.Length <= formula.currentStatus.playHeroInfo.recordHeroInfo.SocketIndexForEffect)
				effectPivotObject = null;
			else
				effectPivotObject = figure.m_attackSockets[formula.currentStatus.playHeroInfo.recordHeroInfo.SocketIndexForEffect];

		}

		SetState("Idle");
	}

	public	virtual	void	Start()
	{
	}

	/// <summary>
	/// Runs the controller's physics step and then each running action's; finished actions are
	/// removed only in Update.
	/// </summary>
	public virtual void FixedUpdate ()
	{
		if( null != m_avatarController )
			m_avatarController.FixedUpdate();

		Dictionary<string, AvatarAction>.Enumerator enumerator = m_dictionaryCurrentActions.GetEnumerator();

		while(enumerator.MoveNext())
		{
			enumerator.Current.Value.FixedUpdate();
		}
	}


	/// <summary>
	/// Counts down the destroy timer and runs the controller, then updates every running action and
	/// removes those that report complete.
	/// </summary>
	public virtual void Update () 
	{
		if (m_bKillingTimerOn)
		{
			// The countdown subtracts the fixed timestep once per frame, so the 8 it starts from
			// lasts 400 frames when the fixed step is 0.02.
			m_fKillTimer -= Time.fixedDeltaTime;
			if (m_fKillTimer <= 0.0f)
			{
				AvatarManager.instance.DestroyAvatar(gameObject);
				m_bKillingTimerOn = false;
			}
		}

		// Pausing stops the controller and the target check, but running actions still update
		// below.
		if( false == m_isPause )
		{
			if( null != m_avatarController )
				m_avatarController.Update();

			// Drops a target that has become excluded from search by assigning the property
			// directly.
			if( null != targetAvatar && targetAvatar.excludingTargetBySearch )
        		targetAvatar = null;
		}



		// Names are gathered first and removed after the loop, because removing from a Dictionary
		// while enumerating it makes the next MoveNext throw.
		completedActionsName.Clear();
		Dictionary<string , AvatarAction>.Enumerator	enumerator = m_dictionaryCurrentActions.GetEnumerator();
		while(enumerator.MoveNext())
		{
			KeyValuePair<string , AvatarAction>		pair;
			pair = enumerator.Current;
			pair.Value.Update ();
			pair = enumerator.Current;
			if( pair.Value.isComplete )
				completedActionsName.Add( enumerator.Current.Key );
		}

		for(int i = 0; i < completedActionsName.Count; ++i)
		{
			m_dictionaryCurrentActions.Remove(completedActionsName[i]);
		}
	}

	
	
	/// <summary>
	/// Set by StartDestroyTimer, Dead and Kill; Update then destroys the avatar through
	/// AvatarManager once m_fKillTimer runs out.
	/// </summary>
	protected bool m_bKillingTimerOn = false;
	
	/// <summary>
	/// Set when the scene is changing or the application quits, so OnDestroy does not spawn
	/// fxOnDestroy into a world being torn down.
	/// </summary>
	protected	bool				applicationQuitEvent	= false;
	
	public	bool				ApplicationQuitEvent { get { return applicationQuitEvent; }}
	
	public	void				NowSceneChange() 
	{ 
		applicationQuitEvent = true;
	}
	
	void OnApplicationQuit ()
	{
		applicationQuitEvent = true;
	}
	
	/// <summary>
	/// Spawns a copy of fxOnDestroy under the level root at this avatar's pose. It needs both
	/// Level.instance and its root, and the field is overwritten with the spawned instance.
	/// </summary>
	void OnDestroy ()
	{
		if( applicationQuitEvent )
			return;
		
		if( null != fxOnDestroy && null != Level.instance && null != Level.instance.levelObjectRoot )
		{
			fxOnDestroy = UnityEngine.Object.Instantiate( fxOnDestroy ) as GameObject;
			fxOnDestroy.gameObject.transform.parent = Level.instance.levelObjectRoot.transform;
			fxOnDestroy.transform.position = gameObject.transform.position;
			fxOnDestroy.transform.rotation = gameObject.transform.rotation;
		}
	}
	
	public AvatarState stateCurrent	{ get { return m_stateCurrent; } }
	
	/// <summary>
	/// Besides starting the countdown, this moves the avatar into the Enemy group.
	/// </summary>
	public void StartDestroyTimer()
	{
		Group = eGroup.Enemy;
		m_bKillingTimerOn = true;
	}
	
	/// <summary>
	/// Switches state unconditionally, ignoring priority (ChangeState applies it). A locked avatar
	/// or an unknown name keeps the current state; an unknown name also logs a warning. Asking for
	/// the current state again exits and re-enters it.
	/// </summary>
	public void SetState(string i_stringState)
	{
		if( stateLock )
			return;
		
		AvatarState stateFound = null;
		bool isFound = m_dictionaryState.TryGetValue(i_stringState, out stateFound);
		if (isFound == false)
		{
			Debug.LogWarning(name + " : State not found!! " + i_stringState);
			return;
		}
		
		// Unity's bool test treats a destroyed state component as no current state.
		if (m_stateCurrent)
		{
			m_stateCurrent.OnExitState();
			
			m_stateCurrent.enabled	= false;
		}
		
		m_stateCurrent = stateFound;
		m_stateCurrent.OnEnterState();
		
		m_stateCurrent.enabled	= true;
	}
	
	/// <summary>
	/// Same switch, passing the parameters to OnEnterState. A call with only a name binds to the
	/// overload above, because C# prefers the non-expanded form.
	/// </summary>
	public void SetState(string stateName, params object[] parameters)
	{
		if( stateLock )
			return;
		
		AvatarState stateFound = null;
		bool isFound = m_dictionaryState.TryGetValue(stateName, out stateFound);
		if (isFound == false)
		{
			Debug.LogWarning(name + " : State not found!! " + stateName);
			return;
		}
		
		if (m_stateCurrent)
		{
			m_stateCurrent.OnExitState();
			
			m_stateCurrent.enabled	= false;
		}
		
		m_stateCurrent = stateFound;
		m_stateCurrent.OnEnterState(parameters);
		
		m_stateCurrent.enabled = true;
	}
	
	/// <summary>
	/// Returns null for a name not registered by InitializeAvatar.
	/// </summary>
	public AvatarState GetState(string stateName)
	{
		AvatarState stateFound = null;
		bool isFound = m_dictionaryState.TryGetValue(stateName, out stateFound);
		if( false == isFound )
			return ( null );
		
		return stateFound;
	}
	
	/// <summary>
	/// Answers whether a priority-aware change may happen. An unknown name gives false with a
	/// warning. No current state, or one that is in transition or complete, gives true. The same
	/// state needs overrideSameState. A different state needs a strictly higher priority: current 2
	/// against new 2 gives false, against 3 gives true.
	/// </summary>
	public bool isChangeState(string i_stringState)
	{
		AvatarState stateFound = null;
		bool isFound = m_dictionaryState.TryGetValue(i_stringState, out stateFound);
		if (isFound == false)
		{
			Debug.LogWarning("State not found!! " + i_stringState);
			return false;
		}

		if(null ==m_stateCurrent)
			return true;
		
		if(m_stateCurrent.isTransition || m_stateCurrent.isComplete )
			return true;
		
		if(stateFound == m_stateCurrent)
		{
			if(m_stateCurrent.overrideSameState)
				return true;
		}
		else
		{
			if(stateFound.priority>m_stateCurrent.priority)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Priority-gated switch: it does nothing when locked or when isChangeState refuses, then
	/// exits, disables, enters and enables like SetState.
	/// </summary>
	protected void ChangeState(string i_stringState)
	{
		if( stateLock )
			return;
		
		if( false == isChangeState(i_stringState))
			return;
		
		AvatarState	stateFound = null;
		if(false==m_dictionaryState.TryGetValue(i_stringState, out stateFound))
			return;
		
		if (m_stateCurrent)
		{
			m_stateCurrent.OnExitState();
			
			m_stateCurrent.enabled = false;
		}
		
		m_stateCurrent	= stateFound;
		m_stateCurrent.OnEnterState();
		
		m_stateCurrent.enabled = true;
	}
	
	/// <summary>
	/// Parameterised form of the gated switch, handing the arguments to OnEnterState.
	/// </summary>
	protected void ChangeState(string i_stringState, params object[] i_listParams)
	{
		if( stateLock )
			return;
		
		if( false == isChangeState(i_stringState))
			return;
		
		AvatarState	stateFound = null;
		if(false==m_dictionaryState.TryGetValue(i_stringState, out stateFound))
			return;
		
		if (m_stateCurrent)
		{
			m_stateCurrent.OnExitState();
			
			m_stateCurrent.enabled	= false;
		}
		
		m_stateCurrent = stateFound;
		m_stateCurrent.OnEnterState(i_listParams);
		
		m_stateCurrent.enabled = true;
	}
	
	/// <summary>
	/// Starts a registered action and records it as running under its name. An unknown name logs a
	/// warning and returns null. Starting a name that is already running calls OnStartAction again
	/// on the same object, with no OnEndAction first. Update removes it once it reports complete.
	/// </summary>
	public AvatarAction StartAction(string i_stringActionName, AvatarAction.delegateOnComplete i_delegateOnComplete, params object[] i_listParams)
	{
		AvatarAction action = null;
		if(false == m_dictionaryAction.TryGetValue(i_stringActionName, out action))
		{
			Debug.LogWarning("StartAction failed! : have no action - " + i_stringActionName);
			return null;
		}
		
		action.OnStartAction(i_delegateOnComplete, i_listParams);
		m_dictionaryCurrentActions[i_stringActionName] = action;
		
		return action;
	}
	
	/// <summary>
	/// Same as above, also passing a cancel callback.
	/// </summary>
	public AvatarAction StartAction(string i_stringActionName, AvatarAction.delegateOnComplete onComplete, AvatarAction.delegateOnCancel onCancel, params object[] parameters)
	{
		AvatarAction action = null;
		if(false == m_dictionaryAction.TryGetValue(i_stringActionName, out action))
		{
			Debug.LogWarning("StartAction failed! : have no action - " + i_stringActionName);
			return null;
		}
		
		action.OnStartAction(onComplete, onCancel, parameters);
        m_dictionaryCurrentActions[i_stringActionName] = action;

		return action;
	}
	
	/// <summary>
	/// Returns whether the action is listed as running. isComplete stays true when it is not. A
	/// finished action stays listed until the next Update, so this can return true together with
	/// isComplete true.
	/// </summary>
	public bool IsPlayingAction(string actionName, out bool isComplete)
	{
		isComplete = true;
		
		AvatarAction action = null;
		bool isFound = m_dictionaryCurrentActions.TryGetValue(actionName, out action);
		if( false == isFound )
			return false;
		
		isComplete = action.isComplete;
		return true;
	}
	
	/// <summary>
	/// Ends and unlists one running action; unknown names are ignored.
	/// </summary>
	public void StopAction(string i_stringActionName)
	{
		AvatarAction action = null;
		if(false == m_dictionaryCurrentActions.TryGetValue(i_stringActionName, out action))
			return;
		
		action.OnEndAction();
		m_dictionaryCurrentActions.Remove(i_stringActionName);
	}
	
	/// <summary>
	/// Ends every running action and only then clears the table, so the enumerator is not
	/// invalidated mid-loop.
	/// </summary>
	public void StopActionAll()
	{
		Dictionary<string , AvatarAction>.Enumerator	enumerator = m_dictionaryCurrentActions.GetEnumerator();
		
		while(enumerator.MoveNext())
		{
			enumerator.Current.Value.OnEndAction();
		}
		
		m_dictionaryCurrentActions.Clear();
	}
	
	/// <summary>
	/// While true, LookAt does nothing and LateUpdate turns meshRoot toward the target instead.
	/// </summary>
	public bool rotateMesh{get;set;}
	/// <summary>
	/// While true, RotationMesh keeps aiming at lastTargetPosition instead of following the live
	/// target.
	/// </summary>
	public bool rotationLock{get;set;}
	public Vector3	lastTargetPosition{get;set;}
	public Quaternion	lastMeshRotation{get;set;}
	
	public Vector3		rotateMeshDirecrtion{get;set;}
	
    public Vector3 skillTouchPosition = Vector3.zero;
    public Vector3 destination = Vector3.zero;

	/// <summary>
	/// Turns the whole avatar on the ground plane toward another avatar. Height is dropped, and a
	/// target straight above or below flattens to a zero vector, which Normalize keeps at zero, so
	/// the epsilon check leaves the facing unchanged.
	/// </summary>
	public void LookAt(Avatar i_avatarLookAt)
	{
		
		if( true == rotateMesh )
			return;
		
		if( null == i_avatarLookAt )
		{
			return;
		}
		
		Vector3 vLookAt = i_avatarLookAt.transform.position - transform.position;
		vLookAt.y		= 0f;
		vLookAt.Normalize();
		
		if( vLookAt.magnitude < Utils.Epsilon )
			return;
		
		transform.forward = vLookAt;
	}
	
	/// <summary>
	/// Same as above for a point, with an extra early return when the point is exactly the avatar's
	/// position.
	/// </summary>
	public void LookAt(Vector3 i_vLookAt)
	{
		if( true == rotateMesh )
			return;
		
		if( i_vLookAt == transform.position )
		{
			return;
		}
		
		Vector3 vLookAt = i_vLookAt - transform.position;
		vLookAt.y = 0f;
		vLookAt.Normalize();
		
		if( vLookAt.magnitude < Utils.Epsilon )
			return;
		
		transform.forward = vLookAt;
	}
	
	/// <summary>
	/// LateUpdate runs after Update and animation, so the mesh rotation set here is the one
	/// rendered.
	/// </summary>
	private void LateUpdate()
	{
		if( true == rotateMesh )
			RotationMesh();
	}
	
	/// <summary>
	/// Eases meshRoot toward the target on the ground plane. The angle comes from the dot product
	/// with world −Z, and the sign from world +X. A target along +X gives acos(0) = 90°, taken off
	/// Y; one along −Z gives 0°. Lerp moves deltaTime×3 of the way from lastMeshRotation, about 5%
	/// per frame at 60 fps.
	/// </summary>
	protected void RotationMesh()
	{
		if( null == meshRoot)
			return;

		Vector3 targetPosition = lastTargetPosition;
		// Without a target, or while rotationLock is set, the mesh keeps aiming at the last stored
		// point.
		if( false == rotationLock && null != targetAvatar )
			targetPosition = targetAvatar.gameObject.transform.position;
		Vector3 vLookAt = targetPosition - meshRoot.position;
		vLookAt.y		= 0f;
		vLookAt.Normalize();
		
		Vector3 vLocalFront = -Vector3.forward;
		
		float fRad = Vector3.Dot(vLocalFront,vLookAt);
		bool bDirection = Vector3.Dot(Vector3.right, vLookAt) > 0 ? true : false;
		
		float fAngle= Mathf.Acos (fRad);
		
		Vector3 wantedAngle = meshRoot.eulerAngles;
		fAngle *= Mathf.Rad2Deg;
		
		if(bDirection)
		{
			wantedAngle.y -=fAngle;
		}
		else
		{
			wantedAngle.y +=fAngle;
		}
		meshRoot.rotation = Quaternion.Lerp(lastMeshRotation, Quaternion.Euler(wantedAngle), Time.deltaTime * 3f);
		lastMeshRotation = meshRoot.rotation;
		lastTargetPosition = targetPosition;		
	}
	
	/// <summary>
	/// The base combat hooks below do nothing; subclasses supply the behaviour.
	/// </summary>
	public virtual void Stun(int	i_iSkillIndex, Avatar i_avatarCaster, float i_fStunTime)
	{}
    
    public virtual void Damage(string i_stringDamageType, int	i_iSkillIndex, Avatar i_avatarCaster)
	{
    }

    public virtual void Move(Vector3 i_vDestination)
    {}

    public virtual void Stop()
    {}

    public virtual void CastComboAttack(int i_iComboCount)
    {}

    public virtual void CastSkill(int i_iSkillIndex, Avatar i_avatarCaster)
    {}

    public	virtual	eSkillCastResult CastSkill( eSkillSlot i_eSkillSlot )
	{
		return ( eSkillCastResult.Success );
	}

    /// <summary>
    /// The base version reports 0.
    /// </summary>
    public virtual int Activate()
    {
        return 0;
    }

	public	virtual	void	Cheer()
	{
	}

	public	virtual	void	SpecialIdle()
	{
	}

	public	virtual	void	Animation( string animationName )
	{
	}
	
    /// <summary>
    /// Turns off the figure's grid blocker, tells the level's comment manager, and adds one to
    /// monsterKillList under this avatar's hero index: the first death of index 7 stores 1, the
    /// next 2. It arms the destroy timer when isDestroyAvatarOnDead is set.
    /// </summary>
    public virtual void Dead(int i_iDeadSkillIndex, Avatar i_avatarCaster)
    {
		m_figure.EnableGridBlocker(false);

        SceneState_Level.instance.commentManagerLevel.OnDead(this, i_avatarCaster );

		if( EndLevel_Info.monsterKillList.ContainsKey((int)formula.currentStatus.playHeroInfo.recordHeroInfo.Index ) == true )
		{
			EndLevel_Info.monsterKillList[(int)formula.currentStatus.playHeroInfo.recordHeroInfo.Index]	= EndLevel_Info.monsterKillList[(int)formula.currentStatus.playHeroInfo.recordHeroInfo.Index] +1;
		}
		else
		{
			EndLevel_Info.monsterKillList.Add((int)formula.currentStatus.playHeroInfo.recordHeroInfo.Index, 1 );
		}


		if( true == isDestroyAvatarOnDead )
		{
		m_bKillingTimerOn = true;
		}
    }

    /// <summary>
    /// Sets HP to zero and may arm the destroy timer, but it skips Dead, so nothing is counted or
    /// announced.
    /// </summary>
    public virtual void Kill()
    {
        formula.currentStatus.hp = 0;

		if( true == isDestroyAvatarOnDead )
		{
			m_bKillingTimerOn = true;
		}
    }

    public virtual void Resurrection()
    {
        formula.Resurrection();
    }

    /// <summary>
    /// Wired to the figure by the figure setter. The event is lowercased and split on single spaces
    /// before going to the current state, so "Hit Front" becomes {"hit","front"}. Events are
    /// dropped when no state is active.
    /// </summary>
    public virtual void OnFigureEvent_Animation(string i_stringEvent)
    {
        string[] splits = i_stringEvent.ToLower().Split(' ');
        if (null != m_stateCurrent)
            m_stateCurrent.OnFigureEvent_Animation(splits);
    }

    public virtual void OnFigureEvent_TriggerEnter(Collider i_collider)
    { }

	/// <summary>
	/// Searches for enemies within the AI info's search radius, preferring the current target.
	/// </summary>
	public virtual Avatar SelectTargetAvatar_Tracking()
	{
		return (SelectTargetAvatar((float)(formula.currentStatus.playHeroInfo.recordHeroInfo.AIInfo.TargetSearchRadius), Action_Info.eGroup.enemy));
	}

	/// <summary>
	/// Checks whether the given target is an enemy within any action radius of the combo step
	/// picked by i_iComboCount. Each action's radius is tried in turn; true on the first match,
	/// false for a null target or a missing skill.
	/// </summary>
	public	bool	Check_ComboAttack(int i_iComboCount, Avatar	i_avatarTarget )
	{
		if( null == i_avatarTarget )
			return false;

		// The combo count wraps around the combo list, so with 3 entries a count of 4 uses index
		// 1. An empty list is checked first so the modulo cannot divide by zero.
		if (formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length == 0)
			return false;

		int iComboIndex = i_iComboCount % formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length;

        if (formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length <= iComboIndex)
            return false;

        if (formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[iComboIndex].recordSkillInfo == null)
            return false;

		Action_Info	actionInfo = null;
		for (int i = 0; i < formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[iComboIndex].recordSkillInfo.ActionList.Length; ++i)
		{
			actionInfo = formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[iComboIndex].recordSkillInfo.ActionList[i];

			// avatarList is the shared collectAvatarList, refilled on each pass.
			List<Avatar> avatarList = CollectTargetAvatar((float)actionInfo.TargetSelectRadius, Action_Info.eGroup.enemy);
			for(int j=0; j<avatarList.Count; ++j)
			{
				if( avatarList[j] == i_avatarTarget )
					return true;
			}
		}
		
		return false;
	}

    /// <summary>
    /// Uses the same step selection as Check_ComboAttack and returns the first target found, trying
    /// each action's radius in order. SelectTargetAvatar prefers the current target.
    /// </summary>
    public Avatar SelectTargetAvatar_ComboAttack(int i_iComboCount)
    {
        if (formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length == 0)
            return null;

        int iComboIndex = i_iComboCount % formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length;
		
        if (formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length <= iComboIndex)
            return null;
		
        if (formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[iComboIndex].recordSkillInfo == null)
            return null;
		
        Action_Info actionInfo = null;
		Avatar avatarTarget = null;
        for (int i = 0; i < formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[iComboIndex].recordSkillInfo.ActionList.Length; ++i)
        {
            actionInfo = formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[iComboIndex].recordSkillInfo.ActionList[i];
            avatarTarget = SelectTargetAvatar((float)actionInfo.TargetSelectRadius, Action_Info.eGroup.enemy);
            if (null != avatarTarget )
			{
                return avatarTarget;
			}
        }

		return null;
    }

	/// <summary>
	/// Keeps the current target when AvatarManager still knows it and it is within range; otherwise
	/// it returns the first collected avatar. collectAvatarList[0] is the same list avatarList
	/// points to.
	/// </summary>
	public virtual Avatar SelectTargetAvatar ( float i_fRadius, Action_Info.eGroup i_eGroup )
	{
        List<Avatar> avatarList = CollectTargetAvatar(i_fRadius, i_eGroup);
        if (avatarList.Count == 0)
            return null;

		if( null != targetAvatar && null != AvatarManager.instance.FindAvatar(targetAvatar.gameObject))
		{
			for( int i=0; i < avatarList.Count; ++i)
			{
				if( targetAvatar == avatarList[i] )
					return targetAvatar;
			}
		}

        return collectAvatarList[0];
	}

    /// <summary>
    /// Returns the first collected avatar, without preferring the current target.
    /// </summary>
    public virtual Avatar SelectAvatar(float i_fRadius, Action_Info.eGroup i_eGroup)
    {
        List<Avatar> avatarList = CollectTargetAvatar(i_fRadius, i_eGroup);
        if (avatarList.Count == 0)
            return null;

        return avatarList[0];
    }


    /// <summary>
    /// Fills and returns the shared collectAvatarList. Enemy selects other groups without this
    /// avatar, party selects the same group including it, and self returns just this avatar with no
    /// spatial query. Any other group returns null. The shared sphere selector and nearest comparer
    /// are configured here on each call.
    /// </summary>
    public List<Avatar> CollectTargetAvatar(float i_fRadius, Action_Info.eGroup i_eGroup)
    {
		collectAvatarList.Clear();
		
		GameObjectSelector<Avatar> selector	= null;
        switch (i_eGroup)
        {
            case Action_Info.eGroup.enemy:
			{
				GameObjectFacade.avatarSelectorSphere.owner				= this;
				GameObjectFacade.avatarSelectorSphere.isIncludeOwner	= false;
				GameObjectFacade.avatarSelectorSphere.selectGroup		= AvatarSelector.eSelectGroup.other;
				GameObjectFacade.avatarSelectorSphere.radius			= i_fRadius;
				selector = GameObjectFacade.avatarSelectorSphere;
                break;
			}
            case Action_Info.eGroup.party:
			{
				GameObjectFacade.avatarSelectorSphere.owner				= this;
				GameObjectFacade.avatarSelectorSphere.isIncludeOwner	= true;
				GameObjectFacade.avatarSelectorSphere.selectGroup		= AvatarSelector.eSelectGroup.same;
				GameObjectFacade.avatarSelectorSphere.radius			= i_fRadius;			
				selector = GameObjectFacade.avatarSelectorSphere;
                break;
			}
            case Action_Info.eGroup.self:
            {
				collectAvatarList.Add( this );
				return collectAvatarList;
            }
            default:
                return null;
        }
		
		GameObjectFacade.avatarComparerNearest.position	= transform.position;
		GameObjectFacade.Collect<Avatar>(collectAvatarList, "Unit", selector, GameObjectFacade.avatarComparerNearest );

        return collectAvatarList;
    }

	/// <summary>
	/// Uses the first action of the first combo attack for its radius. It collects auto-hit level
	/// objects (not triggers) and returns the first whose height differs from the avatar's by at
	/// most 0.5: at y 0, an object at y 0.7 is skipped. A null skill returns null.
	/// </summary>
	public virtual LevelObject SelectLevelObject()
	{
		if(formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[0].recordSkillInfo == null)
			return null;
		GameObjectFacade.levelObjectComparerNearest.position	= transform.position;
		
		GameObjectFacade.levelObjectSelectorSphere.owner		= this;
		GameObjectFacade.levelObjectSelectorSphere.radius		= (float)(formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[0].recordSkillInfo.ActionList[0].TargetSelectRadius);
		GameObjectFacade.levelObjectSelectorSphere.isSelectAutoHit	= true;
		GameObjectFacade.levelObjectSelectorSphere.isSelectTrigger	= false;
		
		collectLevelObjectList.Clear();
		
		GameObjectFacade.Collect<LevelObject>(collectLevelObjectList, "Object", GameObjectFacade.levelObjectSelectorSphere, GameObjectFacade.levelObjectComparerNearest );
		
		for(int i=0; i<collectLevelObjectList.Count; ++i)
		{
			float	y;
			Vector3	my	= transform.position;
			y	= Mathf.Abs( my.y-collectLevelObjectList[i].gameObject.transform.position.y);
			if( y > 0.5f)
				continue;
			
			return collectLevelObjectList[i];
		}	
		
		return null;
	}
	
	/// <summary>
	/// Gathers auto-hit objects and triggers within radius 1000 around the controller's avatar, so
	/// a controller must be set. It returns the shared list.
	/// </summary>
	public virtual List<LevelObject> CollectLevelObject()
	{
		GameObjectFacade.levelObjectComparerNearest.position	= m_avatarController.avatar.transform.position;
		
		GameObjectFacade.levelObjectSelectorSphere.owner		= m_avatarController.avatar;
		GameObjectFacade.levelObjectSelectorSphere.radius		= 1000;
		GameObjectFacade.levelObjectSelectorSphere.isSelectAutoHit	= true;
		GameObjectFacade.levelObjectSelectorSphere.isSelectTrigger	= true;
		
		collectLevelObjectList.Clear();
		
		GameObjectFacade.Collect<LevelObject>(collectLevelObjectList, "Object", GameObjectFacade.levelObjectSelectorSphere, GameObjectFacade.levelObjectComparerNearest );

		return collectLevelObjectList;
	}

	/// <summary>
	/// Preallocated lists reused by every query; the lists handed back are these same objects.
	/// </summary>
	protected	List<Avatar>	collectAvatarList		= new List<Avatar>(64);
	protected	List<LevelObject> collectLevelObjectList	= new List<LevelObject>(64);
    protected	List<Formula_Skill> autoListSkill = new List<Formula_Skill>();
	
    /// <summary>
    /// Hero slots run 0–8 and HeroSkill_Max is 9, then LeaderSkill 100, SpecialSkill 101 and
    /// TagSkill 102.
    /// </summary>
    public enum eSkillSlot : int
    {
        HeroSkill_1 = 0,
        HeroSkill_2,
        HeroSkill_3,
        HeroSkill_4,
        HeroSkill_5,
        HeroSkill_6,
        HeroSkill_7,
        HeroSkill_8,
        HeroSkill_9,
        HeroSkill_Max,
        Passive = HeroSkill_Max,	// the first slot past the heroes' own (the cool time effect's bound)
        LeaderSkill = 100,
        SpecialSkill,
        TagSkill,
        /// <summary>
        /// Set explicitly to 3, the same value as HeroSkill_4.
        /// </summary>
        Player_HeroSkill_Max = 3,
    }

    /// <summary>
    /// Only Success (equal to NoError) allows a cast; Check_SkillCast returns the first failure it
    /// meets.
    /// </summary>
    public enum eSkillCastResult : int
    {
        Success = 0,
        NoError = Success,		// Success by the name the controllers' special skill test uses
        InvalidSkill,			//슬롯에 없는 스킬이거나 유효한 상태가 아님
        WaitCoolTime,			//쿨타임 대기중
        CantStateChange,		//스킬캐스팅할수있는 상태가 아님 (공격이나 스킬사용이 불가:기절,벽,경직 등..)
        NotEnoughtMp			//MP가 부족함
    };
	
    /// <summary>
    /// Returns a hero slot to auto-cast, or HeroSkill_Max for none. Only slots 0–8 that pass
    /// Check_SkillCast and have targets in range are considered. A heal skill wins at once if any
    /// target is at or below 60% HP. A remove-effect skill wins at once if any target carries an
    /// effect it removes. Other skills must reach the current target, then one is picked by the
    /// weighted roll below.
    /// </summary>
    public virtual Avatar.eSkillSlot SelectHeroSkill( int i_iCastPercent )
    {
        autoListSkill.Clear();

		Dictionary<eSkillSlot, Formula_Skill>.Enumerator	enumerator = formula.currentStatus.heroSkillsEnumerator;
		while(enumerator.MoveNext())
		{
			if( Avatar.eSkillSlot.HeroSkill_Max <= enumerator.Current.Key )
                continue;

			Formula_Skill	formulaSkillNext = enumerator.Current.Value;

			if(Check_SkillCast(formulaSkillNext.skillSlot) != eSkillCastResult.Success)
				continue;

			// For the player, MP must also cover Formula.TagMp on top of the skill's cost.
			if (true == AvatarManager.instance.IsPlayer(this) && formula.mp < (int)formulaSkillNext.recordSkillInfo.RequireMp + Formula.TagMp)
                continue;

			List<Avatar> avatarList = CollectTargetAvatar((float)(formulaSkillNext.recordSkillInfo.ActionList[0].TargetSelectRadius), formulaSkillNext.recordSkillInfo.ActionList[0].TargetSelectGroup);

            // Tests collectAvatarList, which is the same list as avatarList.
            if (0 == collectAvatarList.Count)
                continue;
			
			if( formulaSkillNext.recordSkillInfo.isHealSkill )
			{ 
				for(int i=0; i<avatarList.Count; ++i)
				{
					if ( avatarList[i].formula.currentStatus.hpRate <= 0.6f)
					{
						return formulaSkillNext.skillSlot;
					}
				}	
			}
			else if ( formulaSkillNext.recordSkillInfo.isRemoveEffectSkill )
			{
				for( int z = 0 ; z < collectAvatarList.Count ; ++z )
				{
					// m_formulaEffectList is a scratch buffer refilled for each avatar.
					m_formulaEffectList.Clear();
					collectAvatarList[z].formula.GetUIFormulaEffectDatas(m_formulaEffectList);

					for(int i = 0 ; i < m_formulaEffectList.Count; ++i)
					{
						if(formulaSkillNext.recordSkillInfo.IsRemoveSkillEffect((int)m_formulaEffectList[i].effectInfo.GroupIndex))
						{
                            return formulaSkillNext.skillSlot;
						}
					}
				}
			}
			else
			{
				if(null != targetAvatar )
				{
					bool isOk = false;
					for( int i=0; i < avatarList.Count; ++i)
					{
						if( targetAvatar == avatarList[i] )
							isOk = true;
					}
					if( false == isOk )
						continue;
				}

				autoListSkill.Add(formulaSkillNext);
			}
		}

        if (autoListSkill.Count == 0)
            return Avatar.eSkillSlot.HeroSkill_Max;

		// The int Range excludes its maximum, so the roll is 0–100: a percent of 30 passes on 31
		// of 101 rolls, and 100 always passes.
		int	castRate = UnityEngine.Random.Range(0, 101);
		if( i_iCastPercent>=castRate )
		{
			// Picks among the candidates by their autoCastWeight through DiceWeight.
			DiceWeight diceWeight = new DiceWeight();
            for (int i = 0; i < autoListSkill.Count; ++i)
                diceWeight.AddWeight(autoListSkill[i].autoCastWeight);

            int index = diceWeight.Dice();
            return autoListSkill[index].skillSlot;

		}
		
		return Avatar.eSkillSlot.HeroSkill_Max;
    }
	
	/// <summary>
	/// Same selection as SelectHeroSkill, except the player's MP check leaves out the Formula.TagMp
	/// reserve.
	/// </summary>
	public virtual Avatar.eSkillSlot SelectHeroSkillForArena( int i_iCastPercent )
	{
		autoListSkill.Clear();
		
		Dictionary<eSkillSlot, Formula_Skill>.Enumerator	enumerator = formula.currentStatus.heroSkillsEnumerator;
		while(enumerator.MoveNext())
		{
			if( Avatar.eSkillSlot.HeroSkill_Max <= enumerator.Current.Key )
				continue;
			
			Formula_Skill	formulaSkillNext = enumerator.Current.Value;
			
			if(Check_SkillCast(formulaSkillNext.skillSlot) != eSkillCastResult.Success)
				continue;
			
			if (true == AvatarManager.instance.IsPlayer(this) && formula.mp < (int)formulaSkillNext.recordSkillInfo.RequireMp )
				continue;
			
			List<Avatar> avatarList = CollectTargetAvatar((float)(formulaSkillNext.recordSkillInfo.ActionList[0].TargetSelectRadius), formulaSkillNext.recordSkillInfo.ActionList[0].TargetSelectGroup);

			if (0 == collectAvatarList.Count)
				continue;
			
			if( formulaSkillNext.recordSkillInfo.isHealSkill )
			{ 
				for(int i=0; i<avatarList.Count; ++i)
				{
					if ( avatarList[i].formula.currentStatus.hpRate <= 0.6f)
					{
						return formulaSkillNext.skillSlot;
					}
				}	
			}
			else if ( formulaSkillNext.recordSkillInfo.isRemoveEffectSkill )
			{
                for (int z = 0; z < avatarList.Count; ++z)
				{
					m_formulaEffectList.Clear();
                    avatarList[z].formula.GetUIFormulaEffectDatas(m_formulaEffectList);
					
					for(int i = 0 ; i < m_formulaEffectList.Count; ++i)
					{
						if(formulaSkillNext.recordSkillInfo.IsRemoveSkillEffect((int)m_formulaEffectList[i].effectInfo.GroupIndex))
						{
                            return formulaSkillNext.skillSlot;
						}
					}
				}
			}
			else
			{
				if(null != targetAvatar )
				{
					bool isOk = false;
					for( int i=0; i < avatarList.Count; ++i)
					{
						if( targetAvatar == avatarList[i] )
							isOk = true;
					}
					if( false == isOk )
						continue;
				}
				
				autoListSkill.Add(formulaSkillNext);
			}
		}
		
		if (autoListSkill.Count == 0)
			return Avatar.eSkillSlot.HeroSkill_Max;
		
		int	castRate = UnityEngine.Random.Range(0, 101);
		if( i_iCastPercent>=castRate )
		{
			DiceWeight diceWeight = new DiceWeight();
			for (int i = 0; i < autoListSkill.Count; ++i)
				diceWeight.AddWeight(autoListSkill[i].autoCastWeight);
			
			int index = diceWeight.Dice();
			return autoListSkill[index].skillSlot;
		}
		
		return Avatar.eSkillSlot.HeroSkill_Max;
	}

    /// <summary>
    /// Checks run in a fixed order and the first failure is returned. A missing or invalid skill
    /// gives InvalidSkill; cooldown gives WaitCoolTime. Silence blocks everything except the tag
    /// skill. After MP, a missing or already "skill" current state blocks. So does a current state
    /// whose priority is not below the registered skill state's.
    /// </summary>
    public virtual eSkillCastResult Check_SkillCast(Avatar.eSkillSlot i_eSkillSlot)
    {
        Formula_Skill recordSkillInfo = formula.currentStatus.GetSkill( i_eSkillSlot );
        if (null == recordSkillInfo)
            return eSkillCastResult.InvalidSkill;

		if( false == recordSkillInfo.isValid )
			return eSkillCastResult.InvalidSkill;

		if( false == recordSkillInfo.isReady )
			return eSkillCastResult.WaitCoolTime;
		
    	if ( i_eSkillSlot != eSkillSlot.TagSkill)
		{
			if( formula.cc_silence.value > 0 )
				return eSkillCastResult.CantStateChange;
		}

        if (formula.mp < (int)recordSkillInfo.recordSkillInfo.RequireMp)
            return eSkillCastResult.NotEnoughtMp;

        if (null == stateCurrent)
            return eSkillCastResult.CantStateChange;

        AvatarState stateFound = null;
        // The table lookup matches "skill" exactly, while the current-state test just below
        // ignores case.
        bool isStateSkillExist = m_dictionaryState.TryGetValue("skill", out stateFound);

        if (0 == string.Compare(stateCurrent.ToString(), "skill", true))
            return eSkillCastResult.CantStateChange;

        if (isStateSkillExist == true)
        {
            if (stateFound.priority <= m_stateCurrent.priority)
                return eSkillCastResult.CantStateChange;
        }

        return eSkillCastResult.Success;
    }

    /// <summary>
    /// Computes a path to the point right away and reports whether it was found. The previous path
    /// is released first. The avatar's own grid blocker is turned off during the search so its
    /// footprint does not block itself. WaitForPath blocks until the path is done, and the path is
    /// claimed and kept so the next call can release it.
    /// </summary>
    public bool IsGoThere(Vector3 i_vPosition)
    {
        if (oldPath != null)
            oldPath.Release(this);

		if(null != figure)
			figure.EnableGridBlocker(false);
        Pathfinding.Path path = seeker.StartPath(base.transform.position, i_vPosition);
        AstarPath.WaitForPath(path);
		if(null != figure)
			figure.EnableGridBlocker(true);
		
        path.Claim(this);
        oldPath = path;

        if (path.error == true)
            return false;

        return true;
    }

    
    /// <summary>
    /// Linear scans matching a skill index against the hero record's combo and hero skill lists;
    /// the leader and tag checks below compare a single index.
    /// </summary>
    public bool IsComboAttack(int i_iSkillIndex)
    {
        for (int i = 0; i < formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length; ++i)
        {
            if ((int)formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[i].SkillIndex == i_iSkillIndex)
                return true;
        }

        return false;
    }

    public bool IsHeroSkill(int i_iSkillIndex)
    {
        for (int i = 0; i < formula.currentStatus.playHeroInfo.recordHeroInfo.HeroSkillList.Length; ++i)
        {
            if ((int)formula.currentStatus.playHeroInfo.recordHeroInfo.HeroSkillList[i].SkillIndex == i_iSkillIndex)
                return true;
        }

        return false;
    }

    public bool IsLeaderSkill(int i_iSkillIndex)
    {
        if (i_iSkillIndex == (int)formula.currentStatus.playHeroInfo.recordHeroInfo.HeroLeaderSkill.SkillIndex)
            return true;

        return false;
    }

    public bool IsTagSkill(int i_iSkillIndex)
    {
        if (i_iSkillIndex == (int)formula.currentStatus.playHeroInfo.recordHeroInfo.HeroTagSkill.SkillIndex)
            return true;

        return false;
    }

    /// <summary>
    /// Destroys any previous marker (Unity destroys at end of frame) and attaches the new one at
    /// the avatar's origin; null just removes it.
    /// </summary>
    public GameObject selectedFx
    {
        get{ return m_selectedFx; }
        set
        {
            if (null != m_selectedFx)
                GameObject.Destroy(m_selectedFx);
            m_selectedFx = value;
            if (null != m_selectedFx)
            {
                m_selectedFx.transform.parent = transform;
                m_selectedFx.transform.localPosition = Vector3.zero;
            }
        }
    }

	public GameObject	effectPivotObject	{get;set;}

    public AvatarController avatarController
	{
		get { return m_avatarController; }
		// Assigning a controller binds it to this avatar; assigning null detaches without
		// notifying it.
		set
		{
			m_avatarController = value;
			if (null != m_avatarController)
				m_avatarController.InitializeAvatarController(this);
		}
	}

    /// <summary>
    /// 기본 캐릭터 모델
    /// </summary>
    public Figure figure
    {
        get { return m_figure; }
        // Destroys the previous figure's GameObject, then parents the new one at the avatar's
        // origin with no rotation and routes its animation and trigger events to this avatar.
        set
        {
            if (m_figure)
                Destroy(m_figure.gameObject);
            m_figure = value;

            if (null != m_figure)
            {
                m_figure.transform.parent = gameObject.transform;
				m_figure.transform.localRotation = Quaternion.identity;
                m_figure.transform.localPosition = Vector3.zero;

                m_figure.delegateOnEvent_Animation = OnFigureEvent_Animation;
                m_figure.delegateOnEvent_TriggerEnter = OnFigureEvent_TriggerEnter;
            }
        }
    }

	public Formula	formula		{get;set;}
	
	public int dropBagIndex{ get; set; }
	public int takeExp		{ get; set; }
    

	/// <summary>
	/// Setting true also calls Stop(), which does nothing in the base class.
	/// </summary>
	public bool pause{ get { return m_isPause; } set { m_isPause = value; if (m_isPause) Stop(); } }
	/// <summary>
	/// While true, SetState and ChangeState do nothing; InitializeAvatar clears it.
	/// </summary>
	public bool stateLock{ get; set; }
	/// <summary>
	/// SetTargetAvatar spawns a selection marker only on targets with this set.
	/// </summary>
	public bool useSelectedMark{ get; set; }
    /// <summary>
    /// Update drops a target with this flag on each frame the avatar is not paused.
    /// </summary>
    public bool excludingTargetBySearch{ get;set; }

    /// <summary>
    /// When false, Dead and Kill leave the avatar in the scene.
    /// </summary>
    public bool isDestroyAvatarOnDead = true;
	
	public	bool	activeAttechedlightColor{get;set;}
	public	Color	attachedLightColor		{get;set;}

    /// <summary>
    /// All registered states by name, and the one currently enabled.
    /// </summary>
    protected Dictionary<string, AvatarState> m_dictionaryState = new Dictionary<string,AvatarState>();
    protected AvatarState m_stateCurrent = null;

    /// <summary>
    /// Actions that can be started by name, and those currently running.
    /// </summary>
    protected Dictionary<string, AvatarAction> m_dictionaryAction = new Dictionary<string, AvatarAction>();
	protected Dictionary<string, AvatarAction> m_dictionaryCurrentActions = new Dictionary<string, AvatarAction>();

	public UI_AvatarHUD			avatarHUD;
    public SetShaderColorProperty shaderColorPropertyHit;
	public SetShaderColorProperty shaderColorPropertyEffect;

    protected AvatarController m_avatarController = null;
    protected Figure m_figure = null;
    protected UnityEngine.GameObject m_selectedFx = null;

	public GameObject	fxOnDestroy		= null;

	protected bool m_isPause = false;
	protected FS_ShadowSimple	fs = null;
    
    /// <summary>
    /// Countdown started by StartDestroyTimer, Dead or Kill.
    /// </summary>
    protected float m_fKillTimer = 8f;
 

    protected Transform meshRoot = null;

    /// <summary>
    /// Scratch list of finished action names, cleared each Update.
    /// </summary>
    protected List<string> completedActionsName = new List<string>(5);
    /// <summary>
    /// The last path claimed by IsGoThere, released on its next call.
    /// </summary>
    private Pathfinding.Path oldPath = null;

    private List<Formula_Effect> m_formulaEffectList = new List<Formula_Effect>(16);
	
	private GameObject m_fxPlayerMark	= null;
    private GameObject fxGuildMark = null;
    /// <summary>
    /// Creates the player marker once, parented to the avatar, and destroys it when hidden. Unity's
    /// bool test also treats a destroyed marker as missing, so it is recreated.
    /// </summary>
    public void ShowPlayerMark( bool i_bFlag)
    {
        if (i_bFlag)
        {
            if (!m_fxPlayerMark)
                m_fxPlayerMark = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Arena/Arena_Cha_Point01", gameObject.transform, Vector3.zero);
        }
        else
        {
            if (m_fxPlayerMark)
            {
                GameObject.Destroy(m_fxPlayerMark);
                m_fxPlayerMark = null;
            }
        }
    }

    /// <summary>
    /// Same pattern for the guild marker; Unity's == null also covers a destroyed marker.
    /// </summary>
    public void ShowGuildMark(bool show)
    {
        if (show)
        {
            if (fxGuildMark == null)
                fxGuildMark = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/Human_Common/Guild/Guild_Cha_Point01", gameObject.transform, Vector3.zero);
        }
        else
        {
            if (fxGuildMark != null)
            {
                GameObject.Destroy(fxGuildMark);
                fxGuildMark = null;
            }
        }
    }

	protected float managingTime = 0;
	/// <summary>
	/// Empty hook for subclasses.
	/// </summary>
	public virtual void TeamManaging()
	{
	}

    /// <summary>
    /// Does nothing until TagHero or MetamorphosisHero has created the figure and its shadow
    /// component.
    /// </summary>
    public void ShowShadow( bool flag)
    {
		if( null == figure )
			return;

		if( null == fs )
			return;

       fs.enabled = flag;
       
    }
}
