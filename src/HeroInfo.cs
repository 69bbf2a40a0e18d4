/*
 * Holds one hero's state (table record, level and experience, enchant and transcendence steps,
 * boosted stats, equipped runes and essence stamps) and turns it into combat numbers through a
 * Formula object. CreateFormula passes the fields, a slot-to-rune-index map from Runes(), the
 * extension-status dictionary and the stamp list to Builder_Play_Hero_Info.Build, then recomputes
 * the transcend level fields. The stat getters build the formula on first read and otherwise
 * return the snapshot taken at the last build. SetEssenceStempInfo decodes a base64 byte string
 * into the stamp list and, by default, rebuilds the formula. Clear wipes every field and
 * collection, while Refresh resets only numbers and references, so runes, flags and stamps survive
 * an update.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using GameKernel;

/// <summary>
/// HeroInfo.Class by name as the attribute dungeon's level quests read it (constants: Class is an int).
/// </summary>
public static class eClass
{
	/// <summary>
	/// Values run from 1 to 6, matching HeroInfo.Class_Max. Class returns the record's class cast
	/// to int, so it compares directly with these constants.
	/// </summary>
	public const int Warrior = 1, SwordMan = 2, Soceress = 3, Sniper = 4, Cleric = 5, Folk = 6;
}

/// <summary>
/// HeroInfo.transcend_Step by name (a constant: the step is a SecureInt).
/// </summary>
public static class eHeroTranscend_Step
{
	/// <summary>
	/// UpdateTranscend treats a step of 0 or below as no transcendence and zeroes both added-level
	/// fields. 0 is also the value Clear and Refresh restore.
	/// </summary>
	public const int BasicState = 0;
}

// event_skill without an event buff, as the gacha popup names it
public static class eHeroEventSkill_Type { public const int None = Protocol_Item_Info.Item_Info.eEvent_Skill_Flag.None; }

#region Class HeroInfo
public class HeroInfo
{
	/// <summary>
	/// Upper bound for enchant steps. Nothing in this class clamps enchant_lv to it, so callers
	/// must enforce it.
	/// </summary>
	public const int Enchant_LvMax = 5;
	public static class eHeroEventID { public const int none = Protocol_Item_Info.Item_Info.eEvent_Skill_Flag.None; }	// event_skill without an event buff (the hero book's name)
	public static class eEventSkill { public const int None = Protocol_Item_Info.Item_Info.eEvent_Skill_Flag.None; }	// the same (the drag slot's name)
	public const int Class_Max = 6;
	/// <summary>
	/// Count limit for essence stamps. SetEssenceStempInfo takes its entry count from the data
	/// itself and does not compare it with this value.
	/// </summary>
	public const int EssenceStemp_Max = 12;
	
	/// <summary>
	/// Static table row for this hero. Name, SpriteName, Type, Class, LvMax, Total_LvMax and
	/// ExpInfoIndex all dereference it, so they throw NullReferenceException while it is null.
	/// IsEmpty treats null as an empty hero.
	/// </summary>
	public Record_Hero_Info	recordHeroInfo;
	/// <summary>
	/// Per-owned-hero number. It is the key in Player_Info.HeroList and is used for identity
	/// comparisons in party code. Clear and Refresh set it back to 0.
	/// </summary>
	public long char_no = 0;

    public SecureInt index              = (SecureInt)0;		// 인덱스  
    public SecureInt exp                = (SecureInt)0;		// 경험치
    public SecureInt lv                 = (SecureInt)1;		// 레벨
    public SecureInt enchant_lv         = (SecureInt)0;		// 인챈트레벨
    public SecureInt EssenceStemp_Step  = (SecureInt)0;     // 정수 각인 단계
    public SecureInt enchant_exp        = (SecureInt)0;		// 인챈트 경험치(인챈트 단계에 들어갔을때에만 사용하는 데이터)
    public SecureInt add_strength       = (SecureInt)0;		// 인챈트로 부스팅된 힘
    public SecureInt add_offensive      = (SecureInt)0;		// 인챈트로 부스팅된 공
    public SecureInt add_defensive      = (SecureInt)0;		// 인챈트로 부스팅된 방
    public SecureInt transcend_Step     = (SecureInt)0;		// 초월 단계.
    /// <summary>
    /// Derived in UpdateTranscend as lv minus the record's LvMax. With LvMax 60 and lv 63 it
    /// becomes 3, and it goes negative when lv is below LvMax.
    /// </summary>
    public SecureInt transcend_AddLv    = (SecureInt)0;		// 초월을 통해 현재 추가된 레벨
    public SecureInt transcend_AddLv_MAX = (SecureInt)0;    // 초월 성장에 따라 추가 해지는 레벨 추가치
    public SecureInt event_skill        = (SecureInt)0;     // 이벤트 스킬 강화

	/// <summary>
	/// The last base64 string given to SetEssenceStempInfo, kept verbatim so it can be sent back to
	/// the server as i_ultimate_data. Null or empty input stores string.Empty.
	/// </summary>
	string m_ultimate_dataField			= string.Empty;
	
	/// <summary>
	/// Set while the hero sits in any party group. Player_Info's insert and remove coroutines keep
	/// it in step with membership across all groups.
	/// </summary>
	public bool used		= false;
	public bool selected	= false;
	public bool choiced		= false;
	public bool owned		= false;
	/// <summary>
	/// Heroes with used or targeted set are skipped by Player_Info's material-availability checks.
	/// </summary>
	public bool targeted	= false;
	public bool new_hero	= false;
	public bool empty		 = false;

    public Avatar heroAvatar;
	public Formula formula;
	
	/// <summary>
	/// Equipped runes keyed by slot number. Player_Info also uses the slot as an array index when
	/// it builds rune lists, so the slot must stay below Record_Rune_Info.s_rune_max_count.
	/// </summary>
	public Dictionary<int, RuneInfo> runeInfoList = new Dictionary<int, RuneInfo>();
	/// <summary>
	/// Passed by reference into Build. The setter stores the given dictionary without copying it,
	/// and Clear empties whatever dictionary is held. A dictionary shared with other holders is
	/// therefore emptied for them too.
	/// </summary>
	Dictionary<string, SecureInt> extensionStatus = new Dictionary<string, SecureInt>();
    /// <summary>
    /// Stamps keyed by step 1..n as built by SetEssenceStempInfo. The list is fed to Build on every
    /// CreateFormula.
    /// </summary>
    Dictionary<int, HeroEssenceStempInfoDesc> m_EssenceStempList = new Dictionary<int , HeroEssenceStempInfoDesc>();
    public bool NewUpdateHero = false;
    public bool isBuySlotBtn = false;


    public string ultimate_dataField
    {
        get
        {
            return m_ultimate_dataField;
        }
    }

    /// <summary>
    /// Assigning through this property rebuilds the formula at once. Player_Info uses it to push
    /// new extension stats into every hero.
    /// </summary>
    public Dictionary<string, SecureInt> ExtensionStatus
	{
		get { return extensionStatus; }
		set
		{
			extensionStatus = value;
			CreateFormula();
		}
	}

    /// <summary>
    /// Unlike ExtensionStatus, assigning here does not rebuild the formula. Call CreateFormula
    /// afterwards so the stats reflect the new list.
    /// </summary>
    public Dictionary<int, HeroEssenceStempInfoDesc> EssenceStempList
    {
        get { return m_EssenceStempList; }
        set 
        {
            m_EssenceStempList = value;
        }
    }

    // 각인 수치 불러오기.
    public float GetEssenceStempValueRate( Record_HeroEssenceStempInfo.eOption i_type)
    {
        // Sums OptionValue over every stamp whose OptionType matches, then rounds the absolute
        // total to two decimals. Stamps of 1.25 and 0.5 of the same type give 1.75; a null list or
        // no match gives 0.
        float value = 0.0f;
        if (null == m_EssenceStempList)
        {
            return value;
        }
        
        foreach( KeyValuePair<int , HeroEssenceStempInfoDesc> kv in m_EssenceStempList )
        {
            if (i_type == kv.Value.OptionType)
            {
                value += kv.Value.OptionValue;
            }
        }

        return (float)Math.Round(Math.Abs(value), 2);
    }


    /// <summary>
    /// Full reset, used before a fresh HeroInfo is filled in. Collections are emptied in place
    /// rather than replaced, so any other holder of the same dictionary instances sees them
    /// emptied.
    /// </summary>
    public void Clear()
    {
        this.recordHeroInfo		= null;
        this.char_no            = 0;
        this.index              = 0;
        this.exp                = 0;
        this.lv                 = 1;
        this.enchant_lv         = 0;
        this.enchant_exp        = 0;
        this.EssenceStemp_Step  = 0;
        this.add_strength       = (SecureInt)0;
        this.add_offensive      = (SecureInt)0;
        this.add_defensive      = (SecureInt)0;
        this.transcend_Step     = (SecureInt)0;
        this.transcend_AddLv    = (SecureInt)0;
        this.transcend_AddLv_MAX= (SecureInt)0;

        this.used				= false;
        this.selected			= false;
        this.choiced			= false;
        this.owned				= false;
        this.new_hero           = false;
        this.empty				= false;
        this.event_skill        = 0;

        this.targeted           = false;
        this.isBuySlotBtn       = false;
		this.heroAvatar			= null;
        this.formula            = null;

        runeInfoList.Clear();
		extensionStatus.Clear();
        NewUpdateHero = false;

        EssenceStempList.Clear();
	}
    /// <summary>
    /// Partial reset, used by Player_Info.CreateUpdateHeroInfo before it re-applies server values.
    /// It clears the numbers, record, avatar and formula. It keeps equipped runes, the state flags,
    /// extensionStatus, event_skill, the stamp list and the stored ultimate string, so the same
    /// object stays valid in party dictionaries.
    /// </summary>
    public void Refresh()
	{
        this.recordHeroInfo		= null;
        this.char_no			= 0;
		this.index				= 0;
		this.exp				= 0;
		this.lv					= 1;
		this.enchant_lv			= 0;
		this.enchant_exp		= 0;
        this.add_strength       = (SecureInt)0;
        this.add_offensive      = (SecureInt)0;
        this.add_defensive      = (SecureInt)0;
        this.transcend_Step     = (SecureInt)0;
        this.transcend_AddLv    = (SecureInt)0;
        this.transcend_AddLv_MAX= (SecureInt)0;


        this.EssenceStemp_Step  = 0;

		this.heroAvatar			= null;
		this.formula			= null;
	}

	public void CreateFormula()
	{
        // Runes() returns null rather than an empty map when no rune is equipped, so Build
        // receives null in that case. The other arguments are the live fields and collections, not
        // copies.
        Play_Hero_Info info =
            Builder_Play_Hero_Info.Build(index, lv, enchant_lv, transcend_Step, exp , char_no, Runes(), event_skill, null, extensionStatus, m_EssenceStempList);
        info.recordHeroInfo = recordHeroInfo;
		// Each call replaces the formula with a new object, so code holding the previous Formula
		// keeps the old numbers.
		formula = new Formula(info);
        // Runs after the build because Build receives transcend_Step but not the two derived level
        // fields. Those fields are refreshed here for Total_LvMax.
        UpdateTranscend();
	}

    // 초월에 따른 레벨 수치 맥스 치 갱신.
    public void UpdateTranscend()
    {
        // 초월 진행 차수 갱신.
        if( 0 < transcend_Step )
        {
            // The transcend table is keyed by the record's ExpInfoIndex, so recordHeroInfo must be
            // set whenever transcend_Step is above 0. A missing row leaves both fields at their
            // previous values.
            Record_Hero_Transcend_Info record = (Record_Hero_Transcend_Info)GameDatabase.FindRecord("TranscendenceConfiguration", recordHeroInfo.HeroDescInfo.ExpInfoIndex);
            if( record != null )
            {
                transcend_AddLv_MAX = record.GetTranscend_AddLV_Max(transcend_Step);
                transcend_AddLv = lv.Value - recordHeroInfo.LvMax;
            } 
        }
        else
        {
            // Covers step 0 and any negative step.
            transcend_AddLv_MAX	= 0;
            transcend_AddLv = 0;
        }
    }

    /// <summary>
    /// Stamp data format: one count byte, then an index byte and a value byte for each stamp, read
    /// in order. Null or empty input only clears the stored string; the list, EssenceStemp_Step and
    /// the formula are untouched. Invalid base64 throws FormatException, and data shorter than the
    /// count implies throws EndOfStreamException from BinaryReader.
    /// </summary>
    public void SetEssenceStempInfo(string i_dataField, bool i_bCreateFomura = true )
    {
        if( string.IsNullOrEmpty(i_dataField))
        {
            m_ultimate_dataField = string.Empty;
            return;
        }
        m_ultimate_dataField = i_dataField;

        byte[] baseInfoBuffer = System.Convert.FromBase64String(m_ultimate_dataField);
        // A string that decodes to no bytes is still stored, but the previous stamp list stays in
        // place.
        if (baseInfoBuffer.Length == 0)
        {
            return;
        }

        // The old list is cleared only once there is data to replace it.
        m_EssenceStempList.Clear();

        MemoryStream sourceFile = new MemoryStream(baseInfoBuffer);
        sourceFile.Seek(0, SeekOrigin.Begin);
        BinaryReader sourceReader = new BinaryReader(sourceFile);

        // 정수 개수가 먼저 들어 있음.
        byte count = sourceReader.ReadByte();
        // Entries whose index has no table row are skipped but still use up their step number.
        // With count 3 and the second row missing, the list holds steps 1 and 3 while
        // EssenceStemp_Step becomes 3.
        for ( byte cnt = 0; cnt < count; ++cnt)
        {
            // 정수 인덱스
            byte EssenceIndex = sourceReader.ReadByte();
            // 정수에 해당하는 수치
            byte value = sourceReader.ReadByte();

            // 각인 효과에 대한 정수 stamp 정보를 추출.
            Record_HeroEssenceStempInfo EssenseteempInfo = GameDatabase.FindRecord("Table_Hero_EssenceStamp_Info", EssenceIndex) as Record_HeroEssenceStempInfo;
            if ( EssenseteempInfo != null)
            {
                HeroEssenceStempInfoDesc infoDesc = new HeroEssenceStempInfoDesc();
                infoDesc.Step           = cnt + 1; // 단계에 대한 카운팅이 있으므로 , 카운트 + 1을 해준다. 0을 시작으로 하기 때문. 
                infoDesc.OptionType     = EssenseteempInfo.Type;
                // 정식 계산식. 각인 수치 * 수련 수치 , 수련 수치는 별도로 계산 하지 않음. ( 수련치 * 각인된 수치)
                float fValue            = EssenseteempInfo.ValueRate_Min * value;
                infoDesc.OptionValue    = (float)Math.Round(Math.Abs(fValue) , 2);

                infoDesc.recodeInfo = EssenseteempInfo;

                m_EssenceStempList.Add(infoDesc.Step, infoDesc);
            }
        }

        // 정수에 대해 0부터 시작 했으므로, 합손된 정수의 갯수는 알고 있어야 추후에 정수 처리에 문제가 생기지 않음.
        EssenceStemp_Step = count; ;

        // 수치가 바껴 있으므로, 영웅의 계산식을 다시 계산한다.
        if (i_bCreateFomura)
        {
            // Callers that set other fields afterwards pass false and call CreateFormula
            // themselves, so the formula is built only once.
            CreateFormula();
        }
    }

    /// <summary>
    /// Keeps the first rune put in a slot. To replace it, call RomoveRuneInfo for that slot first.
    /// </summary>
    public void InsertRuneInfo( int i_slot , RuneInfo i_runeInfo )
	{
		if( false == runeInfoList.ContainsKey( i_slot ) )
		{
			runeInfoList.Add( i_slot , i_runeInfo );
		}
	}

	/// <summary>
	/// Does nothing when the slot is empty.
	/// </summary>
	public void RomoveRuneInfo( int i_slot )
	{
		if( true == runeInfoList.ContainsKey( i_slot ) )
		{
			runeInfoList.Remove( i_slot );
		}
	}

	public RuneInfo FindRuneInfo( int i_slot )
	{
		if( true == runeInfoList.ContainsKey( i_slot ) )
		{
			return runeInfoList[ i_slot ];
		}
		return null;
	}

	/// <summary>
	/// True only when the slot holds a rune whose Index equals i_index. An empty slot gives false.
	/// </summary>
	public bool IsEqual( int i_slot , int i_index )
	{
		if( true == runeInfoList.ContainsKey( i_slot ) )
		{
			if( runeInfoList[ i_slot ].Index == i_index )
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Reads IsKing from the rune's table record, so recordRuneInfo must be set for any occupied
	/// slot.
	/// </summary>
	public bool IsKingRune( int i_slot )
	{
		if( true == runeInfoList.ContainsKey( i_slot ) )
		{
			return runeInfoList[ i_slot ].recordRuneInfo.IsKing;
		}

		return false;
	}

	/// <summary>
	/// Builds a new slot-to-index map on each call, for Build. With no runes it returns null
	/// instead of an empty map.
	/// </summary>
	public Dictionary<int, SecureInt> Runes()
	{
		if( 0 >= runeInfoList.Count )
		{
			return null;
		}

        Dictionary<int, SecureInt> _Runes = new Dictionary<int, SecureInt>();
		foreach (KeyValuePair<int, RuneInfo> kv in runeInfoList)
		{
			_Runes.Add(kv.Key, (SecureInt)kv.Value.Index);
		}

		return _Runes;
	}

	public int RuneCount()
	{
		return runeInfoList.Count;
	}

    /// <summary>
    /// MemberwiseClone copies field values only. The copy shares runeInfoList, extensionStatus, the
    /// stamp list, formula and avatar with the original, so clearing a collection on one clears it
    /// on both.
    /// </summary>
    public System.Object ShallowCopy()
    {
        return MemberwiseClone();
    }

	/// <summary>
	/// A hero counts as empty when it has no table record or its index is 0.
	/// </summary>
	public bool IsEmpty()
	{
		if( null == recordHeroInfo )
		{
			return true;
		}

		if( 0 == ( int )index )
		{
			return true;
		}

		return false;
	}

	public string	Name						{	get	{	return recordHeroInfo.Name;		}	}
	public string	SpriteName					{	get	{	return recordHeroInfo.HeroDescInfo.SpriteName;		}	}

	public Hero_Formula_Info.eType Type
	{
		get
		{
			return recordHeroInfo.HeroFormulaInfo.Type;
		}
	}

	public int		Class						{	get	{	return ( int )recordHeroInfo.HeroDescInfo.Class;            }	}
    public int LvMax                            {	get	{	return recordHeroInfo.LvMax.Value;                          }	}
	/// <summary>
	/// The record's level cap plus the transcend bonus set by UpdateTranscend, for example 60 + 10
	/// = 70.
	/// </summary>
	public int Total_LvMax
	{
		get
		{
			return ( int )( recordHeroInfo.LvMax ) + ( int )( transcend_AddLv_MAX );
		}
	}

	public int		ExpInfoIndex				{	get	{	return ( int )recordHeroInfo.HeroDescInfo.ExpInfoIndex;		}	}
	
	/// <summary>
	/// Each stat getter builds the formula on first use and afterwards returns the snapshot from
	/// the last CreateFormula. Changing lv or runes later has no effect on these values until
	/// CreateFormula runs again.
	/// </summary>
	public int Hp
	{
		get
		{
			if( null == formula )				{		CreateFormula();										}
			return formula.currentStatus.hp;
		}
	}

	public int HpMax
	{
		get
		{
			if( null == formula )				{		CreateFormula();										}
			return formula.currentStatus.maxHp;
		}
	}

	public int AttackPower
	{
		get
		{
			if( null == formula )				{		CreateFormula();										}
			return formula.currentStatus.attackPower;
		}
	}

	public int DefensivePower
	{
		get
		{
			if( null == formula )				{		CreateFormula();										}
			return formula.currentStatus.attackDefensivePower;
		}
	}

	public int MagicPower
	{
		get
		{
			if( null == formula )				{		CreateFormula();										}
			return formula.currentStatus.magicPower;
		}
	}

	public int MagicDefensivePower
	{
		get
		{
			if( null == formula )				{		CreateFormula();										}
			return formula.currentStatus.magicDefensivePower;
		}
	}
}
#endregion 
