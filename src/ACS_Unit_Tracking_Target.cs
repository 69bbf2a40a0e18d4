/*
 * Chases an AI unit's tracking target until a combo target is in range. Each Update asks the
 * avatar for a combo target first and ends if one exists; otherwise it asks for a tracking target
 * again and moves toward its pivot or position, ending if none is found. Because the target is
 * searched every frame, the unit may switch which enemy it follows.
 */
using UnityEngine;

//====================================================================================
//  Class		: ACS_Unit_Tracking_Target
//  Update		: 2012.02.15
//====================================================================================
internal class ACS_Unit_Tracking_Target : AvatarControllerState
{
    //--------------------------------------------------------------------------
    //	생성자
    //--------------------------------------------------------------------------
    public ACS_Unit_Tracking_Target(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false) : base(i_avatarController, i_priority, i_isOverrideSameState)
    {
    }
    //--------------------------------------------------------------------------
    //	스트링.
    //--------------------------------------------------------------------------
    public override string ToString()
    {
        // Same key as the player tracking states.
        return "acs_tracking_target";
    }
    //--------------------------------------------------------------------------
    //	Update.
    //--------------------------------------------------------------------------
    public override void Update()
    {
        // 콤보에티택 한번 할 수 있는 거리면.. 콤보어택으로 바꾸기
        if (m_avatarController.avatar.SelectTargetAvatar_ComboAttack(0) != null)
        {
            // A combo target for hit 0 exists, so tracking ends and idle can start the combo.
            m_isComplete = true;
            return;
        }

        // 추척..
        Avatar oSelectTargetAvatar_Tracking = m_avatarController.avatar.SelectTargetAvatar_Tracking();
        if (oSelectTargetAvatar_Tracking == null)
        {
            // Nothing to track any more, so the state ends.
            m_isComplete = true;
            return;
        }

        // 움직이..
        // NullReferecne debug 처리
        if (oSelectTargetAvatar_Tracking.figure != null && oSelectTargetAvatar_Tracking.figure.targetingPivot != null)
        {
            // Prefers the figure's targeting pivot when it exists.
            m_avatarController.avatar.Move(oSelectTargetAvatar_Tracking.figure.targetingPivotTransform.position);
        }
        else
        {
            // Falls back to the transform position.
            m_avatarController.avatar.Move(oSelectTargetAvatar_Tracking.transform.position);
        }
    }
}
