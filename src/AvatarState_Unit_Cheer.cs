/// <summary>
/// Plays the animation named by cheerAnimName, which is "CHEER001" unless changed before entry,
/// from either entry overload, and completes the state when the animation action's completion
/// callback fires; exit only calls the base.
/// </summary>
class AvatarState_Unit_Cheer : AvatarState
{
   public string cheerAnimName = "CHEER001";

    public AvatarState_Unit_Cheer() : base()
    {

    }

    public override string ToString() { return "Cheer"; }

    public override void OnEnterState( params object []i_listParams )
    {
        base.OnEnterState();

       m_avatar.StartAction( "Animation", OnCompleteCheerAnim, new object[5]{ cheerAnimName, 1.0f, 0.0f, 0.3f, false } );
    }

    public override void OnEnterState()
    {
        base.OnEnterState();

        m_avatar.StartAction( "Animation", OnCompleteCheerAnim, new object[5]{ cheerAnimName, 1.0f, 0.0f, 0.3f, false } );
    }

    public override void OnExitState()
    {
        base.OnExitState();
    }

    private void OnCompleteCheerAnim( AvatarAction i_Action )
    {
        m_isComplete = true;
    }
}
