using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fades out objects on the CullingObject layer that lie between the avatar and the main camera,
/// then fades them back in once the view is clear. Every checkCullingTime seconds, a rigidbody
/// sweep toward the camera collects the blocking objects. Objects that newly block get a
/// transparent shader and join the hide set, and objects no longer hit move to the show set. Every
/// alphaUpdateTime seconds, hidden objects lose alphaPerUpdate of _Color alpha and shown ones gain
/// it. A shown object that reaches full alpha gets its saved shader back. Update drives both steps;
/// the two coroutines repeat the same work on WaitForSeconds timers.
/// </summary>
public class CullingObjectFromAvatar : MonoBehaviour
{
	public float checkCullingTime = 0.2f;
	public float alphaUpdateTime = 0.05f;
	/// <summary>
	/// With the defaults, alpha changes by 0.2 every 0.05 s, so a fade from 1 to 0 takes five
	/// steps, about a quarter of a second.
	/// </summary>
	public float alphaPerUpdate = 0.2f;
	
	private Avatar m_avatar;
	protected Transform avatarRigidbodyTransform;
	protected CameraController savedMainCameraController;
	protected Transform savedMainCameraControllerTransform;
	
	protected int cullingLayer;
	
	/// <summary>
	/// Pairs an object with the name of the shader it had before the swap, so that shader can be
	/// put back later.
	/// </summary>
	public class CullingObject
	{
		public GameObject obj;
		public string shaderName = string.Empty;
	}
	
	/// <summary>
	/// Objects that are fading out or already fully faded.
	/// </summary>
	private Dictionary<GameObject, CullingObject> m_dictionaryHideObject = new Dictionary<GameObject, CullingObject>();
	/// <summary>
	/// Objects that are fading back in; each is removed once its alpha reaches 1.
	/// CullingObjectProcess moves objects between this dictionary and the hide dictionary so that
	/// each sits in only one of them.
	/// </summary>
	private Dictionary<GameObject, CullingObject> m_dictionaryShowObject = new Dictionary<GameObject, CullingObject>();
	
	/// <summary>
	/// Objects hit by the latest sweep, keyed by themselves, so several hits on one object count
	/// once.
	/// </summary>
	protected Dictionary<GameObject, GameObject> dictionaryCollisionObject = new Dictionary<GameObject, GameObject>();
	
	/// <summary>
	/// Reusable lists that hold entries to move or remove until an enumeration ends, since a
	/// Dictionary can't be changed while it is being enumerated.
	/// </summary>
	protected List<CullingObject> listShowObject = new List<CullingObject>();
	
	protected List<CullingObject> listRemoveObject = new List<CullingObject>();
	protected float cullingTerm;
	void Start()
	{
		// The layer index is looked up once. If no layer has this name, NameToLayer returns -1 and
		// no hit will match.
		cullingLayer = LayerMask.NameToLayer("CullingObject");
		
		m_avatar = gameObject.GetComponent<Avatar>();
		
		// Both countdowns start full, so the first sweep and the first alpha step each wait one
		// interval.
		cullingTerm = checkCullingTime;
		progressAlphaTerm = alphaUpdateTime;
	}
	
	protected float progressAlphaTerm;
	void Update()
	{
		// Nothing runs until the avatar, its figure's rigidbody and the level's camera controller
		// all exist.
		if(null == m_avatar || null == m_avatar.figure || null == m_avatar.figure.rigidbody)
			return;
		
		if(null == SceneState_Level.instance || null == SceneState_Level.instance.mainCameraController)
			return;
		
		if(null == avatarRigidbodyTransform)
			avatarRigidbodyTransform = m_avatar.figure.rigidbody.transform;
		
		// The camera controller and its transform are cached, and refreshed whenever the level
		// switches to a different controller.
		if(null == savedMainCameraController)
		{
			savedMainCameraController = SceneState_Level.instance.mainCameraController;
			savedMainCameraControllerTransform = savedMainCameraController.transform;
		}
		else if(savedMainCameraController != SceneState_Level.instance.mainCameraController)
		{
			savedMainCameraController = SceneState_Level.instance.mainCameraController;
			savedMainCameraControllerTransform = savedMainCameraController.transform;
		}
		
		CullingObjectProcess();
		ProgressAlpha();
	}
	
	protected void CullingObjectProcess()
	{
		// A countdown: frames only subtract deltaTime until it runs out. The frame that finds it
		// at or below zero does the sweep and refills it, dropping any overshoot.
		if(cullingTerm > 0f)
		{
			cullingTerm -= Time.deltaTime;
			return;
		}
		cullingTerm = checkCullingTime;
		 
		Vector3 cameraPosition = savedMainCameraControllerTransform.position;
		// The target point is lowered by the avatar's height, and the direction runs from the
		// rigidbody's position to that point.
		cameraPosition.y -= m_avatar.height;
		
		Vector3 direction = cameraPosition - avatarRigidbodyTransform.position;
		
		dictionaryCollisionObject.Clear();
		// SweepTestAll moves the rigidbody's colliders up to 1000 units along the direction and
		// returns every hit, not just the first.
		RaycastHit[] raycastHits = m_avatar.figure.rigidbody.SweepTestAll(direction, 1000f);
		for(int hitIndex = 0; hitIndex < raycastHits.Length; hitIndex++)
		{
			if(raycastHits[hitIndex].collider.gameObject.layer == cullingLayer)
			{
				// Assigning by indexer keeps a single entry even when several colliders on one
				// object are hit.
				dictionaryCollisionObject[raycastHits[hitIndex].collider.gameObject] = raycastHits[hitIndex].collider.gameObject;
			}
		}
		
		Dictionary<GameObject, GameObject>.Enumerator collisionObjectEnumerator = dictionaryCollisionObject.GetEnumerator();
		while(collisionObjectEnumerator.MoveNext())
		{
			KeyValuePair<GameObject, GameObject> collisionObjectPair = collisionObjectEnumerator.Current;
			if(false == m_dictionaryHideObject.ContainsKey(collisionObjectPair.Value))
			{
				// An object still fading back in goes back to fading out, keeping its original shader name.
				if(m_dictionaryShowObject.ContainsKey(collisionObjectPair.Value))
				{
					m_dictionaryHideObject.Add(collisionObjectPair.Value, m_dictionaryShowObject[collisionObjectPair.Value]);
					m_dictionaryShowObject.Remove(collisionObjectPair.Value);
					continue;
				}
				
				// Objects without a renderer can't be faded, so they are skipped.
				if(null == collisionObjectPair.Value.renderer)
					continue;
				
				CullingObject cullingObject = new CullingObject();
				cullingObject.obj = collisionObjectPair.Value;
				// The current shader name is saved before the transparent shader replaces it, so
				// it can be restored when the object fades back in.
				cullingObject.shaderName = cullingObject.obj.renderer.material.shader.name;
				collisionObjectPair.Value.renderer.material.shader = Shader.Find("Norvaria/Mobile/Diffuse-Transparent");
				m_dictionaryHideObject.Add(cullingObject.obj, cullingObject);
			}
		}
		
		// Hidden objects that this sweep did not hit are gathered first and moved afterwards,
		// because the hide dictionary is being enumerated here.
		listShowObject.Clear();
		Dictionary<GameObject, CullingObject>.Enumerator hideObjectEnumerator = m_dictionaryHideObject.GetEnumerator();
		while(hideObjectEnumerator.MoveNext())
		{
			KeyValuePair<GameObject, CullingObject> hideObjectPair = hideObjectEnumerator.Current;
			if(false == dictionaryCollisionObject.ContainsKey(hideObjectPair.Value.obj))
			{
				listShowObject.Add(hideObjectPair.Value);
			}
		}
		
		for(int showIndex = 0; showIndex < listShowObject.Count; showIndex++)
		{
			m_dictionaryHideObject.Remove(listShowObject[showIndex].obj);
			if(false == m_dictionaryShowObject.ContainsKey(listShowObject[showIndex].obj))
				m_dictionaryShowObject.Add(listShowObject[showIndex].obj, listShowObject[showIndex]);
		}
	}
	
	protected void ProgressAlpha()
	{
		if(progressAlphaTerm > 0f)
		{
			progressAlphaTerm -= Time.deltaTime;
			return;
		}
		progressAlphaTerm = alphaUpdateTime;
		
		Dictionary<GameObject, CullingObject>.Enumerator hideObjectEnumerator = m_dictionaryHideObject.GetEnumerator();
		while(hideObjectEnumerator.MoveNext())
		{
			KeyValuePair<GameObject, CullingObject> hideObjectPair = hideObjectEnumerator.Current;
			// Alpha is read back from the material at each step, so a fade carries on from its
			// current value. Objects that are already fully clear are left unchanged and stay
			// hidden.
			Color color = hideObjectPair.Value.obj.renderer.material.GetColor("_Color");
			if(color.a <= 0f)
				continue;
			
			color.a -= alphaPerUpdate;
			// For example, an alpha of 0.1 minus 0.2 gives -0.1, which is clamped to 0.
			color.a = Mathf.Max(color.a, 0f);
			hideObjectPair.Value.obj.renderer.material.SetColor("_Color", color);
		}
		
		listRemoveObject.Clear();
		Dictionary<GameObject, CullingObject>.Enumerator showObjectEnumerator = m_dictionaryShowObject.GetEnumerator();
		while(showObjectEnumerator.MoveNext())
		{
			KeyValuePair<GameObject, CullingObject> showObjectPair = showObjectEnumerator.Current;
			Color color = showObjectPair.Value.obj.renderer.material.GetColor("_Color");
			// An object leaves the show set only on the step after it reaches 1. Its saved shader
			// is then looked up by name and put back.
			if(color.a >= 1f)
			{
				listRemoveObject.Add(showObjectPair.Value);
				continue;
			}
			
			color.a += alphaPerUpdate;
			color.a = Mathf.Min(color.a, 1f);
			showObjectPair.Value.obj.renderer.material.SetColor("_Color", color);
		}
		
		for(int removeIndex = 0; removeIndex < listRemoveObject.Count; removeIndex++)
		{
			listRemoveObject[removeIndex].obj.renderer.material.shader = Shader.Find(listRemoveObject[removeIndex].shaderName);
			m_dictionaryShowObject.Remove(listRemoveObject[removeIndex].obj);
		}
	}
	
	/// <summary>
	/// A coroutine form of CullingObjectProcess that loops forever on a checkCullingTime wait,
	/// fetching the Avatar itself and ending at once if there is none. It adds hits with Add, and
	/// when an object is hit again it does not first take it out of the show set.
	/// </summary>
	protected IEnumerator Coroutine_CullingObject()
	{
		m_avatar = gameObject.GetComponent<Avatar>();
		if(null == m_avatar)
			yield break;
		
		while(true)
		{
			yield return new WaitForSeconds(checkCullingTime);
			// A missing piece skips only this round; the loop keeps waiting.
			if(null == m_avatar.figure) continue;
			if(null == m_avatar.figure.rigidbody) continue;
			if(null == SceneState_Level.instance || null == SceneState_Level.instance.mainCameraController) continue;
			
			if(null == avatarRigidbodyTransform)
				avatarRigidbodyTransform = m_avatar.figure.rigidbody.transform;
			
			if(null == savedMainCameraController)
			{
				savedMainCameraController = SceneState_Level.instance.mainCameraController;
				savedMainCameraControllerTransform = savedMainCameraController.transform;
			}
			else if(savedMainCameraController != SceneState_Level.instance.mainCameraController)
			{
				savedMainCameraController = SceneState_Level.instance.mainCameraController;
				savedMainCameraControllerTransform = savedMainCameraController.transform;
			}
			
			Vector3 cameraPosition = savedMainCameraControllerTransform.position;
			cameraPosition.y -= m_avatar.height;
			
			Vector3 direction = cameraPosition - avatarRigidbodyTransform.position;
			
			dictionaryCollisionObject.Clear();
			RaycastHit[] raycastHits = m_avatar.figure.rigidbody.SweepTestAll(direction, 1000f);
			for(int hitIndex = 0; hitIndex < raycastHits.Length; hitIndex++)
			{
				if(raycastHits[hitIndex].collider.gameObject.layer == cullingLayer)
				{
					dictionaryCollisionObject.Add(raycastHits[hitIndex].collider.gameObject, raycastHits[hitIndex].collider.gameObject);
				}
			}
			
			Dictionary<GameObject, GameObject>.Enumerator collisionObjectEnumerator = dictionaryCollisionObject.GetEnumerator();
			while(collisionObjectEnumerator.MoveNext())
			{
				KeyValuePair<GameObject, GameObject> collisionObjectPair = collisionObjectEnumerator.Current;
				if(false == m_dictionaryHideObject.ContainsKey(collisionObjectPair.Value))
				{
					if(null == collisionObjectPair.Value.renderer)
						continue;
					
					CullingObject cullingObject = new CullingObject();
					cullingObject.obj = collisionObjectPair.Value;
					cullingObject.shaderName = cullingObject.obj.renderer.material.shader.name;
					collisionObjectPair.Value.renderer.material.shader = Shader.Find("Norvaria/Mobile/Diffuse-Transparent");
					m_dictionaryHideObject.Add(cullingObject.obj, cullingObject);
				}
			}
			
			listShowObject.Clear();
			Dictionary<GameObject, CullingObject>.Enumerator hideObjectEnumerator = m_dictionaryHideObject.GetEnumerator();
			while(hideObjectEnumerator.MoveNext())
			{
				KeyValuePair<GameObject, CullingObject> hideObjectPair = hideObjectEnumerator.Current;
				if(false == dictionaryCollisionObject.ContainsKey(hideObjectPair.Value.obj))
				{
					listShowObject.Add(hideObjectPair.Value);
				}
			}
			
			for(int showIndex = 0; showIndex < listShowObject.Count; showIndex++)
			{
				m_dictionaryHideObject.Remove(listShowObject[showIndex].obj);
				if(false == m_dictionaryShowObject.ContainsKey(listShowObject[showIndex].obj))
					m_dictionaryShowObject.Add(listShowObject[showIndex].obj, listShowObject[showIndex]);
			}
		}
	}
	
	/// <summary>
	/// A coroutine form of ProgressAlpha that steps on an alphaUpdateTime wait instead of the
	/// countdown field.
	/// </summary>
	protected IEnumerator Coroutine_ProgrssAlpha()
	{
		while(true)
		{
			yield return new WaitForSeconds(alphaUpdateTime);
			
			Dictionary<GameObject, CullingObject>.Enumerator hideObjectEnumerator = m_dictionaryHideObject.GetEnumerator();
			while(hideObjectEnumerator.MoveNext())
			{
				KeyValuePair<GameObject, CullingObject> hideObjectPair = hideObjectEnumerator.Current;
				Color color = hideObjectPair.Value.obj.renderer.material.GetColor("_Color");
				if(color.a <= 0f)
					continue;
				
				color.a -= alphaPerUpdate;
				color.a = Mathf.Max(color.a, 0f);
				hideObjectPair.Value.obj.renderer.material.SetColor("_Color", color);
			}
			
			listRemoveObject.Clear();
			Dictionary<GameObject, CullingObject>.Enumerator showObjectEnumerator = m_dictionaryShowObject.GetEnumerator();
			while(showObjectEnumerator.MoveNext())
			{
				KeyValuePair<GameObject, CullingObject> showObjectPair = showObjectEnumerator.Current;
				Color color = showObjectPair.Value.obj.renderer.material.GetColor("_Color");
				if(color.a >= 1f)
				{
					listRemoveObject.Add(showObjectPair.Value);
					continue;
				}
				
				color.a += alphaPerUpdate;
				color.a = Mathf.Min(color.a, 1f);
				showObjectPair.Value.obj.renderer.material.SetColor("_Color", color);
			}
			
			for(int removeIndex = 0; removeIndex < listRemoveObject.Count; removeIndex++)
			{
				listRemoveObject[removeIndex].obj.renderer.material.shader = Shader.Find(listRemoveObject[removeIndex].shaderName);
				m_dictionaryShowObject.Remove(listRemoveObject[removeIndex].obj);
			}
		}
	}
}
