/*
 * Marks a spot where a lobby hero avatar is parented and reset to the node's local origin. An
 * optional shadow prefab instance is created again under the node each time a non-null avatar is
 * set. When targetPosition is set, LateUpdate moves the node to the point on its own z-plane that
 * appears on screen over the target.
 */
using UnityEngine;

/// <summary>
/// 로비의 영웅이 소환되는 지점
/// 바닥에 그림자도 보여준다
/// </summary>
public class LobbyBGHeroNode : MonoBehaviour
{
    [UnityEngine.SerializeField]
    private GameObject prefabShadow = null;

    [UnityEngine.SerializeField]
    private GameObject targetPosition = null;

    private GameObject shadowObject = null;

    public Avatar Avatar { get; private set; }

    public void SetAvatar(Avatar i_avatar)
    {
        // The avatar is stored before the null check, so passing null both clears the property and
        // removes the shadow.
        this.Avatar = i_avatar;

        if (this.Avatar == null)
        {
            if (this.shadowObject != null)
            {
                GameObject.Destroy(this.shadowObject);
            }

            return;
        }

        // 부모 지정
        this.Avatar.transform.parent = this.transform;
        // The local transform is reset so the avatar sits exactly on the node, with no rotation
        // and unit scale, whatever its previous parent was.
        this.Avatar.transform.localPosition = Vector3.zero;
        this.Avatar.transform.localRotation = Quaternion.identity;
        this.Avatar.transform.localScale = Vector3.one;

        // 그림자 만들기
        // 프리팹이 지정되어 있지 않다면 생략
        if (this.prefabShadow == null)
        {
            return;
        }

        // Any earlier shadow is destroyed first, so each node keeps at most one shadow.
        if (this.shadowObject != null)
        {
            GameObject.Destroy(this.shadowObject);
        }

        this.shadowObject = (GameObject)GameObject.Instantiate(this.prefabShadow);
        this.shadowObject.transform.parent = this.transform;
        // The shadow keeps the prefab's own local offset, now relative to this node.
        this.shadowObject.transform.localPosition = this.prefabShadow.transform.localPosition;

        // When the avatar has no CapsuleCollider in its children, the shadow is reset to unit
        // scale. Otherwise it keeps whatever scale instantiation and reparenting gave it.
        CapsuleCollider capsuleCollider = this.Avatar.transform.GetComponentInChildren<CapsuleCollider>();
        if (capsuleCollider == null)
        {
            this.shadowObject.transform.localScale = Vector3.one;
        }
    }

    #region member
    public void SetTargetPosition(GameObject newTargetPosition)
    {
        this.targetPosition = newTargetPosition;
    }
    #endregion

    #region unity
    /// <summary>
    /// LateUpdate runs after every Update, so the target's final position for the frame is used.
    /// </summary>
    void LateUpdate()
    {

        if (this.targetPosition == null)
            return;

        // 일정한 거리를 유지함
        {
            Vector3 screen = Camera.main.WorldToScreenPoint(this.targetPosition.transform.position);
            // Zeroing z starts the ray at the camera for that screen point. The plane faces -z
            // through the node's current position, so the node keeps its depth and only moves in x
            // and y.
            screen.z = 0.0f;

            Ray ray = Camera.main.ScreenPointToRay(screen);

            Plane plane = new Plane(Vector3.back, this.transform.position);

            float distance = 0.0f;
            // If the ray misses the plane, for example because it runs parallel to it, the node
            // stays where it is for this frame.
            if (!plane.Raycast(ray, out distance))
            {
                return;
            }

            Vector3 position = ray.GetPoint(distance);
            this.transform.position = position;
        }
    }
    #endregion
}
