/*
 * Moves a friend avatar to a slot 2 units beside the player: to the right for avatarFriend, to the
 * left for any other avatar. Update recomputes the slot and reissues Move each frame, so the
 * avatar follows a moving player. The state completes on arrival within 1 unit, when the player is
 * gone, or when the avatar stops being in MoveToPosition.
 */
using UnityEngine;
using GameKernel;

class ACS_Friend_Tracking_Player : AvatarControllerState
{
    public ACS_Friend_Tracking_Player(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
        : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }

    public override string ToString() { return "acs_tracking_player"; }

    public override void OnEnterState(params object[] i_listParams)
    {
        m_isComplete = false;
        m_isTransition = false;

        Avatar avatar = AvatarManager.instance.avatarPlayer;
        if (null == avatar)
        {
            m_isComplete = true;
            return;
        }

        Vector3 position;
        // The side is chosen by identity with avatarFriend, keeping two companions on opposite
        // sides.
        if (m_avatarController.avatar == AvatarManager.instance.avatarFriend)
            position = avatar.transform.position + avatar.transform.right * 2.0f;
        else
            position = avatar.transform.position - avatar.transform.right * 2.0f;
        float distance = Vector3.Distance(m_avatarController.avatar.transform.position, position);
        // Arrival test example: slot (2,0,0), avatar (2.6,0,0.5) gives a distance of about 0.78,
        // which is at most 1.0, so no move is issued.
        if (1.0f >= distance)
        {
            m_isComplete = true;
            return;
        }

        m_avatarController.avatar.Move(position);
    }

    public override void Update()
    {
        Avatar avatar = AvatarManager.instance.avatarPlayer;
        if (null == avatar)
        {
            m_isComplete = true;
            return;
        }

        // An interrupted or finished move ends this state rather than forcing a new move over
        // another avatar state.
        if (null == m_avatarController.avatar.stateCurrent || "MoveToPosition" != m_avatarController.avatar.stateCurrent.ToString())
        {
            m_isComplete = true;
            return;
        }

        Vector3 position;
        if (m_avatarController.avatar == AvatarManager.instance.avatarFriend)
            position = avatar.transform.position + avatar.transform.right * 2.0f;
        else
            position = avatar.transform.position - avatar.transform.right * 2.0f;
        float distance = Vector3.Distance(m_avatarController.avatar.transform.position, position);
        if (1.0f >= distance)
        {
            m_isComplete = true;
            return;
        }

        // Move is reissued with the fresh slot every frame while the avatar is still moving.
        m_avatarController.avatar.Move(position);
    }
}
