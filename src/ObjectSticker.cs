using UnityEngine;

// NGUI 와 카메라가 멀 때 버튼을 셋팅하면 위치가 어긋나는 문제가 발생함...
// 그래서, NGUI 의 위치 설정에서 물체가 무조건 공중에 떨어지기 때문에,
// 지형의 위치를 알아낸 다음 LateUpdate 에서 강제로 그 위치로 물체를 배치하는 스크립트를 만듦
// 실제 Object 가 배치되는 포지션은 NGUI 의 포지션이 아니라 이 스크립트에서 정해지게 됨..
// NGUI 의 UIButton 에 이 스크립트를 넣어서 사용하면 됨
public class ObjectSticker : MonoBehaviour
{
	private enum RayCastingDirection
	{
		down,
		up,
		left,
		right
	}
	[SerializeField]
	private RayCastingDirection rayCastingDirection;

	private Transform objectTransform;

	[SerializeField]
	private LayerMask layerMask = 0;
	[SerializeField]
	private float offset = 0.05f;
	[SerializeField]
	private float raycastDistnace = 100.0f;

	private Vector3	stickyPosition	= Vector3.zero;

	void Awake()
	{
		objectTransform = gameObject.transform;
	}

	void Start()
	{
		Initialize();
	}

	void LateUpdate()
	{
		objectTransform.position = stickyPosition;
	}
	
	private void Initialize()
	{
		RaycastHit hit;
		Vector3 direction = Vector3.down;
		switch (rayCastingDirection)
		{
			case RayCastingDirection.down:		direction = Vector3.down;	break;
			case RayCastingDirection.up:		direction = Vector3.up;		break;
			case RayCastingDirection.left:		direction = Vector3.left;	break;
			case RayCastingDirection.right:		direction = Vector3.right;	break;
		}
		Ray ray = new Ray();
		ray.direction = direction;
		// The ray starts half a unit behind the object along the cast direction, so surfaces
		// touching the object can still be hit.
		ray.origin = stickyPosition = gameObject.transform.position - (direction * 0.5f);
		// Only layers included in layerMask can be hit.
		bool b = Physics.Raycast(ray, out hit, raycastDistnace, layerMask);

		if (b)
		{
			// The object is placed offset units back from the hit point; with no hit it stays at
			// the ray origin.
			stickyPosition = hit.point - (direction.normalized * offset);

		}
		objectTransform.position = stickyPosition;
	}
}
