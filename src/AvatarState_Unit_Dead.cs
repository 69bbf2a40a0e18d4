/// <summary>
/// Plays the death animation. The avatar is destroyed when the animation ends, is cancelled or the
/// state is left, but only where isDestroyAvatarOnDead is set.
/// </summary>
class AvatarState_Unit_Dead : AvatarState
{
   public AvatarState_Unit_Dead() : base()
   {

   }

   public override string ToString() { return "Dead"; }

   public override void OnEnterState( params object []i_listParams )
   {
      base.OnEnterState();

      // The arguments after the name are speed 1.0, exit time 3.0 and blend 0.0.
      m_avatar.StartAction( "Animation", OnCompleteAction, OnCancel, new object[5]{ "DIE001", 1.0f, 3.0f, 0.0f, false } );
   }

   public override void OnEnterState()
   {
      base.OnEnterState();

      m_avatar.StartAction( "Animation", OnCompleteAction, OnCancel, new object[5]{ "DIE001", 1.0f, 3.0f, 0.0f, false } );
   }

   public override void OnExitState()
   {
      // GameDemo, Field에서만 삭제, Pvp, Lobby등 다른 씬에서는 Dead State로 변경되면 지워지지 않도록
      if( m_avatar.isDestroyAvatarOnDead )
      {
         AvatarManager.instance.DestroyAvatar( gameObject );
      }
   }

   protected void OnCompleteAction( AvatarAction i_avatarAction )
   {
      // GameDemo, Field에서만 삭제, Pvp, Lobby등 다른 씬에서는 Dead State로 변경되면 지워지지 않도록
      if( m_avatar.isDestroyAvatarOnDead )
      {
         AvatarManager.instance.DestroyAvatar( gameObject );
      }
   }

   protected void OnCancel()
   {
      // GameDemo, Field에서만 삭제, Pvp, Lobby등 다른 씬에서는 Dead State로 변경되면 지워지지 않도록
      if( m_avatar.isDestroyAvatarOnDead )
      {
         AvatarManager.instance.DestroyAvatar( gameObject );
      }
   }
}
