/*
 * Moves a guild member toward a point 0.4 units beside the player: to the left for member 1, to
 * the right for member 2, and onto the player for anyone else. The point is refreshed each Update.
 * There is no arrival distance; the state ends when the player is gone, when the avatar leaves
 * MoveToPosition, or when the muster button is unchecked.
 */
using UnityEngine;
using GameKernel;

class ACS_GuildMember_Tracking_Player : AvatarControllerState
{
    public ACS_GuildMember_Tracking_Player(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false)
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

        // Default target for an avatar that is neither guild member is the player's own position.
        Vector3 position = avatar.transform.position;
        if (m_avatarController.avatar == AvatarManager.instance.avatarGuildMember_1)
            position = avatar.transform.position - avatar.transform.right * 0.4f;
        else if (m_avatarController.avatar == AvatarManager.instance.avatarGuildMember_2)
            position = avatar.transform.position + avatar.transform.right * 0.4f;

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

        // Ends when the avatar's move was replaced or finished, so control returns to idle.
        if (null == m_avatarController.avatar.stateCurrent || "MoveToPosition" != m_avatarController.avatar.stateCurrent.ToString())
        {
            m_isComplete = true;
            return;
        }

        // A null musterButton skips this check and tracking continues; an unchecked button ends
        // it.
        if (null != SceneState_Level.instance.mainPanel.battlePanel.musterButton && !SceneState_Level.instance.mainPanel.battlePanel.musterButton.isChecked)
        {
            m_isComplete = true;
            return;
        }

        Vector3 position = avatar.transform.position;
        if (m_avatarController.avatar == AvatarManager.instance.avatarGuildMember_1)
            position = avatar.transform.position - avatar.transform.right * 0.4f;
        else if (m_avatarController.avatar == AvatarManager.instance.avatarGuildMember_2)
            position = avatar.transform.position + avatar.transform.right * 0.4f;

        // Move is reissued every frame with the fresh point.
        m_avatarController.avatar.Move(position);
    }
}
