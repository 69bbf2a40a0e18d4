// Message types of the Shop web service (wsdl pattern).
using System;
using System.Xml.Serialization;

/// <summary>
/// A flat record of fifteen scalar properties with no nested arrays. Element names follow these
/// lower_case property names, so they do not match the PascalCase Price, Index and Quantity of
/// ShopInfo and MailBoxShopInfo.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class CashShopInfo {
    /// <summary>
    /// shop_no is a long, while every numeric field after it is an int.
    /// </summary>
    private long shop_noField;
    private string shop_typeField;
    /// <summary>
    /// product_id, shop_type, cash_type and item_type are strings, so their values are compared as
    /// text. This type defines no set of allowed values for them.
    /// </summary>
    private string product_idField;
    private int priceField;
    /// <summary>
    /// regen_hour, regen_after_purchase and regen_prob are plain ints with no range enforced by the
    /// setters. Any int, including a negative one, is stored and serialized.
    /// </summary>
    private int regen_hourField;
    private int regen_after_purchaseField;
    private int regen_probField;
    /// <summary>
    /// image_url and the other string members are left out of the XML when null.
    /// </summary>
    private string image_urlField;
    private string cash_typeField;
    private string item_typeField;
    private int quantityField;
    /// <summary>
    /// package_index is an int with no link in this type to PackageItem, which declares no members.
    /// </summary>
    private int package_indexField;
    private string title_keyField;
    private string desc_keyField;
    private int bonus_quantityField;

    public long shop_no { get { return shop_noField; } set { shop_noField = value; } }
    public string shop_type { get { return shop_typeField; } set { shop_typeField = value; } }
    public string product_id { get { return product_idField; } set { product_idField = value; } }
    public int price { get { return priceField; } set { priceField = value; } }
    public int regen_hour { get { return regen_hourField; } set { regen_hourField = value; } }
    public int regen_after_purchase { get { return regen_after_purchaseField; } set { regen_after_purchaseField = value; } }
    public int regen_prob { get { return regen_probField; } set { regen_probField = value; } }
    public string image_url { get { return image_urlField; } set { image_urlField = value; } }
    public string cash_type { get { return cash_typeField; } set { cash_typeField = value; } }
    public string item_type { get { return item_typeField; } set { item_typeField = value; } }
    public int quantity { get { return quantityField; } set { quantityField = value; } }
    public int package_index { get { return package_indexField; } set { package_indexField = value; } }
    public string title_key { get { return title_keyField; } set { title_keyField = value; } }
    public string desc_key { get { return desc_keyField; } set { desc_keyField = value; } }
    public int bonus_quantity { get { return bonus_quantityField; } set { bonus_quantityField = value; } }
}

/// <summary>
/// Declares no members, so it serializes as an empty element and round-trips no data. It shares no
/// base class with CashShopInfo, so it cannot be used in its place.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class CashShopInfoIOS {

}

/// <summary>
/// Also memberless and unrelated to CashShopInfo. An instance carries nothing beyond its element
/// name.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class CashShopInfoKakao {

}

/// <summary>
/// Same as the two types above: an empty element with no data on either side of serialization.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class CashShopInfoTStore {

}

/// <summary>
/// Property names here are PascalCase, and XML element names are case-sensitive, so an element
/// named price would not bind to Price.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class MailBoxShopInfo {
    private string DescField;
    private string TitleField;
    private int PriceField;
    private string SpriteNameField;
    private int IndexField;

    public string Desc { get { return DescField; } set { DescField = value; } }
    public string Title { get { return TitleField; } set { TitleField = value; } }
    public int Price { get { return PriceField; } set { PriceField = value; } }
    public string SpriteName { get { return SpriteNameField; } set { SpriteNameField = value; } }
    public int Index { get { return IndexField; } set { IndexField = value; } }
}

/// <summary>
/// No members, so it serializes as an empty element.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class PackageItem {

}

/// <summary>
/// Overlaps MailBoxShopInfo only in Index and Price. ShopInfo adds Quantity, BonusQuantity,
/// TitleKey and DescKey, while MailBoxShopInfo has Title, Desc and SpriteName, so converting
/// between them means copying property by property.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class ShopInfo {
    /// <summary>
    /// Quantity and BonusQuantity are separate ints, and this type computes no total from them.
    /// </summary>
    private int IndexField;
    private int QuantityField;
    private int BonusQuantityField;
    private int PriceField;
    private string TitleKeyField;
    private string DescKeyField;

    public int Index { get { return IndexField; } set { IndexField = value; } }
    public int Quantity { get { return QuantityField; } set { QuantityField = value; } }
    public int BonusQuantity { get { return BonusQuantityField; } set { BonusQuantityField = value; } }
    public int Price { get { return PriceField; } set { PriceField = value; } }
    public string TitleKey { get { return TitleKeyField; } set { TitleKeyField = value; } }
    public string DescKey { get { return DescKeyField; } set { DescKeyField = value; } }
}

/// <summary>
/// Tab has no members and serializes as an empty element.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class Tab {

}

/// <summary>
/// Entries of o_character_rune_r.char_rune_list. rune_slot is an int here, although the request
/// types carry i_rune_slot as a byte.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class char_rune_info {
    private long char_noField;
    private int rune_indexField;
    private int rune_slotField;

    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int rune_index { get { return rune_indexField; } set { rune_indexField = value; } }
    public int rune_slot { get { return rune_slotField; } set { rune_slotField = value; } }
}

/// <summary>
/// Holds a long user number and an int function index. o_buff_c, the matching name, returns a uint
/// gemstone balance along with o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_buff_c {
    private long i_user_noField;
    private int i_function_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_function_index { get { return i_function_indexField; } set { i_function_indexField = value; } }
}

/// <summary>
/// The five byte members each hold only 0 to 255, while i_rune_index and i_char_index are int. A
/// byte cast from a larger int wraps, so an int holding 256 stores 0.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_character_rune_c {
    private long i_user_noField;
    /// <summary>
    /// i_char_no is a long like i_user_no, so both take 64-bit values.
    /// </summary>
    private long i_char_noField;
    private byte i_rune_slotField;
    private int i_rune_indexField;
    private byte i_char_gradeField;
    private int i_char_indexField;
    private byte i_char_levelField;
    private byte i_enchant_levelField;
    private byte i_rune_gradeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public byte i_rune_slot { get { return i_rune_slotField; } set { i_rune_slotField = value; } }
    public int i_rune_index { get { return i_rune_indexField; } set { i_rune_indexField = value; } }
    public byte i_char_grade { get { return i_char_gradeField; } set { i_char_gradeField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public byte i_char_level { get { return i_char_levelField; } set { i_char_levelField = value; } }
    public byte i_enchant_level { get { return i_enchant_levelField; } set { i_enchant_levelField = value; } }
    public byte i_rune_grade { get { return i_rune_gradeField; } set { i_rune_gradeField = value; } }
}

/// <summary>
/// Same members as i_character_rune_c plus i_extract, but i_rune_index is declared before
/// i_rune_slot. The types are unrelated, so each value must be copied across by property.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_character_rune_d {
    private long i_user_noField;
    private long i_char_noField;
    private int i_rune_indexField;
    private byte i_rune_slotField;
    /// <summary>
    /// i_extract is an int, not a bool, and this type gives no meaning to its values.
    /// </summary>
    private int i_extractField;
    private byte i_char_gradeField;
    private int i_char_indexField;
    private byte i_char_levelField;
    private byte i_enchant_levelField;
    private byte i_rune_gradeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public int i_rune_index { get { return i_rune_indexField; } set { i_rune_indexField = value; } }
    public byte i_rune_slot { get { return i_rune_slotField; } set { i_rune_slotField = value; } }
    public int i_extract { get { return i_extractField; } set { i_extractField = value; } }
    public byte i_char_grade { get { return i_char_gradeField; } set { i_char_gradeField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public byte i_char_level { get { return i_char_levelField; } set { i_char_levelField = value; } }
    public byte i_enchant_level { get { return i_enchant_levelField; } set { i_enchant_levelField = value; } }
    public byte i_rune_grade { get { return i_rune_gradeField; } set { i_rune_gradeField = value; } }
}

/// <summary>
/// Carries only i_user_no. o_character_rune_r holds the matching list of char_rune_info.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_character_rune_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// Same member set as i_character_rune_d, again as a separate type with no shared base. As in
/// i_character_rune_c, i_rune_slot is declared ahead of i_rune_index.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_character_rune_u {
    private long i_user_noField;
    private long i_char_noField;
    private byte i_rune_slotField;
    private int i_rune_indexField;
    private int i_extractField;
    private byte i_char_gradeField;
    private int i_char_indexField;
    private byte i_char_levelField;
    private byte i_enchant_levelField;
    private byte i_rune_gradeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public byte i_rune_slot { get { return i_rune_slotField; } set { i_rune_slotField = value; } }
    public int i_rune_index { get { return i_rune_indexField; } set { i_rune_indexField = value; } }
    public int i_extract { get { return i_extractField; } set { i_extractField = value; } }
    public byte i_char_grade { get { return i_char_gradeField; } set { i_char_gradeField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public byte i_char_level { get { return i_char_levelField; } set { i_char_levelField = value; } }
    public byte i_enchant_level { get { return i_enchant_levelField; } set { i_enchant_levelField = value; } }
    public byte i_rune_grade { get { return i_rune_gradeField; } set { i_rune_gradeField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_game_record_add_money_use_gemstone {
    private long i_user_noField;
    /// <summary>
    /// i_gem_stone_sub is an int, while o_game_record_add_money_use_gemstone.o_cur_gem_stone is a
    /// uint, so comparing them needs a conversion.
    /// </summary>
    private int i_gem_stone_subField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_gem_stone_sub { get { return i_gem_stone_subField; } set { i_gem_stone_subField = value; } }
}

/// <summary>
/// Holds nothing but i_user_no. o_game_record_maxchar_slot_u returns two uint values along with
/// o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_game_record_maxchar_slot_u {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// Same two members as i_buff_c, under a different type and name.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_game_record_playcoin_max_u {
    private long i_user_noField;
    private int i_function_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_function_index { get { return i_function_indexField; } set { i_function_indexField = value; } }
}

/// <summary>
/// Carries only i_user_no. o_member_buff_r holds the matching member_buff array.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_member_buff_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// Pairs a user number with a variable-length list of source rune indexes. o_member_rune_compose
/// has the matching name.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_member_rune_compose {
    private long i_user_noField;
    /// <summary>
    /// An int array is written as a wrapper element with one int child per value, in array order.
    /// Duplicate values stay as separate children, and a null array is left out and reads back as
    /// null.
    /// </summary>
    private int[] i_src_rune_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int[] i_src_rune_index { get { return i_src_rune_indexField; } set { i_src_rune_indexField = value; } }
}

/// <summary>
/// The widest request in the rune group: seven scalar members mixing long, int, sbyte and byte.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_member_rune_convert {
    private long i_user_noField;
    private int i_src_rune_indexField;
    /// <summary>
    /// i_use_money and i_use_gemstone are signed ints, while the balances returned in
    /// o_member_rune_convert are uint.
    /// </summary>
    private int i_use_moneyField;
    private int i_use_gemstoneField;
    private int i_phaseField;
    /// <summary>
    /// i_vip_grade is the only sbyte in this file and holds -128 to 127, so it can carry negative
    /// values. i_used_vip_key beside it is an unsigned byte, 0 to 255.
    /// </summary>
    private sbyte i_vip_gradeField;
    private byte i_used_vip_keyField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_src_rune_index { get { return i_src_rune_indexField; } set { i_src_rune_indexField = value; } }
    public int i_use_money { get { return i_use_moneyField; } set { i_use_moneyField = value; } }
    public int i_use_gemstone { get { return i_use_gemstoneField; } set { i_use_gemstoneField = value; } }
    public int i_phase { get { return i_phaseField; } set { i_phaseField = value; } }
    public sbyte i_vip_grade { get { return i_vip_gradeField; } set { i_vip_gradeField = value; } }
    public byte i_used_vip_key { get { return i_used_vip_keyField; } set { i_used_vip_keyField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_member_rune_cu_10 {
    private long i_user_noField;
    /// <summary>
    /// gacha_group has no i_ prefix, and XmlSerializer uses the property name as written, so the
    /// element is named gacha_group.
    /// </summary>
    private int gacha_groupField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int gacha_group { get { return gacha_groupField; } set { gacha_groupField = value; } }
}

/// <summary>
/// Same members as i_member_rune_cu_10 but a distinct type, so neither can be passed where the
/// other is expected.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_member_rune_cu_v19 {
    private long i_user_noField;
    private int gacha_groupField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int gacha_group { get { return gacha_groupField; } set { gacha_groupField = value; } }
}

/// <summary>
/// Same members as i_member_rune_compose, in a separate type.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_member_rune_d {
    private long i_user_noField;
    /// <summary>
    /// Uses the same int-array encoding as i_member_rune_compose.i_src_rune_index.
    /// </summary>
    private int[] i_src_rune_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int[] i_src_rune_index { get { return i_src_rune_indexField; } set { i_src_rune_indexField = value; } }
}

/// <summary>
/// Pairs one int i_dest_rune_index with an int[] i_src_rune_index. The array follows the
/// wrapper-and-int-children encoding above.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_member_rune_evolution {
    private long i_user_noField;
    private int i_dest_rune_indexField;
    private int[] i_src_rune_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_dest_rune_index { get { return i_dest_rune_indexField; } set { i_dest_rune_indexField = value; } }
    public int[] i_src_rune_index { get { return i_src_rune_indexField; } set { i_src_rune_indexField = value; } }
}

/// <summary>
/// Carries only i_user_no. o_member_rune_r returns the member_rune_info list.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class i_member_rune_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// Entries of o_member_rune_r.member_rune_list. Both members are int, and an entry left unset
/// carries zeros for both.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class member_rune_info {
    private int rune_countField;
    private int rune_indexField;

    public int rune_count { get { return rune_countField; } set { rune_countField = value; } }
    public int rune_index { get { return rune_indexField; } set { rune_indexField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_buff_c {
    private uint o_cur_gemstoneField;
    private int o_resultField;

    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_cur_rune_count is a signed int here, as it is in o_member_rune_cu.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_character_rune_c {
    private int o_cur_rune_countField;
    private int o_resultField;

    public int o_cur_rune_count { get { return o_cur_rune_countField; } set { o_cur_rune_countField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_character_rune_d {
    /// <summary>
    /// Reports one rune index with its count, plus a uint money balance.
    /// </summary>
    private int o_extract_rune_indexField;
    private int o_extract_rune_countField;
    private uint o_cur_moneyField;
    private int o_resultField;

    public int o_extract_rune_index { get { return o_extract_rune_indexField; } set { o_extract_rune_indexField = value; } }
    public int o_extract_rune_count { get { return o_extract_rune_countField; } set { o_extract_rune_countField = value; } }
    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_character_rune_r {
    /// <summary>
    /// Array of char_rune_info. It is null when absent from the XML and zero-length when its
    /// wrapper is empty.
    /// </summary>
    private char_rune_info[] char_rune_listField;
    private int o_resultField;

    public char_rune_info[] char_rune_list { get { return char_rune_listField; } set { char_rune_listField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_character_rune_u {
    /// <summary>
    /// o_input_rune_count is the only data member besides o_result.
    /// </summary>
    private int o_input_rune_countField;
    private int o_resultField;

    public int o_input_rune_count { get { return o_input_rune_countField; } set { o_input_rune_countField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_game_record_add_money_use_gemstone {
    /// <summary>
    /// o_cur_money is an int here, as in o_member_rune_d, while the quest and rune-convert
    /// responses use uint for the same name. Moving a value between them needs a cast.
    /// </summary>
    private int o_cur_moneyField;
    private uint o_cur_gem_stoneField;
    private int o_resultField;

    public int o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public uint o_cur_gem_stone { get { return o_cur_gem_stoneField; } set { o_cur_gem_stoneField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_game_record_maxchar_slot_u {
    /// <summary>
    /// Both balances are uint and cannot be negative.
    /// </summary>
    private uint o_cur_gem_stoneField;
    private uint o_cur_max_char_slotField;
    private int o_resultField;

    public uint o_cur_gem_stone { get { return o_cur_gem_stoneField; } set { o_cur_gem_stoneField = value; } }
    public uint o_cur_max_char_slot { get { return o_cur_max_char_slotField; } set { o_cur_max_char_slotField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_game_record_playcoin_max_u_v19 {
    /// <summary>
    /// o_cur_friendship_point and o_cur_play_coin are signed int, unlike the uint o_cur_gem_stone.
    /// </summary>
    private int o_cur_friendship_pointField;
    private uint o_cur_gem_stoneField;
    private int o_cur_play_coinField;
    /// <summary>
    /// o_passed_sec is a long, the only 64-bit member of this type. Narrowing it to an int needs a
    /// cast that wraps above 2147483647.
    /// </summary>
    private long o_passed_secField;
    private int o_resultField;

    public int o_cur_friendship_point { get { return o_cur_friendship_pointField; } set { o_cur_friendship_pointField = value; } }
    public uint o_cur_gem_stone { get { return o_cur_gem_stoneField; } set { o_cur_gem_stoneField = value; } }
    public int o_cur_play_coin { get { return o_cur_play_coinField; } set { o_cur_play_coinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_member_buff_r {
    /// <summary>
    /// An array of member_buff, with the same null-versus-empty behaviour as the other arrays in
    /// this file.
    /// </summary>
    private member_buff[] o_member_buffField;
    private int o_resultField;

    public member_buff[] o_member_buff { get { return o_member_buffField; } set { o_member_buffField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_member_rune_compose {
    /// <summary>
    /// o_cur_honor_point is an int, and o_made_rune_index with o_made_rune_cnt reports a single
    /// made rune. o_member_rune_evolution has exactly these four members.
    /// </summary>
    private int o_cur_honor_pointField;
    private int o_made_rune_indexField;
    private int o_made_rune_cntField;
    private int o_resultField;

    public int o_cur_honor_point { get { return o_cur_honor_pointField; } set { o_cur_honor_pointField = value; } }
    public int o_made_rune_index { get { return o_made_rune_indexField; } set { o_made_rune_indexField = value; } }
    public int o_made_rune_cnt { get { return o_made_rune_cntField; } set { o_made_rune_cntField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_member_rune_convert {
    /// <summary>
    /// Reports uint money and gemstone balances with one made rune index and its count.
    /// </summary>
    private uint o_cur_moneyField;
    private uint o_cur_gemstoneField;
    private int o_made_rune_indexField;
    private int o_made_rune_cntField;
    private int o_resultField;

    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public int o_made_rune_index { get { return o_made_rune_indexField; } set { o_made_rune_indexField = value; } }
    public int o_made_rune_cnt { get { return o_made_rune_cntField; } set { o_made_rune_cntField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// Returns a single o_rune_index with its o_cur_rune_count, whereas o_member_rune_cu_10 returns an
/// int array, made_runes, instead.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_member_rune_cu {
    private int o_cur_honor_pointField;
    private uint o_cur_gemstoneField;
    private int o_rune_indexField;
    private int o_cur_rune_countField;
    private int o_resultField;

    public int o_cur_honor_point { get { return o_cur_honor_pointField; } set { o_cur_honor_pointField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public int o_rune_index { get { return o_rune_indexField; } set { o_rune_indexField = value; } }
    public int o_cur_rune_count { get { return o_cur_rune_countField; } set { o_cur_rune_countField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_member_rune_cu_10 {
    private int o_cur_honor_pointField;
    private uint o_cur_gemstoneField;
    /// <summary>
    /// made_runes has no o_ prefix, so its element name is made_runes. It is an int array with the
    /// wrapper-and-int-children encoding and can hold repeated indexes.
    /// </summary>
    private int[] made_runesField;
    private int o_resultField;

    public int o_cur_honor_point { get { return o_cur_honor_pointField; } set { o_cur_honor_pointField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public int[] made_runes { get { return made_runesField; } set { made_runesField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_member_rune_d {
    /// <summary>
    /// An int money value, like o_game_record_add_money_use_gemstone.o_cur_money.
    /// </summary>
    private int o_cur_moneyField;
    private int o_resultField;

    public int o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// Same four int members as o_member_rune_compose, declared in the same order, but a separate type.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_member_rune_evolution {
    private int o_cur_honor_pointField;
    private int o_made_rune_indexField;
    private int o_made_rune_cntField;
    private int o_resultField;

    public int o_cur_honor_point { get { return o_cur_honor_pointField; } set { o_cur_honor_pointField = value; } }
    public int o_made_rune_index { get { return o_made_rune_indexField; } set { o_made_rune_indexField = value; } }
    public int o_made_rune_cnt { get { return o_made_rune_cntField; } set { o_made_rune_cntField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.shopservice.example:7069")]
public class o_member_rune_r {
    /// <summary>
    /// Array of member_rune_info. It is null when the element is absent and zero-length when its
    /// wrapper is empty.
    /// </summary>
    private member_rune_info[] member_rune_listField;
    private int o_resultField;

    public member_rune_info[] member_rune_list { get { return member_rune_listField; } set { member_rune_listField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}
