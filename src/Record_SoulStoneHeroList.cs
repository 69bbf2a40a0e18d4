using GameKernel;

public class Record_SoulStoneHeroInfo
{    
    public readonly SecureInt Index = 0;
    /// <summary>
    /// Prob acts as the draw weight for this hero.
    /// </summary>
    public readonly SecureInt Prob = 0; // 뽑기 넘버
}

public class Record_SoulStoneHeroList : Record
{
    public readonly SecureInt Step = 0; // 스텝	
    public readonly SecureInt SelectCount = 0; // 선택 할 수 있는 횟수	
    public readonly SecureInt SoulStone = 0; // 요구 소울스톤
    public readonly SecureInt ReTryGemStone = 0; // 재뽑기 가격	
    public readonly string TitleKey = string.Empty; // 타이틀 키
    public readonly string DescKey = string.Empty; // 설명 키
    public readonly string SubDescKey = string.Empty; // 보조 설명 키
    public readonly SecureInt Class = 0;
    
    /// <summary>
    /// Entries to draw from at this step; null until they are populated.
    /// </summary>
    public Record_SoulStoneHeroInfo[] recordSoulStoneHeroInfo;
}
