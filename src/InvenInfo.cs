/*
 * Plain data holders for friend search results, friend entries, hero creation options and owned
 * runes. Each class has a Clear method that puts its fields back to empty or starting values, so
 * an instance can be reused. RuneInfo also reads its Index and Name through the rune record it
 * points to.
 */
using GameKernel;


/// <summary>
/// 찾기 영웅 정보
/// </summary>
public class WattingFriendInfo
{
	public long ID;
	public string NickName;
	public int Lv;	
	public string Public_Data;
	public HeroInfo m_HeroInfo = null;

	public WattingFriendInfo()
	{
		
	}
	
	public void Clear()
	{
		ID				= 0L;
		NickName		= string.Empty;
		Public_Data		= string.Empty;
		Lv				= 0;		
		m_HeroInfo		= null;
	}
}




/// <summary>
/// 친구 인벤 정보
/// </summary>
public class FriendInfo
{
    /// <summary>
    /// Members start at 1, so the second member is 2 and Both is 3. A new FriendInfo holds 0 here,
    /// which names no member, until Clear sets System.
    /// </summary>
    public enum E_FlatformType
    {
        // 접속 플랫폼
        System = 1, // 시스템 로그인
        Kakao, // 카카오 로그인
        Both, // 시스템, 카카오 동시 로그인
    }

    public E_FlatformType Flatform_Logined;
    
    public long ID;
    public string NicName;
    public string Platform_User_ID;
    public string Img_Link_Url;
    public string Public_Data;
    
    public int Platform_Type;
    public int Lv;        
    public bool MessageBlocked;
    public bool KakaoProfileImageBlocked;

    public HeroInfo m_HeroInfo = null;
	
	public System.DateTime Ipt_Time;
	public System.DateTime LoginTime;

    public sbyte UserStatus;
    public System.DateTime TagmeTime;
    public long TagmeCount;

    public FriendInfo()
    {
        
    }
	
	public void Clear()
	{
        Flatform_Logined    = E_FlatformType.System;

		ID					= 0L;
		NicName				= string.Empty;
        Platform_User_ID    = string.Empty;

        Img_Link_Url        = string.Empty;

        Public_Data         = string.Empty;

		Platform_Type		= 0;
		Lv					= 0;
		
        MessageBlocked      = false;
        KakaoProfileImageBlocked = false;

		m_HeroInfo			= null;

		// Times reset to DateTime.MinValue, so any real time compares later than a cleared one.
		Ipt_Time			= System.DateTime.MinValue;
		LoginTime			= System.DateTime.MinValue;

        TagmeTime           = System.DateTime.MinValue;
        TagmeCount          = 0;
        UserStatus          = 0;
	}

}

// 영웅 생성 시 필요한 정보들
public class CreateHeroDesc
{
	public long char_no = 0; // 일러스트(캐릭터 코스튬) 변경

	// 생성 시 필수                 
	public int char_index = 0;	// Desc 인덱스
	public int char_level = 1;	// 기본 1로세팅

	// 생성 시 옵션
	public int char_exp    = 0;
	public byte enchant_lv = 0;
	public int enchant_exp = 0;
	public int add_strength   = 0;
	public int add_offensive  = 0;
	public int add_defensive  = 0;
	public string ultimate_dataField = string.Empty;
	public byte transcend_Step = 0;

    public void Clear()
    {
        char_no = 0;
        char_index = 0;
        // Clear restores char_level to 1, matching its initializer, while every other number goes
        // back to 0.
        char_level = 1;
        char_exp = 0;
        enchant_lv = 0;
        enchant_exp = 0;
        add_strength = 0;
        add_offensive = 0;
        add_defensive = 0;
        transcend_Step = 0;
        ultimate_dataField = string.Empty;
    
    }

}

public class RuneInfo
{
	public Record_Rune_Info recordRuneInfo = null;

	public GameKernel.SecureInt count = 0; //현재 소유수량
	public bool choiced = false; //선택상태
	public bool targeted = false; //대상표시-임시정보 db로 갱신함
	public bool newRune = false;
	public GameKernel.SecureInt choicedCount = 0;//강화에 소모될 임시 수량 db로 갱신함

	public void Clear()
	{
		recordRuneInfo = null;
		count = 0;
		choiced = false;
		targeted = false;
		newRune = false;
		choicedCount = 0;
	}

	/// <summary>
	/// Index and Name read through recordRuneInfo, so they throw NullReferenceException when it is
	/// null, as it is after Clear.
	/// </summary>
	public int Index { get{return (int)recordRuneInfo.Index;} }
	public string Name { get{return recordRuneInfo.Name;} }

}
