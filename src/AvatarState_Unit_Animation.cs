/*
 * Plays one named animation as a state and marks the state complete when that animation action
 * reports completion; entering without a name completes the state at once.
 */
using GameDataDatabase;

class AvatarState_Unit_Animation : AvatarState
{
   public AvatarState_Unit_Animation() : base()
   {

   }

   public override string ToString() { return "Animation"; }

   public override void OnEnterState( params object []i_listParams )
   {
      base.OnEnterState();

      if( i_listParams.Length > 0 )
      {
         // Slot 0 of the parameters is passed through as the animation name, and the other four
         // slots are fixed.
         m_avatar.StartAction( "Animation", OnCompleteAnimation, new object[5]{ i_listParams[0], 1.0f, 0.0f, 0.3f, false } );
      }
      else
      {
         m_isComplete = true;
      }
   }

   public override void OnEnterState()
   {
      base.OnEnterState();

      m_isComplete = true;
   }

   public override void OnExitState()
   {
      base.OnExitState();
   }

   private void OnCompleteAnimation( AvatarAction i_avatarAction )
   {
      m_isComplete = true;
   }
}
