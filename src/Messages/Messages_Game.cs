// Message types of the Game web service (wsdl pattern).
using System;
using System.Xml.Serialization;

/// <summary>
/// The three values are independent, with no cross-checks. Nothing here keeps seq_no unique or in
/// order, so any ordering of banners must come from the code that fills or reads these objects.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class BannerInfo {
    private int seq_noField;
    /// <summary>
    /// image_url and link_url are plain strings. No parsing or checking happens on set, and null
    /// values drop out of the written XML.
    /// </summary>
    private string image_urlField;
    private string link_urlField;

    public int seq_no { get { return seq_noField; } set { seq_noField = value; } }
    public string image_url { get { return image_urlField; } set { image_urlField = value; } }
    public string link_url { get { return link_urlField; } set { link_urlField = value; } }
}

/// <summary>
/// char_party_info is the item type of o_character_party_r.char_party and uses the same XML
/// namespace as that response. If only one of the two namespaces changed, the nested elements would
/// be skipped as unknown and left at their defaults.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class char_party_info {
    private long char_noField;
    /// <summary>
    /// group_no and slot_no are int here, but the party request types carry them as byte. A value
    /// copied into those requests must fit 0 to 255; for example, an unchecked cast of 256 gives 0.
    /// </summary>
    private int group_noField;
    private int slot_noField;

    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int group_no { get { return group_noField; } set { group_noField = value; } }
    public int slot_no { get { return slot_noField; } set { slot_noField = value; } }
}

/// <summary>
/// char_party_validation_info is the item type of i_character_party_u_v21.party_info. Each entry
/// pairs one slot with one character, but nothing here prevents two entries from naming the same
/// slot or the same char_no.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class char_party_validation_info {
    /// <summary>
    /// slot_no is a byte here and is declared before char_no, while char_party_info uses int and a
    /// different order. Reordering properties can change the element order written on the wire.
    /// </summary>
    private byte slot_noField;
    private long char_noField;
    private int char_indexField;

    public byte slot_no { get { return slot_noField; } set { slot_noField = value; } }
    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
}

/// <summary>
/// character_info_v18 is the item type of o_character_read_v18.character_info_list. It holds one
/// character's numbers and its ultimate_data string, and nothing checks them against each other.
/// Levels and experience are int, while the two enchant levels are byte.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class character_info_v18 {
    private long char_noField;
    private int char_indexField;
    private int char_levelField;
    private int char_expField;
    /// <summary>
    /// enchant_level and enchant_level2 are bytes (0 to 255). Copying them into int fields such as
    /// char_enchant_level_s is always lossless, but copying back needs a range check.
    /// </summary>
    private byte enchant_levelField;
    private int enchant_expField;
    private byte enchant_level2Field;
    /// <summary>
    /// The string is carried unparsed. The same kind of value travels as i_ultimate_data in
    /// i_ultimate_enchant and returns as o_ultimate_data in o_ultimate_enchant, with no format
    /// enforced at any step.
    /// </summary>
    private string ultimate_dataField;

    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
    public int char_level { get { return char_levelField; } set { char_levelField = value; } }
    public int char_exp { get { return char_expField; } set { char_expField = value; } }
    public byte enchant_level { get { return enchant_levelField; } set { enchant_levelField = value; } }
    public int enchant_exp { get { return enchant_expField; } set { enchant_expField = value; } }
    public byte enchant_level2 { get { return enchant_level2Field; } set { enchant_level2Field = value; } }
    public string ultimate_data { get { return ultimate_dataField; } set { ultimate_dataField = value; } }
}

/// <summary>
/// del_char_req is the item type of i_character_delete.del_char, giving three identifying values
/// per entry.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class del_char_req {
    /// <summary>
    /// Each entry carries both char_no and char_index. Nothing here checks that they refer to the
    /// same character, or that the entries in one array differ from each other.
    /// </summary>
    private long char_noField;
    private int char_indexField;
    /// <summary>
    /// char_grade is a byte, so grades stay within 0 to 255.
    /// </summary>
    private byte char_gradeField;

    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
    public byte char_grade { get { return char_gradeField; } set { char_gradeField = value; } }
}

/// <summary>
/// enchant_source is the item type of i_character_enchant_ud.src_list and shares its XML namespace.
/// Its members keep the i_ prefix even though they sit inside a list item.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class enchant_source {
    private int i_char_indexField;
    /// <summary>
    /// i_char_level and i_enchant_level are bytes. A level taken from
    /// character_info_v18.char_level, which is an int, fits only when it is at most 255; an
    /// unchecked cast of 300 would give 44.
    /// </summary>
    private byte i_char_levelField;
    private long i_char_noField;
    private byte i_enchant_levelField;

    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public byte i_char_level { get { return i_char_levelField; } set { i_char_levelField = value; } }
    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public byte i_enchant_level { get { return i_enchant_levelField; } set { i_enchant_levelField = value; } }
}

/// <summary>
/// evolution_character_info is the item type of i_character_evolution_cd.i_char_list and shares
/// that request's XML namespace. Its members drop the i_ prefix that the enclosing request uses.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class evolution_character_info {
    private int char_indexField;
    private long char_noField;
    /// <summary>
    /// Both level values are plain int here, although enchant levels in other types are byte. Any
    /// int, including negatives, serializes unchanged.
    /// </summary>
    private int char_level_sField;
    private int char_enchant_level_sField;

    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int char_level_s { get { return char_level_sField; } set { char_level_sField = value; } }
    public int char_enchant_level_s { get { return char_enchant_level_sField; } set { char_enchant_level_sField = value; } }
}

/// <summary>
/// extraction_elem has exactly the same members as del_char_req but a different XML namespace.
/// Their XML therefore cannot stand in for each other, even though the C# shapes match. It is the
/// item type of i_soul_stone_extraction.extractionList.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class extraction_elem {
    private long char_noField;
    private int char_indexField;
    private byte char_gradeField;

    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
    public byte char_grade { get { return char_gradeField; } set { char_gradeField = value; } }
}

/// <summary>
/// hero_option_value is a flat record of 29 values and the item type of
/// i_hero_option_value_log_c.values. No member depends on another; each value goes out as its own
/// element exactly as set.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class hero_option_value {
    private long i_char_noField;
    private int i_order_noField;
    /// <summary>
    /// i_log_type is a free string. Null removes the element, and no set of allowed values is
    /// enforced.
    /// </summary>
    private string i_log_typeField;
    private int i_char_indexField;
    /// <summary>
    /// Both levels are sbyte (-128 to 127), unlike the byte levels in enchant_source. A level of
    /// 130 cannot be stored; an unchecked cast gives -126.
    /// </summary>
    private sbyte i_char_levelField;
    private sbyte i_char_enchant_levelField;
    /// <summary>
    /// The stat values are all signed int with no bounds, so negative or very large numbers are
    /// written exactly as given.
    /// </summary>
    private int i_hpField;
    private int i_attackpowerField;
    private int i_attackdefensivepowerField;
    private int i_magicpowerField;
    private int i_magicdefensivepowerField;
    private int i_movespeedField;
    private int i_attackspeedField;
    private int i_hp_recoveryPerDamageField;
    private int i_hp_damagereflectionField;
    private int i_criticalField;
    private int i_criticalamprateField;
    private int i_skillcooltimeField;
    private int i_typeskillcastField;
    /// <summary>
    /// The five resist rates and the five type skill blocks that follow use the same element order:
    /// fire, ice, electric, earth and all.
    /// </summary>
    private int i_fireresistrateField;
    private int i_iceresistrateField;
    private int i_electricresistrateField;
    private int i_earthresistrateField;
    private int i_allresistrateField;
    private int i_firetypeskillblockField;
    private int i_icetypeskillblockField;
    private int i_electrictypeskillblockField;
    private int i_earthtypeskillblockField;
    private int i_alltypeskillblockField;

    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public int i_order_no { get { return i_order_noField; } set { i_order_noField = value; } }
    public string i_log_type { get { return i_log_typeField; } set { i_log_typeField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public sbyte i_char_level { get { return i_char_levelField; } set { i_char_levelField = value; } }
    public sbyte i_char_enchant_level { get { return i_char_enchant_levelField; } set { i_char_enchant_levelField = value; } }
    public int i_hp { get { return i_hpField; } set { i_hpField = value; } }
    public int i_attackpower { get { return i_attackpowerField; } set { i_attackpowerField = value; } }
    public int i_attackdefensivepower { get { return i_attackdefensivepowerField; } set { i_attackdefensivepowerField = value; } }
    public int i_magicpower { get { return i_magicpowerField; } set { i_magicpowerField = value; } }
    public int i_magicdefensivepower { get { return i_magicdefensivepowerField; } set { i_magicdefensivepowerField = value; } }
    public int i_movespeed { get { return i_movespeedField; } set { i_movespeedField = value; } }
    public int i_attackspeed { get { return i_attackspeedField; } set { i_attackspeedField = value; } }
    public int i_hp_recoveryPerDamage { get { return i_hp_recoveryPerDamageField; } set { i_hp_recoveryPerDamageField = value; } }
    public int i_hp_damagereflection { get { return i_hp_damagereflectionField; } set { i_hp_damagereflectionField = value; } }
    public int i_critical { get { return i_criticalField; } set { i_criticalField = value; } }
    public int i_criticalamprate { get { return i_criticalamprateField; } set { i_criticalamprateField = value; } }
    public int i_skillcooltime { get { return i_skillcooltimeField; } set { i_skillcooltimeField = value; } }
    public int i_typeskillcast { get { return i_typeskillcastField; } set { i_typeskillcastField = value; } }
    public int i_fireresistrate { get { return i_fireresistrateField; } set { i_fireresistrateField = value; } }
    public int i_iceresistrate { get { return i_iceresistrateField; } set { i_iceresistrateField = value; } }
    public int i_electricresistrate { get { return i_electricresistrateField; } set { i_electricresistrateField = value; } }
    public int i_earthresistrate { get { return i_earthresistrateField; } set { i_earthresistrateField = value; } }
    public int i_allresistrate { get { return i_allresistrateField; } set { i_allresistrateField = value; } }
    public int i_firetypeskillblock { get { return i_firetypeskillblockField; } set { i_firetypeskillblockField = value; } }
    public int i_icetypeskillblock { get { return i_icetypeskillblockField; } set { i_icetypeskillblockField = value; } }
    public int i_electrictypeskillblock { get { return i_electrictypeskillblockField; } set { i_electrictypeskillblockField = value; } }
    public int i_earthtypeskillblock { get { return i_earthtypeskillblockField; } set { i_earthtypeskillblockField = value; } }
    public int i_alltypeskillblock { get { return i_alltypeskillblockField; } set { i_alltypeskillblockField = value; } }
}

/// <summary>
/// i_character_delete sends one user number and an array of del_char_req entries. A null array is
/// left out of the XML. An empty array is written as an empty wrapper and reads back as an empty
/// array, while an absent wrapper reads back as null.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_character_delete {
    private long i_user_noField;
    /// <summary>
    /// Readers must handle both null and zero-length arrays, and duplicates, because the setter
    /// accepts anything.
    /// </summary>
    private del_char_req[] del_charField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public del_char_req[] del_char { get { return del_charField; } set { del_charField = value; } }
}

/// <summary>
/// i_character_enchant_ud names one destination character, its current level and enchant state, a
/// currency_type and a list of source characters. All of these are sent together, and none is
/// checked against another here.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class i_character_enchant_ud {
    private long i_user_noField;
    private long i_dest_char_noField;
    private int i_dest_char_indexField;
    /// <summary>
    /// The destination level and i_enchant_level_s are bytes (0 to 255), while i_enchant_exp_s is
    /// an int. The response type o_character_enchant_ud returns o_enchant_level and o_enchant_exp
    /// as int.
    /// </summary>
    private byte i_dest_char_levelField;
    private byte i_enchant_level_sField;
    private int i_enchant_exp_sField;
    /// <summary>
    /// currency_type is a raw byte with no enum behind it, so any value from 0 to 255 serializes.
    /// </summary>
    private byte currency_typeField;
    /// <summary>
    /// Nothing here stops a source entry from having the same i_char_no as i_dest_char_no, or the
    /// list from being null or empty.
    /// </summary>
    private enchant_source[] src_listField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_dest_char_no { get { return i_dest_char_noField; } set { i_dest_char_noField = value; } }
    public int i_dest_char_index { get { return i_dest_char_indexField; } set { i_dest_char_indexField = value; } }
    public byte i_dest_char_level { get { return i_dest_char_levelField; } set { i_dest_char_levelField = value; } }
    public byte i_enchant_level_s { get { return i_enchant_level_sField; } set { i_enchant_level_sField = value; } }
    public int i_enchant_exp_s { get { return i_enchant_exp_sField; } set { i_enchant_exp_sField = value; } }
    public byte currency_type { get { return currency_typeField; } set { currency_typeField = value; } }
    public enchant_source[] src_list { get { return src_listField; } set { src_listField = value; } }
}

/// <summary>
/// i_character_evolution_cd pairs a user and a currency_type byte with a list of
/// evolution_character_info entries. The response type o_character_evolution_cd returns a single
/// o_char_no and o_char_index rather than a list.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class i_character_evolution_cd {
    private long i_user_noField;
    private byte currency_typeField;
    private evolution_character_info[] i_char_listField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public byte currency_type { get { return currency_typeField; } set { currency_typeField = value; } }
    public evolution_character_info[] i_char_list { get { return i_char_listField; } set { i_char_listField = value; } }
}

/// <summary>
/// i_character_evolution_choice_u has the same four members, with the same types and order, as
/// i_character_soulstone_gacha_choice_u. The XML namespace differs, so the two cannot read each
/// other's XML.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class i_character_evolution_choice_u {
    private long i_user_noField;
    private int i_char_indexField;
    private long i_char_noField;
    /// <summary>
    /// i_choice_no is a byte, so choices are limited to 0 to 255; any value in that range is
    /// accepted.
    /// </summary>
    private byte i_choice_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public byte i_choice_no { get { return i_choice_noField; } set { i_choice_noField = value; } }
}

/// <summary>
/// i_character_evolution_retry_u identifies one character by both its index and its number, plus a
/// consume type. The response type o_character_evolution_retry_u reports two uint balances along
/// with the character.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class i_character_evolution_retry_u {
    private long i_user_noField;
    private int i_char_indexField;
    private long i_char_noField;
    /// <summary>
    /// i_consume_type is a raw byte with no enum, so any value from 0 to 255 passes through.
    /// </summary>
    private byte i_consume_typeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public byte i_consume_type { get { return i_consume_typeField; } set { i_consume_typeField = value; } }
}

/// <summary>
/// i_character_illust_check_u sends a string in i_char_illust_old and a list of character indexes.
/// The response type o_character_illust_check_u returns a string in o_char_illust_new, and neither
/// string is parsed or validated here.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class i_character_illust_check_u {
    private long i_user_noField;
    private string i_char_illust_oldField;
    /// <summary>
    /// char_index_list has no i_ prefix, unlike its neighbours. Element names follow property names
    /// exactly, so the XML must use this spelling. A null list is omitted, and duplicates are
    /// accepted.
    /// </summary>
    private int[] char_index_listField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_char_illust_old { get { return i_char_illust_oldField; } set { i_char_illust_oldField = value; } }
    public int[] char_index_list { get { return char_index_listField; } set { char_index_listField = value; } }
}

/// <summary>
/// i_character_party_d uses a different XML namespace from the other party request types. Its
/// response type o_character_party_d uses that same namespace, so the two must change together.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_character_party_d {
    private long i_user_noField;
    /// <summary>
    /// Slot and group are bytes here, while char_party_info reports them as int.
    /// </summary>
    private byte i_slot_noField;
    private byte i_group_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public byte i_slot_no { get { return i_slot_noField; } set { i_slot_noField = value; } }
    public byte i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
}

/// <summary>
/// i_character_party_group_u carries a group number and two byte values beside it. None has an enum
/// or range check; each byte can be 0 to 255.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_character_party_group_u {
    private long i_user_noField;
    private byte i_group_noField;
    private byte i_main_group_updateField;
    private byte i_monster_group_updateField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public byte i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
    public byte i_main_group_update { get { return i_main_group_updateField; } set { i_main_group_updateField = value; } }
    public byte i_monster_group_update { get { return i_monster_group_updateField; } set { i_monster_group_updateField = value; } }
}

/// <summary>
/// i_character_party_r carries only the user number. The response type o_character_party_r returns
/// the party as an array of char_party_info.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_character_party_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_character_party_swap_u names two character and slot pairs within one group.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_character_party_swap_u {
    private long i_user_noField;
    /// <summary>
    /// Nothing here requires the two characters or the two slots to differ. A swap of slot 3 with
    /// slot 3 serializes just like any other.
    /// </summary>
    private long i_char_no_1Field;
    private byte i_slot_no_1Field;
    private long i_char_no_2Field;
    private byte i_slot_no_2Field;
    private byte i_group_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_char_no_1 { get { return i_char_no_1Field; } set { i_char_no_1Field = value; } }
    public byte i_slot_no_1 { get { return i_slot_no_1Field; } set { i_slot_no_1Field = value; } }
    public long i_char_no_2 { get { return i_char_no_2Field; } set { i_char_no_2Field = value; } }
    public byte i_slot_no_2 { get { return i_slot_no_2Field; } set { i_slot_no_2Field = value; } }
    public byte i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
}

/// <summary>
/// i_character_party_u_v21 names one character, its slot, group and index, and also carries a
/// party_info array of char_party_validation_info. That gives the request a second description of
/// the party alongside the single character, with nothing here checking that the two agree.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_character_party_u_v21 {
    private long i_user_noField;
    private long i_char_noField;
    private byte i_slot_noField;
    private byte i_group_noField;
    private int i_char_indexField;
    /// <summary>
    /// Null makes the party_info element disappear, and an empty array reads back as zero length.
    /// Readers must treat both as possible.
    /// </summary>
    private char_party_validation_info[] party_infoField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public byte i_slot_no { get { return i_slot_noField; } set { i_slot_noField = value; } }
    public byte i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public char_party_validation_info[] party_info { get { return party_infoField; } set { party_infoField = value; } }
}

/// <summary>
/// i_character_random_levelexp_u sends a character's current level and experience as i_char_level_s
/// and i_char_exp_s. The response type o_character_random_levelexp_u returns o_char_level_e and
/// o_char_exp_e, both int, together with a uint gemstone balance.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_character_random_levelexp_u {
    private long i_user_noField;
    private long i_char_noField;
    private int i_char_indexField;
    private int i_char_level_sField;
    private int i_char_exp_sField;
    /// <summary>
    /// i_enchant_level2 is a byte here, while o_character_transcendence_ud reports
    /// o_enchant_level2_e as int. Values above 255 cannot be sent back through this field.
    /// </summary>
    private byte i_enchant_level2Field;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public int i_char_level_s { get { return i_char_level_sField; } set { i_char_level_sField = value; } }
    public int i_char_exp_s { get { return i_char_exp_sField; } set { i_char_exp_sField = value; } }
    public byte i_enchant_level2 { get { return i_enchant_level2Field; } set { i_enchant_level2Field = value; } }
}

/// <summary>
/// i_character_read carries only the user number. The response type o_character_read_v18 returns
/// every character as a character_info_v18 array plus o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_character_read {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_character_soulstone_gacha_choice_u matches i_character_evolution_choice_u member for member
/// but sits in another XML namespace. The response type o_character_soulstone_gacha_choice_u echoes
/// a char_no and char_index.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class i_character_soulstone_gacha_choice_u {
    private long i_user_noField;
    private int i_char_indexField;
    private long i_char_noField;
    private byte i_choice_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public byte i_choice_no { get { return i_choice_noField; } set { i_choice_noField = value; } }
}

/// <summary>
/// i_character_transcendence_ud sends a destination character and one source character, each as a
/// number and index pair, plus a currency_type byte. It shares its XML namespace with
/// o_character_transcendence_ud.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_character_transcendence_ud {
    private long i_user_noField;
    private long i_dest_char_noField;
    private int i_dest_char_indexField;
    private byte i_dest_char_levelField;
    /// <summary>
    /// This byte carries the destination's current second enchant level. The response returns
    /// o_enchant_level2_e as an int.
    /// </summary>
    private byte i_enchant_level2_sField;
    private long i_src_char_noField;
    private int i_src_char_indexField;
    private byte currency_typeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_dest_char_no { get { return i_dest_char_noField; } set { i_dest_char_noField = value; } }
    public int i_dest_char_index { get { return i_dest_char_indexField; } set { i_dest_char_indexField = value; } }
    public byte i_dest_char_level { get { return i_dest_char_levelField; } set { i_dest_char_levelField = value; } }
    public byte i_enchant_level2_s { get { return i_enchant_level2_sField; } set { i_enchant_level2_sField = value; } }
    public long i_src_char_no { get { return i_src_char_noField; } set { i_src_char_noField = value; } }
    public int i_src_char_index { get { return i_src_char_indexField; } set { i_src_char_indexField = value; } }
    public byte currency_type { get { return currency_typeField; } set { currency_typeField = value; } }
}

/// <summary>
/// i_debug_reset_point has no members, so it always serializes as an empty element. Any child
/// elements in incoming XML are skipped as unknown.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class i_debug_reset_point {

}

/// <summary>
/// i_game_attribute_round_end closes a round with the game number, cleared stage, two sbyte
/// counters, the xhash string and the elapsed seconds. Every value is sent exactly as set, with no
/// checks.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class i_game_attribute_round_end {
    private long i_game_noField;
    private long i_user_noField;
    private int i_cleared_stageField;
    /// <summary>
    /// Both counters are sbyte, so they can hold at most 127. A count of 128 cannot be stored, and
    /// an unchecked cast turns it into -128.
    /// </summary>
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    /// <summary>
    /// xhash is passed along as an uninterpreted string, and null drops the element.
    /// </summary>
    private string xhashField;
    /// <summary>
    /// i_play_real_sec is a plain int. No conversion is done here; it is written exactly as set.
    /// </summary>
    private int i_play_real_secField;

    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_cleared_stage { get { return i_cleared_stageField; } set { i_cleared_stageField = value; } }
    public sbyte i_auto_battle_cnt { get { return i_auto_battle_cntField; } set { i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return i_auto_skill_cntField; } set { i_auto_skill_cntField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
    public int i_play_real_sec { get { return i_play_real_secField; } set { i_play_real_secField = value; } }
}

/// <summary>
/// i_game_attribute_round_start lists the buffs and characters chosen for a round together with
/// group, mission and flags. The matching response type o_game_attribute_round_start returns
/// o_game_no as a long, the same type that i_game_attribute_round_end takes as i_game_no.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class i_game_attribute_round_start {
    private byte use_gemstoneField;
    private long i_user_noField;
    private int i_mission_indexField;
    /// <summary>
    /// The buff list is an int array. A null list is omitted, an empty one reads back as zero
    /// length, and duplicate ids are accepted.
    /// </summary>
    private int[] i_used_buff_listField;
    private int i_group_noField;
    private used_char_info[] i_used_char_listField;
    /// <summary>
    /// i_vip_grade is a byte, limited to 0 to 255.
    /// </summary>
    private byte i_vip_gradeField;

    public byte use_gemstone { get { return use_gemstoneField; } set { use_gemstoneField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
    public int[] i_used_buff_list { get { return i_used_buff_listField; } set { i_used_buff_listField = value; } }
    public int i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
    public used_char_info[] i_used_char_list { get { return i_used_char_listField; } set { i_used_char_listField = value; } }
    public byte i_vip_grade { get { return i_vip_gradeField; } set { i_vip_gradeField = value; } }
}

/// <summary>
/// i_game_event_dungeon_round_end is like the other round-end types but adds the mission index, a
/// revival count and two int amounts, i_money and i_play_coin.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_event_dungeon_round_end {
    private int i_group_noField;
    private long i_game_noField;
    private long i_user_noField;
    private int i_cleared_stageField;
    private int i_mission_indexField;
    private string xhashField;
    private sbyte i_revival_cntField;
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_play_real_secField;
    /// <summary>
    /// i_money and i_play_coin are signed int, while the response reports o_remain_event_coin as
    /// int too. Negative amounts are therefore representable and are not rejected here.
    /// </summary>
    private int i_moneyField;
    private int i_play_coinField;

    public int i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_cleared_stage { get { return i_cleared_stageField; } set { i_cleared_stageField = value; } }
    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
    public sbyte i_revival_cnt { get { return i_revival_cntField; } set { i_revival_cntField = value; } }
    public sbyte i_auto_battle_cnt { get { return i_auto_battle_cntField; } set { i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return i_auto_skill_cntField; } set { i_auto_skill_cntField = value; } }
    public int i_play_real_sec { get { return i_play_real_secField; } set { i_play_real_secField = value; } }
    public int i_money { get { return i_moneyField; } set { i_moneyField = value; } }
    public int i_play_coin { get { return i_play_coinField; } set { i_play_coinField = value; } }
}

/// <summary>
/// i_game_event_dungeon_round_start carries i_event_key as a long, the same type
/// o_ReadEventDungeonInfo returns in event_key. It also sends i_cur_event_coin beside the usual
/// buff and character lists.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_event_dungeon_round_start {
    private byte use_gemstoneField;
    private long i_event_keyField;
    private long i_user_noField;
    private int i_mission_indexField;
    private int[] i_used_buff_listField;
    private int i_group_noField;
    private used_char_info[] i_used_char_listField;
    private int i_cur_event_coinField;

    public byte use_gemstone { get { return use_gemstoneField; } set { use_gemstoneField = value; } }
    public long i_event_key { get { return i_event_keyField; } set { i_event_keyField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
    public int[] i_used_buff_list { get { return i_used_buff_listField; } set { i_used_buff_listField = value; } }
    public int i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
    public used_char_info[] i_used_char_list { get { return i_used_char_listField; } set { i_used_char_listField = value; } }
    public int i_cur_event_coin { get { return i_cur_event_coinField; } set { i_cur_event_coinField = value; } }
}

/// <summary>
/// i_game_event_r has no members and always serializes as an empty element. The response type
/// o_game_event_r returns the period_event array.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_event_r {

}

/// <summary>
/// i_game_mission_clear_info_read is an empty request in its own XML namespace. Its response type
/// o_game_mission_clear_info_read_v18 uses that same namespace and returns an int array.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class i_game_mission_clear_info_read {

}

/// <summary>
/// i_game_pig_round_end closes a round. It adds i_vip_grade and i_revival_cnt to the fields shared
/// by the other round-end types.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_pig_round_end {
    private long i_game_noField;
    private long i_user_noField;
    private int i_cleared_stageField;
    private string xhashField;
    private byte i_vip_gradeField;
    /// <summary>
    /// All three counters are sbyte and can hold at most 127. Larger counts must be capped before
    /// they are assigned.
    /// </summary>
    private sbyte i_revival_cntField;
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_play_real_secField;

    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_cleared_stage { get { return i_cleared_stageField; } set { i_cleared_stageField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
    public byte i_vip_grade { get { return i_vip_gradeField; } set { i_vip_gradeField = value; } }
    public sbyte i_revival_cnt { get { return i_revival_cntField; } set { i_revival_cntField = value; } }
    public sbyte i_auto_battle_cnt { get { return i_auto_battle_cntField; } set { i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return i_auto_skill_cntField; } set { i_auto_skill_cntField = value; } }
    public int i_play_real_sec { get { return i_play_real_secField; } set { i_play_real_secField = value; } }
}

/// <summary>
/// Unlike the attribute, tower and wave start types, i_game_pig_round_start has no use_gemstone
/// member. The XML for this round type never carries that flag.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_pig_round_start {
    private long i_user_noField;
    private int i_mission_indexField;
    private int[] i_used_buff_listField;
    private byte i_vip_gradeField;
    private int i_group_noField;
    private used_char_info[] i_used_char_listField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
    public int[] i_used_buff_list { get { return i_used_buff_listField; } set { i_used_buff_listField = value; } }
    public byte i_vip_grade { get { return i_vip_gradeField; } set { i_vip_gradeField = value; } }
    public int i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
    public used_char_info[] i_used_char_list { get { return i_used_char_listField; } set { i_used_char_listField = value; } }
}

/// <summary>
/// i_game_play_board_r carries only the user number. The response type o_game_play_board_r returns
/// a play_board array.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_play_board_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_game_record_friendship_point_u sends only a user number. The response type
/// o_game_record_friendship_point_u returns the current friendship point as a signed int.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_record_friendship_point_u {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_game_record_historyflags_u sends the flags as one string. Nothing here parses, sizes or checks
/// it, and the response returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_record_historyflags_u {
    private long i_user_noField;
    private string i_history_flagsField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_history_flags { get { return i_history_flagsField; } set { i_history_flagsField = value; } }
}

/// <summary>
/// i_game_record_rank_reset_u sends only the user number. The response type
/// o_game_record_rank_reset_u returns nine separate int values.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_record_rank_reset_u {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_game_record_ranking_reward_c selects the reward by a free string in i_reward_type, with no
/// fixed set of allowed values. A null type drops the element.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_record_ranking_reward_c {
    private long i_user_noField;
    private string i_reward_typeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_reward_type { get { return i_reward_typeField; } set { i_reward_typeField = value; } }
}

/// <summary>
/// i_game_round_reward_v25 sends the mission, game and user numbers together with xhash and the
/// cleared stage. No relation between them is checked here.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class i_game_round_reward_v25 {
    private int i_mission_indexField;
    private long i_game_noField;
    private long i_user_noField;
    private string xhashField;
    private int i_cleared_stageField;

    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
    public int i_cleared_stage { get { return i_cleared_stageField; } set { i_cleared_stageField = value; } }
}

/// <summary>
/// i_game_skill_max_damage_log_c records one game's start time with a list of skill_max_damage
/// entries.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_skill_max_damage_log_c {
    private long i_game_noField;
    private long i_user_noField;
    /// <summary>
    /// An unset DateTime is DateTime.MinValue and is still written, because value types are never
    /// omitted. The value's Kind decides whether an offset or Z appears in the text.
    /// </summary>
    private System.DateTime i_game_start_timeField;
    private skill_max_damage[] valuesField;

    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public System.DateTime i_game_start_time { get { return i_game_start_timeField; } set { i_game_start_timeField = value; } }
    public skill_max_damage[] values { get { return valuesField; } set { valuesField = value; } }
}

/// <summary>
/// i_game_tower_round_end declares i_cleared_stage before i_user_no, an order different from the
/// other round-end types. Only declaration order distinguishes the two, since the element names are
/// the same.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_tower_round_end {
    private long i_game_noField;
    private int i_cleared_stageField;
    private long i_user_noField;
    private string xhashField;
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_play_real_secField;

    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public int i_cleared_stage { get { return i_cleared_stageField; } set { i_cleared_stageField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
    public sbyte i_auto_battle_cnt { get { return i_auto_battle_cntField; } set { i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return i_auto_skill_cntField; } set { i_auto_skill_cntField = value; } }
    public int i_play_real_sec { get { return i_play_real_secField; } set { i_play_real_secField = value; } }
}

/// <summary>
/// i_game_tower_round_start has the same members as i_game_attribute_round_start, declared in a
/// different order. The XML namespace also differs, so one type's XML does not deserialize into the
/// other.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_game_tower_round_start {
    private long i_user_noField;
    private int i_mission_indexField;
    private int[] i_used_buff_listField;
    private int i_group_noField;
    private byte use_gemstoneField;
    private used_char_info[] i_used_char_listField;
    private byte i_vip_gradeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
    public int[] i_used_buff_list { get { return i_used_buff_listField; } set { i_used_buff_listField = value; } }
    public int i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
    public byte use_gemstone { get { return use_gemstoneField; } set { use_gemstoneField = value; } }
    public used_char_info[] i_used_char_list { get { return i_used_char_listField; } set { i_used_char_listField = value; } }
    public byte i_vip_grade { get { return i_vip_gradeField; } set { i_vip_gradeField = value; } }
}

/// <summary>
/// i_game_wave_round_end_v20 carries three rank-point values and a string beside the usual
/// round-end fields. The three rank points are independent, so values such as 100, 20 and 50
/// serialize unchanged, with no check that the third equals the sum of the first two.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class i_game_wave_round_end_v20 {
    private long i_user_noField;
    private long i_game_noField;
    /// <summary>
    /// i_cleared_stage is a byte here (0 to 255) but an int in the other round-end types. An
    /// unchecked cast of 300 would give 44.
    /// </summary>
    private byte i_cleared_stageField;
    private int i_cur_rank_pointField;
    private int i_add_honor_pointField;
    private int i_now_rank_pointField;
    /// <summary>
    /// i_pub_data is an uninterpreted string, and null drops the element.
    /// </summary>
    private string i_pub_dataField;
    private string xhashField;
    private int i_last_stage_noField;
    private sbyte i_revival_cntField;
    /// <summary>
    /// The potion count is an sbyte like the other counters, so it holds at most 127.
    /// </summary>
    private sbyte i_hp_potion_cntField;
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_play_real_secField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public byte i_cleared_stage { get { return i_cleared_stageField; } set { i_cleared_stageField = value; } }
    public int i_cur_rank_point { get { return i_cur_rank_pointField; } set { i_cur_rank_pointField = value; } }
    public int i_add_honor_point { get { return i_add_honor_pointField; } set { i_add_honor_pointField = value; } }
    public int i_now_rank_point { get { return i_now_rank_pointField; } set { i_now_rank_pointField = value; } }
    public string i_pub_data { get { return i_pub_dataField; } set { i_pub_dataField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
    public int i_last_stage_no { get { return i_last_stage_noField; } set { i_last_stage_noField = value; } }
    public sbyte i_revival_cnt { get { return i_revival_cntField; } set { i_revival_cntField = value; } }
    public sbyte i_hp_potion_cnt { get { return i_hp_potion_cntField; } set { i_hp_potion_cntField = value; } }
    public sbyte i_auto_battle_cnt { get { return i_auto_battle_cntField; } set { i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return i_auto_skill_cntField; } set { i_auto_skill_cntField = value; } }
    public int i_play_real_sec { get { return i_play_real_secField; } set { i_play_real_secField = value; } }
}

/// <summary>
/// i_game_wave_round_start_v25 adds xhash and use_quickstart to the usual round-start fields.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class i_game_wave_round_start_v25 {
    private long i_user_noField;
    private int i_mission_indexField;
    /// <summary>
    /// i_group_no is a byte here but an int in the attribute, tower, pig and event start types, so
    /// only groups 0 to 255 can be sent.
    /// </summary>
    private byte i_group_noField;
    private int[] i_used_buff_listField;
    private byte use_gemstoneField;
    private used_char_info[] i_used_char_listField;
    private string xhashField;
    /// <summary>
    /// use_quickstart is a byte with no enum behind it, so any value from 0 to 255 passes through.
    /// </summary>
    private byte use_quickstartField;
    private byte i_vip_gradeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
    public byte i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
    public int[] i_used_buff_list { get { return i_used_buff_listField; } set { i_used_buff_listField = value; } }
    public byte use_gemstone { get { return use_gemstoneField; } set { use_gemstoneField = value; } }
    public used_char_info[] i_used_char_list { get { return i_used_char_listField; } set { i_used_char_listField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
    public byte use_quickstart { get { return use_quickstartField; } set { use_quickstartField = value; } }
    public byte i_vip_grade { get { return i_vip_gradeField; } set { i_vip_gradeField = value; } }
}

/// <summary>
/// i_get_and_update_wave_ranking has no i_user_no. It identifies the player by a long i_user_idx
/// and an int i_ssn, and sends a nickname, cleared stage and ranking parameters. The response
/// returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_get_and_update_wave_ranking {
    private int i_ssnField;
    private string i_nick_nameField;
    private int i_cleared_stageField;
    private long i_user_idxField;
    /// <summary>
    /// Element names follow property names case-sensitively, so the XML must spell i_rankName with
    /// exactly this capitalisation.
    /// </summary>
    private string i_rankNameField;
    private int i_periodField;
    /// <summary>
    /// i_period, i_size and i_sub_index are signed int with no bounds, so zero or negative values
    /// are sent as given.
    /// </summary>
    private int i_sizeField;
    private int i_sub_indexField;
    private used_char_info[] i_used_char_listField;

    public int i_ssn { get { return i_ssnField; } set { i_ssnField = value; } }
    public string i_nick_name { get { return i_nick_nameField; } set { i_nick_nameField = value; } }
    public int i_cleared_stage { get { return i_cleared_stageField; } set { i_cleared_stageField = value; } }
    public long i_user_idx { get { return i_user_idxField; } set { i_user_idxField = value; } }
    public string i_rankName { get { return i_rankNameField; } set { i_rankNameField = value; } }
    public int i_period { get { return i_periodField; } set { i_periodField = value; } }
    public int i_size { get { return i_sizeField; } set { i_sizeField = value; } }
    public int i_sub_index { get { return i_sub_indexField; } set { i_sub_indexField = value; } }
    public used_char_info[] i_used_char_list { get { return i_used_char_listField; } set { i_used_char_listField = value; } }
}

/// <summary>
/// i_get_game_attribute_data sends only the user number. The response type
/// o_get_game_attribute_data returns a single byte o_day_of_week plus o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class i_get_game_attribute_data {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_hero_option_value_log_c records one game's start time, a use type string and a list of
/// hero_option_value records.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_hero_option_value_log_c {
    private long i_game_noField;
    private long i_user_noField;
    /// <summary>
    /// As with other DateTime members, an unset i_start_time is DateTime.MinValue and is still
    /// written.
    /// </summary>
    private System.DateTime i_start_timeField;
    private string i_use_typeField;
    private hero_option_value[] valuesField;

    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public System.DateTime i_start_time { get { return i_start_timeField; } set { i_start_timeField = value; } }
    public string i_use_type { get { return i_use_typeField; } set { i_use_typeField = value; } }
    public hero_option_value[] values { get { return valuesField; } set { valuesField = value; } }
}

/// <summary>
/// i_member_use_gemstone_for_potion carries two longs. The response type
/// o_member_use_gemstone_for_potion returns the remaining gemstones as a uint.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_member_use_gemstone_for_potion {
    private long i_user_noField;
    private long i_game_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_nick_name_check {
    private long i_user_noField;
    /// <summary>
    /// i_nick_name is sent as is. Nothing here checks its length, characters or uniqueness, and
    /// null drops the element.
    /// </summary>
    private string i_nick_nameField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_nick_name { get { return i_nick_nameField; } set { i_nick_nameField = value; } }
}

/// <summary>
/// i_popup_event_log_c takes a snapshot of a player's numbers, with a popup id, condition, result
/// and position, a mission and a transaction number, for one popup event. All members are
/// independent values.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_popup_event_log_c {
    private long i_user_noField;
    private int i_user_levelField;
    private int i_user_expField;
    private int i_max_stage_noField;
    /// <summary>
    /// The balances here are signed int, while the response types report gemstone and money as
    /// uint. Converting -1 with an unchecked cast into uint yields 4294967295.
    /// </summary>
    private int i_play_coinField;
    private int i_friendship_pointField;
    private int i_honor_pointField;
    private int i_gemstoneField;
    private int i_moneyField;
    /// <summary>
    /// An unset open time is DateTime.MinValue and is still written.
    /// </summary>
    private System.DateTime i_popup_event_open_timeField;
    private string i_popup_event_idField;
    private int i_popup_open_conditionField;
    private int i_popup_open_resultField;
    private int i_popup_open_positionField;
    private int i_mission_indexField;
    /// <summary>
    /// i_tran_no is a long, and no uniqueness is checked here.
    /// </summary>
    private long i_tran_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
    public int i_user_exp { get { return i_user_expField; } set { i_user_expField = value; } }
    public int i_max_stage_no { get { return i_max_stage_noField; } set { i_max_stage_noField = value; } }
    public int i_play_coin { get { return i_play_coinField; } set { i_play_coinField = value; } }
    public int i_friendship_point { get { return i_friendship_pointField; } set { i_friendship_pointField = value; } }
    public int i_honor_point { get { return i_honor_pointField; } set { i_honor_pointField = value; } }
    public int i_gemstone { get { return i_gemstoneField; } set { i_gemstoneField = value; } }
    public int i_money { get { return i_moneyField; } set { i_moneyField = value; } }
    public System.DateTime i_popup_event_open_time { get { return i_popup_event_open_timeField; } set { i_popup_event_open_timeField = value; } }
    public string i_popup_event_id { get { return i_popup_event_idField; } set { i_popup_event_idField = value; } }
    public int i_popup_open_condition { get { return i_popup_open_conditionField; } set { i_popup_open_conditionField = value; } }
    public int i_popup_open_result { get { return i_popup_open_resultField; } set { i_popup_open_resultField = value; } }
    public int i_popup_open_position { get { return i_popup_open_positionField; } set { i_popup_open_positionField = value; } }
    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
    public long i_tran_no { get { return i_tran_noField; } set { i_tran_noField = value; } }
}

/// <summary>
/// i_soul_stone_extraction sends a user number and an extraction_elem list. The response type
/// o_soul_stone_extraction reports o_current_soul_stone as int.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class i_soul_stone_extraction {
    private long i_user_noField;
    private extraction_elem[] extractionListField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public extraction_elem[] extractionList { get { return extractionListField; } set { extractionListField = value; } }
}

/// <summary>
/// i_soul_stone_gacha pairs a byte step with a list of selectHero_elem entries. The response type
/// o_soul_stone_gacha reports o_current_soul_stone as a uint, unlike the int in
/// o_soul_stone_extraction.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class i_soul_stone_gacha {
    private long i_user_noField;
    /// <summary>
    /// i_step is a byte (0 to 255), and nothing here checks it against the length of
    /// selectHeroList.
    /// </summary>
    private byte i_stepField;
    private selectHero_elem[] selectHeroListField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public byte i_step { get { return i_stepField; } set { i_stepField = value; } }
    public selectHero_elem[] selectHeroList { get { return selectHeroListField; } set { selectHeroListField = value; } }
}

/// <summary>
/// i_soul_stone_gacha_retry_u carries a step plus one character's number and index. The response
/// type o_soul_stone_gacha_retry_u returns o_current_gemstone as a uint.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class i_soul_stone_gacha_retry_u {
    private long i_user_noField;
    private byte i_stepField;
    private long i_char_noField;
    private int i_char_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public byte i_step { get { return i_stepField; } set { i_stepField = value; } }
    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
}

/// <summary>
/// i_tutorial_round_end_log_c takes i_game_no as a long, the same type o_tutorial_round_start_log_c
/// returns in o_game_no.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_tutorial_round_end_log_c {
    private long i_user_noField;
    private long i_game_noField;
    /// <summary>
    /// i_end_type is a free string with no fixed values, and null drops the element.
    /// </summary>
    private string i_end_typeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public string i_end_type { get { return i_end_typeField; } set { i_end_typeField = value; } }
}

/// <summary>
/// i_tutorial_round_start_log_c carries only the user number. Its response is the one log response
/// shown that returns a game number as well as o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_tutorial_round_start_log_c {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_ultimate_crush pairs a user number with a list of ultimate_crush_elem entries. The response
/// type o_ultimate_crush reports six int totals.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_ultimate_crush {
    private long i_user_noField;
    private ultimate_crush_elem[] crushListField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public ultimate_crush_elem[] crushList { get { return crushListField; } set { crushListField = value; } }
}

/// <summary>
/// i_ultimate_enchant names one character and sends three bytes together with the i_ultimate_data
/// string. The response type o_ultimate_enchant returns five int totals and a new o_ultimate_data
/// string.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_ultimate_enchant {
    private long i_user_noField;
    private long i_char_noField;
    private int i_char_indexField;
    /// <summary>
    /// i_is_enchant, i_enchant_level and i_enchant_type are raw bytes with no enum, so each accepts
    /// any value from 0 to 255.
    /// </summary>
    private byte i_is_enchantField;
    private byte i_enchant_levelField;
    private byte i_enchant_typeField;
    private string i_ultimate_dataField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public byte i_is_enchant { get { return i_is_enchantField; } set { i_is_enchantField = value; } }
    public byte i_enchant_level { get { return i_enchant_levelField; } set { i_enchant_levelField = value; } }
    public byte i_enchant_type { get { return i_enchant_typeField; } set { i_enchant_typeField = value; } }
    public string i_ultimate_data { get { return i_ultimate_dataField; } set { i_ultimate_dataField = value; } }
}

/// <summary>
/// i_user_level_extention_reset carries the spend as an int i_use_gemstone, while the response
/// returns the balance as uint o_cur_gemstone.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class i_user_level_extention_reset {
    private long i_user_noField;
    private int i_use_gemstoneField;
    /// <summary>
    /// i_user_level is a short, so it can hold -32768 to 32767. This is narrower than the uint
    /// o_user_level in o_game_wave_round_start_v25.
    /// </summary>
    private short i_user_levelField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_use_gemstone { get { return i_use_gemstoneField; } set { i_use_gemstoneField = value; } }
    public short i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
}

/// <summary>
/// i_user_level_extention_use sends a list of user_level_extention_info entries, each pairing an
/// index with a count. The response type o_user_level_extention_use returns three int point totals.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class i_user_level_extention_use {
    private long i_user_noField;
    private user_level_extention_info[] infosField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public user_level_extention_info[] infos { get { return infosField; } set { infosField = value; } }
}

/// <summary>
/// i_wave_round_end_u uses i_revive_cnt, not i_revival_cnt as in other round-end types. Element
/// names follow property names, so the two spellings never bind to each other's XML.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class i_wave_round_end_u {
    private long i_user_noField;
    private long i_game_noField;
    private byte i_stage_noField;
    private byte i_cleared_stageField;
    /// <summary>
    /// i_add_honor_point is a uint here but an int in i_game_wave_round_end_v20. Negative honor
    /// changes cannot be sent through this type.
    /// </summary>
    private uint i_add_honor_pointField;
    private sbyte i_revive_cntField;
    private sbyte i_hp_potion_cntField;
    /// <summary>
    /// An unset start time serializes as DateTime.MinValue.
    /// </summary>
    private System.DateTime i_game_start_timeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public byte i_stage_no { get { return i_stage_noField; } set { i_stage_noField = value; } }
    public byte i_cleared_stage { get { return i_cleared_stageField; } set { i_cleared_stageField = value; } }
    public uint i_add_honor_point { get { return i_add_honor_pointField; } set { i_add_honor_pointField = value; } }
    public sbyte i_revive_cnt { get { return i_revive_cntField; } set { i_revive_cntField = value; } }
    public sbyte i_hp_potion_cnt { get { return i_hp_potion_cntField; } set { i_hp_potion_cntField = value; } }
    public System.DateTime i_game_start_time { get { return i_game_start_timeField; } set { i_game_start_timeField = value; } }
}

/// <summary>
/// i_wave_round_start_u names the game, stage and start time for a wave round. Its response type
/// o_wave_round_start_u returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class i_wave_round_start_u {
    private long i_user_noField;
    private long i_game_noField;
    private byte i_stage_noField;
    private System.DateTime i_game_start_timeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public byte i_stage_no { get { return i_stage_noField; } set { i_stage_noField = value; } }
    public System.DateTime i_game_start_time { get { return i_game_start_timeField; } set { i_game_start_timeField = value; } }
}

/// <summary>
/// o_ReadEventDungeonInfo has a mixed-case name and three members without the o_ prefix. Element
/// names follow these spellings exactly.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class o_ReadEventDungeonInfo {
    /// <summary>
    /// The bool accepts xs:boolean text, so true, false, 1 and 0 all deserialize.
    /// </summary>
    private bool is_activeField;
    private long event_keyField;
    /// <summary>
    /// remain_sec is a signed int, and nothing prevents it from being negative.
    /// </summary>
    private int remain_secField;
    private int o_resultField;

    public bool is_active { get { return is_activeField; } set { is_activeField = value; } }
    public long event_key { get { return event_keyField; } set { event_keyField = value; } }
    public int remain_sec { get { return remain_secField; } set { remain_secField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_delete reports o_current_money as a signed int, where most other responses use uint
/// for money.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_character_delete {
    private int o_current_moneyField;
    private int o_resultField;

    public int o_current_money { get { return o_current_moneyField; } set { o_current_moneyField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_enchant_ud returns the two balances as uint and the new enchant level, experience
/// and a success grade as int.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class o_character_enchant_ud {
    /// <summary>
    /// o_char_no lets the caller match the result to i_dest_char_no, since both are long.
    /// </summary>
    private long o_char_noField;
    private uint o_cur_gemstoneField;
    private uint o_current_moneyField;
    private int o_enchant_levelField;
    private int o_enchant_expField;
    private int o_success_gradeField;
    private int o_resultField;

    public long o_char_no { get { return o_char_noField; } set { o_char_noField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public uint o_current_money { get { return o_current_moneyField; } set { o_current_moneyField = value; } }
    public int o_enchant_level { get { return o_enchant_levelField; } set { o_enchant_levelField = value; } }
    public int o_enchant_exp { get { return o_enchant_expField; } set { o_enchant_expField = value; } }
    public int o_success_grade { get { return o_success_gradeField; } set { o_success_gradeField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_evolution_cd returns two uint balances and a single character number and index, even
/// though the request sent a list.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class o_character_evolution_cd {
    private uint o_cur_gemstoneField;
    private uint o_current_moneyField;
    private long o_char_noField;
    private int o_char_indexField;
    private int o_resultField;

    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public uint o_current_money { get { return o_current_moneyField; } set { o_current_moneyField = value; } }
    public long o_char_no { get { return o_char_noField; } set { o_char_noField = value; } }
    public int o_char_index { get { return o_char_indexField; } set { o_char_indexField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_evolution_choice_u returns one character number and index with o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class o_character_evolution_choice_u {
    private long o_char_noField;
    private int o_char_indexField;
    private int o_resultField;

    public long o_char_no { get { return o_char_noField; } set { o_char_noField = value; } }
    public int o_char_index { get { return o_char_indexField; } set { o_char_indexField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_evolution_retry_u reports gemstones and a ticket count as uint, alongside the
/// character.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class o_character_evolution_retry_u {
    private uint o_cur_gemstoneField;
    private uint o_cur_rand_evolution_ticketField;
    private long o_char_noField;
    private int o_char_indexField;
    private int o_resultField;

    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public uint o_cur_rand_evolution_ticket { get { return o_cur_rand_evolution_ticketField; } set { o_cur_rand_evolution_ticketField = value; } }
    public long o_char_no { get { return o_char_noField; } set { o_char_noField = value; } }
    public int o_char_index { get { return o_char_indexField; } set { o_char_indexField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_illust_check_u returns the new string unparsed, and null drops the element.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class o_character_illust_check_u {
    private string o_char_illust_newField;
    private int o_resultField;

    public string o_char_illust_new { get { return o_char_illust_newField; } set { o_char_illust_newField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_levelexp_u has only an o_result and shares its XML namespace with the transcendence
/// and party_d types.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_character_levelexp_u {
    /// <summary>
    /// As in every response here, a missing o_result element deserializes as 0 and cannot be told
    /// apart from an explicit 0.
    /// </summary>
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_party_d returns only o_result, in the same XML namespace as i_character_party_d.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_character_party_d {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_party_group_u returns only o_result, with the same defaulting behaviour.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_character_party_group_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_party_r returns the party as a char_party_info array, which may be null, empty or
/// contain several entries per group.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_character_party_r {
    private char_party_info[] char_partyField;
    private int o_resultField;

    public char_party_info[] char_party { get { return char_partyField; } set { char_partyField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_party_swap_u returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_character_party_swap_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_party_u returns only o_result; its name has no v21 suffix.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_character_party_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_random_levelexp_u returns the remaining gemstones as a uint and the resulting level
/// and experience as int.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_character_random_levelexp_u {
    private long o_char_noField;
    private uint o_remain_gemstoneField;
    private int o_char_level_eField;
    private int o_char_exp_eField;
    private int o_resultField;

    public long o_char_no { get { return o_char_noField; } set { o_char_noField = value; } }
    public uint o_remain_gemstone { get { return o_remain_gemstoneField; } set { o_remain_gemstoneField = value; } }
    public int o_char_level_e { get { return o_char_level_eField; } set { o_char_level_eField = value; } }
    public int o_char_exp_e { get { return o_char_exp_eField; } set { o_char_exp_eField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_read_v18 returns a list of character_info_v18 entries. A null list is omitted, and
/// an empty one reads back as zero length.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_character_read_v18 {
    private character_info_v18[] character_info_listField;
    private int o_resultField;

    public character_info_v18[] character_info_list { get { return character_info_listField; } set { character_info_listField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_soulstone_gacha_choice_u returns the chosen character's number and index with
/// o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class o_character_soulstone_gacha_choice_u {
    private long o_char_noField;
    private int o_char_indexField;
    private int o_resultField;

    public long o_char_no { get { return o_char_noField; } set { o_char_noField = value; } }
    public int o_char_index { get { return o_char_indexField; } set { o_char_indexField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_character_transcendence_ud returns two uint balances and the new second enchant level as int.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_character_transcendence_ud {
    private uint o_cur_gemstoneField;
    private uint o_current_moneyField;
    private int o_enchant_level2_eField;
    private int o_resultField;

    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public uint o_current_money { get { return o_current_moneyField; } set { o_current_moneyField = value; } }
    public int o_enchant_level2_e { get { return o_enchant_level2_eField; } set { o_enchant_level2_eField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_debug_reset_point answers the empty request with only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class o_debug_reset_point {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_attribute_round_end returns before and after pairs for a ulong score and four int points.
/// If a ulong after value is lower than its before value, subtracting in ulong wraps; for example,
/// 90 minus 100 gives 18446744073709551606.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class o_game_attribute_round_end {
    /// <summary>
    /// o_is_changed_score is a plain int rather than a bool, so any integer value can arrive.
    /// </summary>
    private int o_is_changed_scoreField;
    private ulong o_after_clan_scoreField;
    private ulong o_before_clan_scoreField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private int o_after_elem_fire_pointField;
    private int o_before_elem_fire_pointField;
    private int o_after_elem_ice_pointField;
    private int o_before_elem_ice_pointField;
    private int o_after_elem_electric_pointField;
    private int o_before_elem_electric_pointField;
    private int o_after_elem_earth_pointField;
    private int o_before_elem_earth_pointField;
    private int o_resultField;

    public int o_is_changed_score { get { return o_is_changed_scoreField; } set { o_is_changed_scoreField = value; } }
    public ulong o_after_clan_score { get { return o_after_clan_scoreField; } set { o_after_clan_scoreField = value; } }
    public ulong o_before_clan_score { get { return o_before_clan_scoreField; } set { o_before_clan_scoreField = value; } }
    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return o_cur_scoreField; } set { o_cur_scoreField = value; } }
    public int o_after_elem_fire_point { get { return o_after_elem_fire_pointField; } set { o_after_elem_fire_pointField = value; } }
    public int o_before_elem_fire_point { get { return o_before_elem_fire_pointField; } set { o_before_elem_fire_pointField = value; } }
    public int o_after_elem_ice_point { get { return o_after_elem_ice_pointField; } set { o_after_elem_ice_pointField = value; } }
    public int o_before_elem_ice_point { get { return o_before_elem_ice_pointField; } set { o_before_elem_ice_pointField = value; } }
    public int o_after_elem_electric_point { get { return o_after_elem_electric_pointField; } set { o_after_elem_electric_pointField = value; } }
    public int o_before_elem_electric_point { get { return o_before_elem_electric_pointField; } set { o_before_elem_electric_pointField = value; } }
    public int o_after_elem_earth_point { get { return o_after_elem_earth_pointField; } set { o_after_elem_earth_pointField = value; } }
    public int o_before_elem_earth_point { get { return o_before_elem_earth_pointField; } set { o_before_elem_earth_pointField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_attribute_round_start returns o_game_no and o_game_start_time for the round, along with
/// balances and three lists.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class o_game_attribute_round_start {
    private long o_game_noField;
    private System.DateTime o_game_start_timeField;
    private uint o_cur_moneyField;
    private int o_remain_play_coinField;
    /// <summary>
    /// o_passed_sec is a long, while o_ReadEventDungeonInfo.remain_sec is an int.
    /// </summary>
    private long o_passed_secField;
    private int o_cur_honor_pointField;
    private uint o_cur_gemstoneField;
    /// <summary>
    /// Each of the three arrays may be null, which omits its element, or empty.
    /// </summary>
    private member_buff[] o_active_buffsField;
    private period_event[] o_active_eventsField;
    private clan_buff[] o_clan_buffsField;
    private int o_resultField;

    public long o_game_no { get { return o_game_noField; } set { o_game_noField = value; } }
    public System.DateTime o_game_start_time { get { return o_game_start_timeField; } set { o_game_start_timeField = value; } }
    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public int o_remain_play_coin { get { return o_remain_play_coinField; } set { o_remain_play_coinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public int o_cur_honor_point { get { return o_cur_honor_pointField; } set { o_cur_honor_pointField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public member_buff[] o_active_buffs { get { return o_active_buffsField; } set { o_active_buffsField = value; } }
    public period_event[] o_active_events { get { return o_active_eventsField; } set { o_active_eventsField = value; } }
    public clan_buff[] o_clan_buffs { get { return o_clan_buffsField; } set { o_clan_buffsField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_event_dungeon_round_end returns the remaining event coin as int and the usual ulong clan
/// scores.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_event_dungeon_round_end {
    private int o_remain_event_coinField;
    private int o_is_changed_scoreField;
    private ulong o_after_clan_scoreField;
    private ulong o_before_clan_scoreField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private int o_resultField;

    public int o_remain_event_coin { get { return o_remain_event_coinField; } set { o_remain_event_coinField = value; } }
    public int o_is_changed_score { get { return o_is_changed_scoreField; } set { o_is_changed_scoreField = value; } }
    public ulong o_after_clan_score { get { return o_after_clan_scoreField; } set { o_after_clan_scoreField = value; } }
    public ulong o_before_clan_score { get { return o_before_clan_scoreField; } set { o_before_clan_scoreField = value; } }
    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return o_cur_scoreField; } set { o_cur_scoreField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_event_dungeon_round_start returns gemstones in o_gem, not o_cur_gemstone. Code that reads
/// the balance must use this name for this round type.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_event_dungeon_round_start {
    private long o_game_noField;
    private System.DateTime o_game_start_timeField;
    private uint o_cur_moneyField;
    private uint o_gemField;
    private int o_remain_play_coinField;
    private long o_passed_secField;
    private member_buff[] o_active_buffsField;
    private period_event[] o_active_eventsField;
    private clan_buff[] o_clan_buffsField;
    private int o_resultField;

    public long o_game_no { get { return o_game_noField; } set { o_game_noField = value; } }
    public System.DateTime o_game_start_time { get { return o_game_start_timeField; } set { o_game_start_timeField = value; } }
    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public uint o_gem { get { return o_gemField; } set { o_gemField = value; } }
    public int o_remain_play_coin { get { return o_remain_play_coinField; } set { o_remain_play_coinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public member_buff[] o_active_buffs { get { return o_active_buffsField; } set { o_active_buffsField = value; } }
    public period_event[] o_active_events { get { return o_active_eventsField; } set { o_active_eventsField = value; } }
    public clan_buff[] o_clan_buffs { get { return o_clan_buffsField; } set { o_clan_buffsField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_event_r returns the period_event list with o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_event_r {
    private period_event[] eventsField;
    private int o_resultField;

    public period_event[] events { get { return eventsField; } set { eventsField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_mission_clear_info_read_v18 returns an int array that may be null, empty or hold repeats.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class o_game_mission_clear_info_read_v18 {
    private int[] o_clear_mission_listField;
    private int o_resultField;

    public int[] o_clear_mission_list { get { return o_clear_mission_listField; } set { o_clear_mission_listField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_pig_round_end reports o_remain_coin and o_passed_sec beside the clan score pair.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_pig_round_end {
    private int o_is_changed_scoreField;
    private ulong o_after_clan_scoreField;
    private ulong o_before_clan_scoreField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private int o_remain_coinField;
    private long o_passed_secField;
    private int o_resultField;

    public int o_is_changed_score { get { return o_is_changed_scoreField; } set { o_is_changed_scoreField = value; } }
    public ulong o_after_clan_score { get { return o_after_clan_scoreField; } set { o_after_clan_scoreField = value; } }
    public ulong o_before_clan_score { get { return o_before_clan_scoreField; } set { o_before_clan_scoreField = value; } }
    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return o_cur_scoreField; } set { o_cur_scoreField = value; } }
    public int o_remain_coin { get { return o_remain_coinField; } set { o_remain_coinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_pig_round_start returns no gemstone or play-coin balance, unlike the other round-start
/// responses.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_pig_round_start {
    private long o_game_noField;
    private System.DateTime o_game_start_timeField;
    private uint o_cur_moneyField;
    private member_buff[] o_active_buffsField;
    private period_event[] o_active_eventsField;
    private clan_buff[] o_clan_buffsField;
    private int o_resultField;

    public long o_game_no { get { return o_game_noField; } set { o_game_noField = value; } }
    public System.DateTime o_game_start_time { get { return o_game_start_timeField; } set { o_game_start_timeField = value; } }
    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public member_buff[] o_active_buffs { get { return o_active_buffsField; } set { o_active_buffsField = value; } }
    public period_event[] o_active_events { get { return o_active_eventsField; } set { o_active_eventsField = value; } }
    public clan_buff[] o_clan_buffs { get { return o_clan_buffsField; } set { o_clan_buffsField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_play_board_r returns a play_board list with o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_play_board_r {
    private play_board[] p_boardsField;
    private int o_resultField;

    public play_board[] p_boards { get { return p_boardsField; } set { p_boardsField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_record_friendship_point_u returns the friendship point as a signed int.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_record_friendship_point_u {
    private int o_cur_friendship_pointField;
    private int o_resultField;

    public int o_cur_friendship_point { get { return o_cur_friendship_pointField; } set { o_cur_friendship_pointField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_record_historyflags_u returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_record_historyflags_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_record_rank_reset_u returns nine independent int values. Nothing here relates the week
/// and month values to the rank points.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_record_rank_reset_u {
    private int o_arena_rank_pointField;
    private int o_wave_rank_pointField;
    private int o_pvp_league_rank_pointField;
    private int o_minor_arena_rank_pointField;
    private int o_prev_arena_weekField;
    private int o_prev_wave_weekField;
    private int o_prev_minor_arena_weekField;
    private int o_prev_pvp_league_monthField;
    private int o_cur_rank_monthField;
    private int o_resultField;

    public int o_arena_rank_point { get { return o_arena_rank_pointField; } set { o_arena_rank_pointField = value; } }
    public int o_wave_rank_point { get { return o_wave_rank_pointField; } set { o_wave_rank_pointField = value; } }
    public int o_pvp_league_rank_point { get { return o_pvp_league_rank_pointField; } set { o_pvp_league_rank_pointField = value; } }
    public int o_minor_arena_rank_point { get { return o_minor_arena_rank_pointField; } set { o_minor_arena_rank_pointField = value; } }
    public int o_prev_arena_week { get { return o_prev_arena_weekField; } set { o_prev_arena_weekField = value; } }
    public int o_prev_wave_week { get { return o_prev_wave_weekField; } set { o_prev_wave_weekField = value; } }
    public int o_prev_minor_arena_week { get { return o_prev_minor_arena_weekField; } set { o_prev_minor_arena_weekField = value; } }
    public int o_prev_pvp_league_month { get { return o_prev_pvp_league_monthField; } set { o_prev_pvp_league_monthField = value; } }
    public int o_cur_rank_month { get { return o_cur_rank_monthField; } set { o_cur_rank_monthField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_record_ranking_reward_c returns a uint gemstone balance and an int flag,
/// o_is_need_refresh_mail. Any non-zero int can arrive there.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_record_ranking_reward_c {
    private uint o_cur_gemstoneField;
    private int o_is_need_refresh_mailField;
    private int o_resultField;

    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public int o_is_need_refresh_mail { get { return o_is_need_refresh_mailField; } set { o_is_need_refresh_mailField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_skill_max_damage_log_c returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_skill_max_damage_log_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_tower_round_end returns the clan score pair with the same ulong subtraction hazard as the
/// other round-end responses.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_tower_round_end {
    private int o_is_changed_scoreField;
    private ulong o_after_clan_scoreField;
    private ulong o_before_clan_scoreField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private int o_resultField;

    public int o_is_changed_score { get { return o_is_changed_scoreField; } set { o_is_changed_scoreField = value; } }
    public ulong o_after_clan_score { get { return o_after_clan_scoreField; } set { o_after_clan_scoreField = value; } }
    public ulong o_before_clan_score { get { return o_before_clan_scoreField; } set { o_before_clan_scoreField = value; } }
    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return o_cur_scoreField; } set { o_cur_scoreField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_tower_round_start declares o_remain_play_coin and o_passed_sec after the arrays, not
/// before as in the attribute response.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_game_tower_round_start {
    private long o_game_noField;
    private System.DateTime o_game_start_timeField;
    private uint o_cur_moneyField;
    private uint o_cur_gemstoneField;
    private member_buff[] o_active_buffsField;
    private period_event[] o_active_eventsField;
    private clan_buff[] o_clan_buffsField;
    private int o_remain_play_coinField;
    private long o_passed_secField;
    private int o_resultField;

    public long o_game_no { get { return o_game_noField; } set { o_game_noField = value; } }
    public System.DateTime o_game_start_time { get { return o_game_start_timeField; } set { o_game_start_timeField = value; } }
    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public member_buff[] o_active_buffs { get { return o_active_buffsField; } set { o_active_buffsField = value; } }
    public period_event[] o_active_events { get { return o_active_eventsField; } set { o_active_eventsField = value; } }
    public clan_buff[] o_clan_buffs { get { return o_clan_buffsField; } set { o_clan_buffsField = value; } }
    public int o_remain_play_coin { get { return o_remain_play_coinField; } set { o_remain_play_coinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_wave_round_end_v25 returns o_honor_point and o_wave_rank_point as int, plus an int
/// o_need_rank_update flag, on top of the clan score fields.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class o_game_wave_round_end_v25 {
    private int o_honor_pointField;
    private int o_wave_rank_pointField;
    private int o_need_rank_updateField;
    private int o_is_changed_scoreField;
    private ulong o_after_clan_scoreField;
    private ulong o_before_clan_scoreField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private int o_resultField;

    public int o_honor_point { get { return o_honor_pointField; } set { o_honor_pointField = value; } }
    public int o_wave_rank_point { get { return o_wave_rank_pointField; } set { o_wave_rank_pointField = value; } }
    public int o_need_rank_update { get { return o_need_rank_updateField; } set { o_need_rank_updateField = value; } }
    public int o_is_changed_score { get { return o_is_changed_scoreField; } set { o_is_changed_scoreField = value; } }
    public ulong o_after_clan_score { get { return o_after_clan_scoreField; } set { o_after_clan_scoreField = value; } }
    public ulong o_before_clan_score { get { return o_before_clan_scoreField; } set { o_before_clan_scoreField = value; } }
    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return o_cur_scoreField; } set { o_cur_scoreField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_game_wave_round_start_v25 is the only start response shown with a user level and a boss_info
/// list of ranker_player.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class o_game_wave_round_start_v25 {
    private uint o_cur_moneyField;
    /// <summary>
    /// o_user_level is a uint, wider than the short i_user_level sent in
    /// i_user_level_extention_reset.
    /// </summary>
    private uint o_user_levelField;
    private uint o_cur_gemstoneField;
    private member_buff[] o_active_buffsField;
    private period_event[] o_active_eventsField;
    private clan_buff[] o_clan_buffsField;
    /// <summary>
    /// o_start_honor_point is a float, which holds about seven significant digits. An integer such
    /// as 16777217 stored here comes back as 16777216.
    /// </summary>
    private float o_start_honor_pointField;
    private int o_start_stageField;
    private ranker_player[] boss_infoField;
    private int o_remain_play_coinField;
    private long o_passed_secField;
    private long o_game_noField;
    private System.DateTime o_game_start_timeField;
    private int o_resultField;

    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public uint o_user_level { get { return o_user_levelField; } set { o_user_levelField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public member_buff[] o_active_buffs { get { return o_active_buffsField; } set { o_active_buffsField = value; } }
    public period_event[] o_active_events { get { return o_active_eventsField; } set { o_active_eventsField = value; } }
    public clan_buff[] o_clan_buffs { get { return o_clan_buffsField; } set { o_clan_buffsField = value; } }
    public float o_start_honor_point { get { return o_start_honor_pointField; } set { o_start_honor_pointField = value; } }
    public int o_start_stage { get { return o_start_stageField; } set { o_start_stageField = value; } }
    public ranker_player[] boss_info { get { return boss_infoField; } set { boss_infoField = value; } }
    public int o_remain_play_coin { get { return o_remain_play_coinField; } set { o_remain_play_coinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public long o_game_no { get { return o_game_noField; } set { o_game_noField = value; } }
    public System.DateTime o_game_start_time { get { return o_game_start_timeField; } set { o_game_start_timeField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_get_and_update_wave_ranking returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_get_and_update_wave_ranking {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_day_of_week is a raw byte. No conversion to DayOfWeek happens here, so values from 0 to 255
/// are all possible.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class o_get_game_attribute_data {
    private byte o_day_of_weekField;
    private int o_resultField;

    public byte o_day_of_week { get { return o_day_of_weekField; } set { o_day_of_weekField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_hero_option_value_log_c returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_hero_option_value_log_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_member_use_gemstone_for_potion returns the remaining gemstones as a uint.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_member_use_gemstone_for_potion {
    private uint o_remain_gemstoneField;
    private int o_resultField;

    public uint o_remain_gemstone { get { return o_remain_gemstoneField; } set { o_remain_gemstoneField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_nick_name_check returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_nick_name_check {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_popup_event_log_c returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_popup_event_log_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_soul_stone_extraction returns o_current_soul_stone as a signed int and an int success grade.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class o_soul_stone_extraction {
    private int o_current_soul_stoneField;
    private int o_success_gradeField;
    private int o_resultField;

    public int o_current_soul_stone { get { return o_current_soul_stoneField; } set { o_current_soul_stoneField = value; } }
    public int o_success_grade { get { return o_success_gradeField; } set { o_success_gradeField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_soul_stone_gacha returns o_current_soul_stone as a uint, so copying it into the int in
/// o_soul_stone_extraction overflows above 2147483647.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class o_soul_stone_gacha {
    private uint o_current_soul_stoneField;
    private long o_char_noField;
    private int o_char_indexField;
    private int o_resultField;

    public uint o_current_soul_stone { get { return o_current_soul_stoneField; } set { o_current_soul_stoneField = value; } }
    public long o_char_no { get { return o_char_noField; } set { o_char_noField = value; } }
    public int o_char_index { get { return o_char_indexField; } set { o_char_indexField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_soul_stone_gacha_retry_u returns o_current_gemstone, a name that differs from o_cur_gemstone
/// used elsewhere.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class o_soul_stone_gacha_retry_u {
    private uint o_current_gemstoneField;
    private long o_char_noField;
    private int o_char_indexField;
    private int o_resultField;

    public uint o_current_gemstone { get { return o_current_gemstoneField; } set { o_current_gemstoneField = value; } }
    public long o_char_no { get { return o_char_noField; } set { o_char_noField = value; } }
    public int o_char_index { get { return o_char_indexField; } set { o_char_indexField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_tutorial_round_end_log_c returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_tutorial_round_end_log_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_tutorial_round_start_log_c returns the game number as a long, the same type
/// i_tutorial_round_end_log_c sends.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_tutorial_round_start_log_c {
    private long o_game_noField;
    private int o_resultField;

    public long o_game_no { get { return o_game_noField; } set { o_game_noField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_ultimate_crush returns six int totals. o_current_soul_stamp appears only here, not in
/// o_ultimate_enchant.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_ultimate_crush {
    private int o_current_elem_fire_pointField;
    private int o_current_elem_ice_pointField;
    private int o_current_elem_electric_pointField;
    private int o_current_elem_earth_pointField;
    private int o_current_karmaField;
    private int o_current_soul_stampField;
    private int o_resultField;

    public int o_current_elem_fire_point { get { return o_current_elem_fire_pointField; } set { o_current_elem_fire_pointField = value; } }
    public int o_current_elem_ice_point { get { return o_current_elem_ice_pointField; } set { o_current_elem_ice_pointField = value; } }
    public int o_current_elem_electric_point { get { return o_current_elem_electric_pointField; } set { o_current_elem_electric_pointField = value; } }
    public int o_current_elem_earth_point { get { return o_current_elem_earth_pointField; } set { o_current_elem_earth_pointField = value; } }
    public int o_current_karma { get { return o_current_karmaField; } set { o_current_karmaField = value; } }
    public int o_current_soul_stamp { get { return o_current_soul_stampField; } set { o_current_soul_stampField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_ultimate_enchant returns the four element points and o_current_karma as in o_ultimate_crush,
/// plus the new ultimate data string.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_ultimate_enchant {
    private int o_current_elem_fire_pointField;
    private int o_current_elem_ice_pointField;
    private int o_current_elem_electric_pointField;
    private int o_current_elem_earth_pointField;
    private int o_current_karmaField;
    private string o_ultimate_dataField;
    private int o_resultField;

    public int o_current_elem_fire_point { get { return o_current_elem_fire_pointField; } set { o_current_elem_fire_pointField = value; } }
    public int o_current_elem_ice_point { get { return o_current_elem_ice_pointField; } set { o_current_elem_ice_pointField = value; } }
    public int o_current_elem_electric_point { get { return o_current_elem_electric_pointField; } set { o_current_elem_electric_pointField = value; } }
    public int o_current_elem_earth_point { get { return o_current_elem_earth_pointField; } set { o_current_elem_earth_pointField = value; } }
    public int o_current_karma { get { return o_current_karmaField; } set { o_current_karmaField = value; } }
    public string o_ultimate_data { get { return o_ultimate_dataField; } set { o_ultimate_dataField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_user_level_extention_reset declares blue, green and red in that order, while
/// o_user_level_extention_use declares red, blue and green. Code that maps these by position rather
/// than by name would mix them up.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class o_user_level_extention_reset {
    private int o_cur_blue_pointField;
    private int o_cur_green_pointField;
    private int o_cur_red_pointField;
    private uint o_cur_gemstoneField;
    private int o_resultField;

    public int o_cur_blue_point { get { return o_cur_blue_pointField; } set { o_cur_blue_pointField = value; } }
    public int o_cur_green_point { get { return o_cur_green_pointField; } set { o_cur_green_pointField = value; } }
    public int o_cur_red_point { get { return o_cur_red_pointField; } set { o_cur_red_pointField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_user_level_extention_use returns the three point totals without a gemstone balance.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class o_user_level_extention_use {
    private int o_cur_red_pointField;
    private int o_cur_blue_pointField;
    private int o_cur_green_pointField;
    private int o_resultField;

    public int o_cur_red_point { get { return o_cur_red_pointField; } set { o_cur_red_pointField = value; } }
    public int o_cur_blue_point { get { return o_cur_blue_pointField; } set { o_cur_blue_pointField = value; } }
    public int o_cur_green_point { get { return o_cur_green_pointField; } set { o_cur_green_pointField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_wave_round_end_u returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class o_wave_round_end_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_wave_round_start_u returns only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class o_wave_round_start_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// play_board is the item type of o_game_play_board_r.p_boards. Each entry pairs a game_type string
/// with an int coin count and a long elapsed seconds value.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class play_board {
    /// <summary>
    /// game_type is a free string. Null omits it, and nothing checks that entries have different
    /// types.
    /// </summary>
    private string game_typeField;
    private int p_coinField;
    private long passed_secField;

    public string game_type { get { return game_typeField; } set { game_typeField = value; } }
    public int p_coin { get { return p_coinField; } set { p_coinField = value; } }
    public long passed_sec { get { return passed_secField; } set { passed_secField = value; } }
}

/// <summary>
/// ranker_player is the item type of o_game_wave_round_start_v25.boss_info and shares its XML
/// namespace.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.norvaria.example:7069")]
public class ranker_player {
    private arena_character_info[] charactersField;
    /// <summary>
    /// rankScore is a double, which represents integers exactly only up to 9007199254740992.
    /// </summary>
    private double rankScoreField;
    private long user_noField;
    private string nick_nameField;
    private int rankField;
    /// <summary>
    /// An unset rankTime is DateTime.MinValue and is still written.
    /// </summary>
    private System.DateTime rankTimeField;

    public arena_character_info[] characters { get { return charactersField; } set { charactersField = value; } }
    public double rankScore { get { return rankScoreField; } set { rankScoreField = value; } }
    public long user_no { get { return user_noField; } set { user_noField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
    public int rank { get { return rankField; } set { rankField = value; } }
    public System.DateTime rankTime { get { return rankTimeField; } set { rankTimeField = value; } }
}

/// <summary>
/// selectHero_elem is the item type of i_soul_stone_gacha.selectHeroList. Each entry is an index
/// and a byte grade.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class selectHero_elem {
    private int char_indexField;
    private byte char_gradeField;

    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
    public byte char_grade { get { return char_gradeField; } set { char_gradeField = value; } }
}

/// <summary>
/// skill_max_damage is the item type of i_game_skill_max_damage_log_c.values. Each entry holds one
/// character's single highest damage for one skill.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class skill_max_damage {
    private long i_char_noField;
    private int i_skill_indexField;
    /// <summary>
    /// i_char_grade is an int here, while char_grade is a byte in del_char_req, extraction_elem and
    /// selectHero_elem.
    /// </summary>
    private int i_char_gradeField;
    private int i_char_indexField;
    /// <summary>
    /// Both levels are sbyte, so they hold at most 127.
    /// </summary>
    private sbyte i_enchant_levelField;
    private sbyte i_char_levelField;
    private int i_max_damageField;

    public long i_char_no { get { return i_char_noField; } set { i_char_noField = value; } }
    public int i_skill_index { get { return i_skill_indexField; } set { i_skill_indexField = value; } }
    public int i_char_grade { get { return i_char_gradeField; } set { i_char_gradeField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public sbyte i_enchant_level { get { return i_enchant_levelField; } set { i_enchant_levelField = value; } }
    public sbyte i_char_level { get { return i_char_levelField; } set { i_char_levelField = value; } }
    public int i_max_damage { get { return i_max_damageField; } set { i_max_damageField = value; } }
}

/// <summary>
/// ultimate_crush_elem is the item type of i_ultimate_crush.crushList, and each entry names one
/// character by number and index.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class ultimate_crush_elem {
    private long char_noField;
    private int char_indexField;

    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
}

/// <summary>
/// user_level_extention_info is the item type of i_user_level_extention_use.infos.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.game-server.example:7069")]
public class user_level_extention_info {
    private int extention_indexField;
    /// <summary>
    /// count is a signed int, so zero and negative counts serialize like any other value.
    /// </summary>
    private int countField;

    public int extention_index { get { return extention_indexField; } set { extention_indexField = value; } }
    public int count { get { return countField; } set { countField = value; } }
}
