using System.Collections.Generic;
using UnityEngine;

// Grid Blocker
// 어떤 Gameobject 의 Collider에 대해서 Walkable을 확장해서 적용할 때 사용
// 유닛에 사용하면 해당 유닛이 서 있는 위치는 Walkable = false 로 바뀝니다.
public class GridBlocker : MonoBehaviour
{
	public int gridTag = 1;
	public float updateTime = 0.2f;
	public float skipHeight;
	
	private Collider			m_col;
	
	private bool				m_isStarted;
	private bool				isAvatar;
	
	private bool				isUpdate;
	private float				updateTimeAcc = 0.0f;
	
	private Transform			objectTransform;	
	private List<Pathfinding.GraphNode> listNode = new List<Pathfinding.GraphNode>(16);
	
	/// <summary>
	/// The minimum-value start position guarantees the first refresh never matches the current
	/// position.
	/// </summary>
	private Vector3				oldPostion = new Vector3(float.MinValue, float.MinValue, float.MinValue);

	void Awake()
	{
		objectTransform = transform;
	}
	
	void Start ()
	{
		m_col = collider;
		
		if(null == m_col)
		{
			enabled = false;
			return;
		}
		
		m_isStarted = true;
		
		// Unit 이면 아바타 체크
		if (gameObject.tag.Equals("Unit") || gameObject.tag.Equals("Player"))
		{
			isAvatar = true;
		}
		
		isUpdate = true;
	}

	void OnEnable()
	{
		if (! m_isStarted)
		{
			return;
		}
		
		oldPostion = new Vector3(float.MinValue, float.MinValue, float.MinValue);
				
		isUpdate = true;
	}
	
	void OnDestroy()
	{
		// Without an active pathfinder, the nodes are left unchanged.
		if(null == m_col || null == AstarPath.active)
		{
			return;
		}
		
		isUpdate = false;
			
		// Restores walkable and resets the tag to 0, whatever the nodes held before they were
		// blocked.
		SetNode(listNode, true, 0);	
		listNode.Clear();
	}

	void OnDisable ()
	{
        // Disabling releases the nodes exactly as destroying does; OnEnable then requests a fresh
        // refresh.
        OnDestroy();
	}
	
	void FixedUpdate()
	{
		if (! enabled)
		{
			return;
		}
		
		FixedUpdateGridBlocker ();
	}
	
	private void FixedUpdateGridBlocker(bool termCheck = true)
	{
		if(false == isUpdate)
		{
			return;
		}
		
		// termCheck <-- 현재는 전부 UseTerm 이지만, false 하나로 강제 갱신 할 수도 있으니 인자로 받을수 있도록 함..
		if (termCheck && updateTimeAcc < updateTime)
		{
			updateTimeAcc += Time.fixedDeltaTime;
			return;
		}
		
		// 일단 Level 이 없으면 갱신하지 않는다
		if( null == Level.instance || ! Level.instance.isScanPath )
		{
			updateTimeAcc = 0.0f;
			return;
		}
		
		// 크게 변화 없으면 갱신 하지 않는다
		if(oldPostion == objectTransform.position)
		{
			updateTimeAcc = 0.0f;
			return;
		}
		
		oldPostion = objectTransform.position;
		
		// 일단 발 밑의 노드 전부 Walkable = true으로 만든다.
		SetNode(listNode, true, 0);	
		listNode.Clear();
		
		// 발 밑의 Node 집합을 구한다
		Calculate_StandNodes(listNode);
		
		// 해당 Node 들을 Walkable 하지 않도록 바꾸어 준다.
		SetNode(listNode, false, gridTag);	
		
		updateTimeAcc = 0.0f;
	}
	
	private void SetNode(List<Pathfinding.GraphNode> i_listNode, bool i_isWalkable, int i_iTag)
	{
		for(int i = 0; i < i_listNode.Count; i++)
		{
			i_listNode[i].Walkable = i_isWalkable;
			i_listNode[i].Tag = (uint)i_iTag;
		}
	}

	// 발 밑의 Node 집합을 구한다
	private void Calculate_StandNodes(List<Pathfinding.GraphNode> listNode)
	{	
		// Avatar 면 한점만 구해서 추가
		if (isAvatar)
		{
			Pathfinding.GraphNode node = AstarPath.active.FindNode(objectTransform.position);
						
			if (null != node)
			{
                // 해당 Node 가 Walkable 하지 않다면 할 필요가 없다.
				if (! node.walkable)
				{
					// Nodes that are already unwalkable are never added, so release never makes
					// walkable a node this blocker did not block.
					return;
				}
							
				// With a positive skipHeight, nodes at least that far above or below the object
				// are ignored; 0 disables the check.
				if (skipHeight > 0)
				{
					Vector3 vPosition = (Vector3)node.position;
					if (Mathf.Abs(vPosition.y - objectTransform.position.y) >= skipHeight)
					{
						return;
					}
				}
                
				this.listNode.Add(node);
			}
		}
		// Unit 이 아니면 Collider 의 영역을 자른 점을 이용하여 전부 구한다.
		else
		{
			// Samples the collider bounds on a 0.5 grid; a 1 by 1 box gives 3 by 3 samples, and
			// one node hit by several samples is added several times.
			for (float z = m_col.bounds.min.z; z <= m_col.bounds.max.z; z += 0.5f)
			{
				for (float x = m_col.bounds.min.x; x <= m_col.bounds.max.x; x += 0.5f)
				{
					Vector3 vNodePos = Vector3.zero;
					vNodePos.x = x;
					vNodePos.z = z;
					vNodePos.y = objectTransform.position.y;
					
					Pathfinding.GraphNode node = AstarPath.active.FindNode(vNodePos);
					
					if (null != node)
					{
						if (! node.walkable)
						{
							continue;
						}
						
						if (skipHeight > 0)
						{
							Vector3 vPosition = (Vector3)node.position;
							if (Mathf.Abs(vPosition.y - objectTransform.position.y) >= skipHeight)
							{
								continue;
							}
						}
						
						this.listNode.Add(node);
					}
				}
			}
		}
	}
}
