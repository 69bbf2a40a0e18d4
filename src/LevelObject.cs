/*
 * Base component for level scene objects that count activations and then complete. Activation can
 * come from Start, OnEnable, a permitted trigger contact forwarded by the child Figure, or OnHit.
 * Each of these paths calls Activate, which raises m_iActivateCount and re-enables the object.
 * Subclasses override Activate to do their own work and later call OnComplete. OnComplete sets
 * isComplete, drops the bag, activates the chained object, and optionally disables or destroys
 * this one.
 */
using System.Collections;

using UnityEngine;

public class LevelObject : MonoBehaviour {
	public bool isComplete { get; protected set; }
	public bool isStarted { get; protected set; }
	/// <summary>
	/// True only when the count equals totalActivateCount exactly; for example, with a total of 2
	/// it becomes true after the second activation.
	/// </summary>
	public bool isActivate { get { return (this.totalActivateCount != this.m_iActivateCount) ? false : true; } }

	public bool activateOnStart = false;
	public bool activateOnEnable = false;
	public bool activateOnTriggerEnter = false;
	public bool activateOnHit = false;
	public bool disableOnComplete = false;
	public bool destroyOnComplete = false;
	public float waitDestroyTime = 0.0f;

	/// <summary>
	/// The default mask has only bit 9 set, so by default CheckPermission accepts only avatars on
	/// layer 9, or remote avatars whose caster is on layer 9.
	/// </summary>
	public LayerMask permissionLayer = (1<<9);

	/// <summary>
	/// OnTriggerEnter and OnHit stop calling Activate once m_iActivateCount reaches this value.
	/// </summary>
	public int totalActivateCount = 1;
	
	public LevelObject activateLevelObjectOnComplete = null;

	public int dropBagIndex = 0;
	public int takeExp = 0;

	protected Figure m_figure = null;
	public Figure figure
	{
		get { return this.m_figure; }
		// Setting a new figure destroys the previous figure's game object first. It then routes
		// the new figure's animation and trigger callbacks to this object, so contacts on the
		// child collider reach OnTriggerEnter here.
		set
		{
			// 기존 놈을 죽이고, 인스턴스를 설정하라.
			if(this.m_figure != null)
			{
				Object.Destroy(this.m_figure.gameObject);
			}

			this.m_figure = value;
			if(null != this.m_figure)
			{
				this.m_figure.delegateOnEvent_Animation		= new Figure.OnEvent_Animation(this.OnFigureEvent_Animation);
				this.m_figure.delegateOnEvent_TriggerEnter	= new Figure.OnEvent_TriggerEnter(this.OnTriggerEnter);
			}
		}
	}

	/// <summary>
	/// Falls back to 0.3 when no Figure is attached.
	/// </summary>
	public float radius { get { return (this.figure) ? this.figure.radius : 0.3f; } }

	protected int m_iActivateCount = 0;

	/// <summary>
	/// Runs as a coroutine. It picks up the child Figure, then waits frame by frame until the level
	/// scene reports done or a Level instance exists, whichever comes first. Only after that does
	/// it honor activateOnStart and set isStarted.
	/// </summary>
	public virtual IEnumerator Start()
	{
		this.figure = this.GetComponentInChildren<Figure>();

		while(false == SceneState_Level.instance.isDone && null == Level.instance)
		{
			yield return new WaitForEndOfFrame();
		}

		if(this.activateOnStart)
		{
			Activate();
		}

		this.isStarted = true;
	}

	private void OnEnable()
	{
		// activateOnEnable fires only on enables that happen before Start has finished and while
		// the level is not in InLevel. Later re-enables, including the SetActive(true) inside
		// Activate, do not activate again.
		if(this.isStarted)
		{
			return;
		}

		if(null != Level.instance && Level.eState.InLevel == Level.instance.state)
		{
			return;
		}

		if(this.activateOnEnable)
		{
			Activate();
		}
	}

	private void OnDisable()
	{
		// Stopping here ends any running subclass coroutines; they do not resume when the object
		// is re-enabled.
		StopAllCoroutines();
	}

	private bool CheckPermission(Avatar i_avatar)
	{
		if(null == i_avatar || null == i_avatar.gameObject || i_avatar.gameObject.IsDestroyed())
		{
			return false;
		}

		// The avatar's layer is turned into a single bit and masked; for example, layer 9 gives
		// 1<<9 = 512, and 512 & 512 is nonzero, so access is granted.
		int iIncludeBit = this.permissionLayer & (1 << i_avatar.gameObject.layer);
		if(0 != iIncludeBit)
		{
			return true;
		}

		// A remote avatar whose own layer fails is checked again through its caster. If the caster
		// is missing or destroyed, permission is granted.
		if(i_avatar as Avatar_Remote)
		{
			Avatar_Remote oAvatarRemote = i_avatar as Avatar_Remote;
			if(null == oAvatarRemote.avatarCaster || null == oAvatarRemote.avatarCaster.gameObject || oAvatarRemote.avatarCaster.gameObject.IsDestroyed())
			{
				return true;
			}

			iIncludeBit = this.permissionLayer & (1 << (i_avatar as Avatar_Remote).avatarCaster.gameObject.layer);
			if(0 != iIncludeBit)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// OnTriggerEnter는 트리거만 넘어온다.
	/// </summary>
	private void OnTriggerEnter(Collider i_colider)
	{
		if(this.isComplete)
		{
			return;
		}

		if(this.totalActivateCount <= this.m_iActivateCount)
		{
			return;
		}

		if(false == this.activateOnTriggerEnter)
		{
			return;
		}

		// 부딪힌 녀석이 피겨일까?
		Figure oFigure = i_colider.gameObject.GetComponent<Figure>();
		if(null == oFigure)
		{
			return;
		}

		// Searches the figure's parents for the Avatar, because the Figure sits below the avatar
		// in the hierarchy.
		Avatar oAvatar = oFigure.transform.GetComponentFromParent<Avatar>();
		if(null == oAvatar)
		{
			return;
		}

		if(false == CheckPermission(oAvatar))
		{
			return;
		}

		Activate();
	}

	/// <summary>
	/// Unlike OnTriggerEnter, this does not check isComplete; it is gated only by the count limit,
	/// activateOnHit and permission.
	/// </summary>
	public void OnHit(Avatar i_avatar)
	{
		if(null == i_avatar)
		{
			return;
		}

		if(this.totalActivateCount <= this.m_iActivateCount)
		{
			return;
		}

		if(false == this.activateOnHit)
		{
			return;
		}

		if(false == CheckPermission(i_avatar))
		{
			return;
		}

		Activate();
	}

	/// <summary>
	/// Every subclass calls this first, so the count rises and an inactive object is switched on
	/// before the subclass work starts.
	/// </summary>
	public virtual void Activate()
	{
		++this.m_iActivateCount;

		if(false == this.gameObject.activeSelf)
		{
			this.gameObject.SetActive(true);
		}
	}

	public virtual void OnComplete()
	{
		this.isComplete = true;

		// Spawners and spawn points skip the bag drop; every other subclass drops dropBagIndex at
		// its own position.
		if((this is LevelObject_AvatarSpawner) == false &&
		   (this is LevelObject_AvatarSpawnPoint) == false)
		{
			DropBagFacade.Drop(this.dropBagIndex, this.transform);
		}

		if(null != this.activateLevelObjectOnComplete)
		{
			this.activateLevelObjectOnComplete.Activate();
		}

		if(this.disableOnComplete)
		{
			gameObject.SetActive(false);
		}

		if(this.destroyOnComplete)
		{
			// Destruction goes through the manager, so waitDestroyTime is applied as the destroy
			// delay.
			LevelObjectManager.instance.DestroyLevelObject(this, this.waitDestroyTime);
		}
	}

	/// <summary>
	/// Receives animation events from the figure; it is empty here and meant for subclasses to
	/// override.
	/// </summary>
	public virtual void OnFigureEvent_Animation(string i_stringEvent) { }
}
