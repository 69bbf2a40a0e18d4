using UnityEngine;

/// <summary>
/// This is the base for networked player states. master is cached once per component and shared by
/// the subclasses.
/// </summary>
public class AvatarState_NetPlayer : AvatarState
{
    //필요한 컴포넌트들 캐싱 - 코드 줄이기 위해
    protected Avatar_NetPlayer master;
    protected Avatar_NetUnit avatarNetUnit;
    //==========================================

    public AvatarState_NetPlayer()
		: base()
    {
    }
	
	public override void InitializeAvatarState()
	{
		base.InitializeAvatarState();
		master = GetComponent<Avatar_NetPlayer>();
	}

    //Enter에서 공통으로 쓰는 네트워크 객체 초기화 : 캐릭터 만들고 나서는 이걸로 쓰자
    public void InitEnterState()
    {
        base.OnEnterState();
    }
}
