/*
 * Guild shop rows, each holding a list of GuildShopItem entries. Each entry describes the item's
 * type and icon, how and when it is restocked (guild point cost, method, count, period), its price
 * in a currency, and the quantity it grants. It can also list GuildShopMailBoxItem entries with
 * sell percentage, count, item type, index and amount.
 */
using GameKernel;

public class Record_GuildShopInfo : Record
{
    public readonly SecureInt Index = 0;
    /// <summary>
    /// Null until assigned, since there is no initializer.
    /// </summary>
    public GuildShopItem[] GuildShopItemList;
}

public class GuildShopItem
{
    /// <summary>
    /// Values are explicit: Stamina 0, GoldPotion 1, ExpPotion 2.
    /// </summary>
    public enum eItemType
    {
        Stamina = 0,
        GoldPotion = 1,
        ExpPotion = 2,
    }
    public readonly string ShopType = string.Empty;                                            // 상품 목록
    public readonly SecureInt Index = 0;                                                         // 물건 인덱스
    public readonly string IconType = string.Empty;                                            // 아이콘 타입
    public readonly SecureInt ArrangeGuildPoint = 0;                                             // 입고길드포인트
    public readonly string ArrangeType = string.Empty;                                         // 입고방식
    public readonly SecureInt ArrangeCount = 0;                                                  // 입고수량
    public readonly string SaveDetail = string.Empty;                                          // 보관가능한 정도
    public readonly SecureInt ArrangePeriod = 0;                                                 // 입고주기
    public readonly string Type = string.Empty;                                                // 물품 아이템
    public readonly string CashType = string.Empty;                                            // 캐시타입
    public readonly SecureInt Price = 0;                                                         // 스테미너 물품 가격 
    public readonly SecureInt Quentity = 0;                                                      // 들어갈 수치
    public readonly string TitleKey = string.Empty;                                            // 스테미너 물품
    public readonly string NameKey = string.Empty;                                            // 스테미너 물품 이름
    public readonly string DescKey = string.Empty;                                             // 아이템 설명
    /// <summary>
    /// IsActive is a plain int defaulting to 1, not a SecureInt like the other numeric fields.
    /// </summary>
    public readonly int IsActive = 1;
    public readonly string FuncType = string.Empty;
    /// <summary>
    /// Stays null unless mail items are assigned.
    /// </summary>
    public GuildShopMailBoxItem[] MailItem;
}

/// <summary>
/// None of these fields has an initializer, so each keeps the default value for SecureInt.
/// </summary>
public class GuildShopMailBoxItem
{
    public readonly SecureInt Index;                                                           // 물건 인덱스
    public readonly SecureInt SellPercent;
    public readonly SecureInt SellCount;
    public readonly SecureInt Type;                                                            // 물건 아이템
    public readonly SecureInt ItemIndex;
    public readonly SecureInt Amount;                                                          // 들어갈 수치
}
