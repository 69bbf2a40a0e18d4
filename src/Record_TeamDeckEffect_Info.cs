using GameKernel;

/// <summary>
/// Table of Record
/// </summary>
public class Record_TeamDeckEffect_Info : Record
{
    public enum eDeckType { type = 0, hero }

    public readonly SecureInt Index			= 0; // 라벨 인덱스
    public readonly string TitleKey			= string.Empty; // 라벨 타이틀
    public readonly SecureInt SkillIndex	= 0; // 해당 라벨 보너스 스킬 인덱스

    public string Title						{ get { return LocaleString.Find(TitleKey); } }

    // 특정 속성/클래스의 아이콘 주소를 제공한다. 지정되지 않았으면 기본 라벨 이미지를 출력한다.
    public string TypeIconSpriteName(int i_type)
    {
        // Any type outside 0 to 3 falls through to the default frame, which is the same sprite as
        // type 1.
        switch (i_type)
        {
            case 0: return "character_frame_icon_f";
            case 1: return "character_frame_icon_c";
            case 2: return "character_frame_icon_n";
            case 3: return "character_frame_icon_e";
        }
        return "character_frame_icon_c"; // 기본 라벨 이미지
    }

    // 편성이 맞는지 체크한다. (해당 효과를 덱이 만족하는지)
    public bool HasIndex(int i_index)
    {
        // A match in any one of the three slots is enough. A slot left at 0 therefore matches an
        // i_index of 0.
        if (i_index == (int)this.Party_Value_1) { return true; }
        if (i_index == (int)this.Party_Value_2) { return true; }
        if (i_index == (int)this.Party_Value_3) { return true; }
        return false;
    }

    // 해당 라벨의 스킬을 설명한다.
    public string desc
    {
        get
        {
            // Returns an empty string when the skill is missing. If a record of another type
            // exists under that key, the as cast yields null and the next line throws.
            IRecord skill = GameDatabase.FindRecord("Table_Skill_Info", this.SkillIndex.Value);
            if (skill != null)
            {
                Record_Skill_Info record = skill as Record_Skill_Info;
                return LocaleString.Find(record.DescriptionKey);
            }
            return string.Empty;
        }
    }

    // 해당 라벨의 추가효과
    public readonly SecureInt Party_Value_1	= 0; // 영놈 인덱스(1~3) or 타입(Deck class)
    public readonly SecureInt Party_Value_2	= 0; // 영놈 인덱스(1~3) or 타입(Deck class)
    public readonly SecureInt Party_Value_3	= 0; // 영놈 인덱스(1~3) or 타입(Deck class)
    public readonly eDeckType DeckType;
}
