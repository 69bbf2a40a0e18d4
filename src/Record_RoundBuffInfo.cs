using GameKernel;

public class Record_RoundBuffInfo : Record
{
    //인덱스
    public readonly SecureInt Index = 0;

    //이름 키
    public readonly string NameKey = string.Empty;

    //설명 키
    public readonly string DescKey = string.Empty;

    //코인 가격
    public readonly SecureInt Price = 0;

    //젬 가격
    public readonly SecureInt GemPrice = 0;

    //밸류1
    public readonly SecureInt Value_1 = 0;
}
