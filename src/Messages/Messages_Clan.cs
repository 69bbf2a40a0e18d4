// Message types of the Clan web service (wsdl pattern).
using System;
using System.Xml.Serialization;

/// <summary>
/// Every class here carries [Serializable], which lets the runtime's binary serialization copy its
/// private fields, and [XmlType] with one shared namespace, which XmlSerializer uses when writing
/// and reading the public properties. Each class has only the implicit public parameterless
/// constructor, and XmlSerializer needs one. A constructor that takes parameters, added without
/// also keeping a parameterless one, would stop these classes from being deserialized.
/// clan_application is the element type of o_clan_application_read.appls, so each accepted or
/// rejected target comes from one of these entries.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class clan_application {
    /// <summary>
    /// The private fields end in Field while the properties do not. Binary serialization keys on
    /// the field names and XmlSerializer keys on the property names. Renaming either one changes a
    /// different wire format. user_no is a long here, as are all the user numbers in this file, so
    /// values copied between these types never narrow.
    /// </summary>
    private long user_noField;
    /// <summary>
    /// DateTime is a value type, so XmlSerializer always writes this element. If nothing sets it,
    /// it holds DateTime.MinValue and goes out as the first instant of year 1 rather than being
    /// left out.
    /// </summary>
    private System.DateTime ipt_timeField;
    /// <summary>
    /// A null string is left out of the XML that XmlSerializer writes, while an empty string is
    /// written as an empty element. A reader can therefore get null back where the sender had no
    /// value.
    /// </summary>
    private string nick_nameField;
    /// <summary>
    /// user_level is a short, so it ranges from -32768 to 32767. i_clan_boss_start and
    /// i_clan_tower_start carry the level as an int, so a value such as 40000 taken from there
    /// would overflow if narrowed into this field.
    /// </summary>
    private short user_levelField;
    private int char_indexField;

    /// <summary>
    /// The properties are plain pass-throughs to the fields above, with no checks. Any value the
    /// sender puts in, including negative numbers, is stored and serialized unchanged.
    /// </summary>
    public long user_no { get { return user_noField; } set { user_noField = value; } }
    public System.DateTime ipt_time { get { return ipt_timeField; } set { ipt_timeField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
    public short user_level { get { return user_levelField; } set { user_levelField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
}

/// <summary>
/// The same buff_type, buff_value and remain_sec trio also forms the start of member_buff.
/// XmlSerializer binds by declared type, though, so a clan_buff array cannot be filled with
/// member_buff items, and the reverse fails too. clan_buff arrays appear in o_clan_buff_r,
/// o_clan_read, o_clan_search and both start responses.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class clan_buff {
    private int buff_typeField;
    private int buff_valueField;
    /// <summary>
    /// remain_sec is an int, whose largest value is 2147483647 seconds, about 68 years at 86400
    /// seconds a day. clan_shop_arrange keeps its own remain_sec as a long, so the two are not
    /// interchangeable without a range check.
    /// </summary>
    private int remain_secField;

    public int buff_type { get { return buff_typeField; } set { buff_typeField = value; } }
    public int buff_value { get { return buff_valueField; } set { buff_valueField = value; } }
    public int remain_sec { get { return remain_secField; } set { remain_secField = value; } }
}

/// <summary>
/// clan_mission_clear_info is the element type of
/// o_clan_mission_clear_info_r.clan_mission_clear_infos. That response pairs with
/// i_clan_mission_clear_info_r, whose request carries a user number and an int group number.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class clan_mission_clear_info {
    private int mission_indexField;
    /// <summary>
    /// udt_date is written even when unset, as DateTime.MinValue, the same as every DateTime in
    /// this file.
    /// </summary>
    private System.DateTime udt_dateField;
    private int play_secField;
    /// <summary>
    /// public_data is carried as an opaque string. No type in this file parses it or limits its
    /// length. i_clan_tower_end.i_public_data, clanner_info.public_data and
    /// i_clanner_info_u.i_public_data are strings in the same way.
    /// </summary>
    private string public_dataField;

    public int mission_index { get { return mission_indexField; } set { mission_indexField = value; } }
    public System.DateTime udt_date { get { return udt_dateField; } set { udt_dateField = value; } }
    public int play_sec { get { return play_secField; } set { play_secField = value; } }
    public string public_data { get { return public_dataField; } set { public_dataField = value; } }
}

/// <summary>
/// clan_shop_arrange is the element type of the infos arrays in o_clan_shop_arrange_c and
/// o_clan_shop_arrange_r. Its shop_type string and shop_index int match the i_shop_type and
/// i_shop_index fields that every i_clan_shop_* request sends. An entry read from these arrays can
/// therefore be echoed straight back into a buy request.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class clan_shop_arrange {
    private string shop_typeField;
    private int shop_indexField;
    /// <summary>
    /// remain_sec is a long here, but o_clan_shop_buy_buff_c.o_arrange_remain_sec is an int. A
    /// remaining time above 2147483647 would not survive being moved from this field into that one
    /// without overflow.
    /// </summary>
    private long remain_secField;
    private string expire_typeField;
    /// <summary>
    /// item_cnt is a long, the same width as o_arrange_remain_cnt in the buy_count and buy_detail
    /// responses, so counts can be compared without conversion.
    /// </summary>
    private long item_cntField;

    public string shop_type { get { return shop_typeField; } set { shop_typeField = value; } }
    public int shop_index { get { return shop_indexField; } set { shop_indexField = value; } }
    public long remain_sec { get { return remain_secField; } set { remain_secField = value; } }
    public string expire_type { get { return expire_typeField; } set { expire_typeField = value; } }
    public long item_cnt { get { return item_cntField; } set { item_cntField = value; } }
}

/// <summary>
/// clanner_boss_player is the element type of o_clanner_boss_players_r.clanner_boss_players. That
/// list is fetched per mission through i_clanner_boss_players_r, which sends a user number and an
/// int mission index.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class clanner_boss_player {
    private long user_noField;
    private int try_cntField;
    /// <summary>
    /// damage_amount is an int, as are i_clan_boss_end.i_add_damage and
    /// o_clan_boss_end.o_boss_damage. Summing damage in unchecked int arithmetic wraps past
    /// 2147483647: for example, 2000000000 plus 200000000 comes out negative.
    /// </summary>
    private int damage_amountField;
    private int rewardField;
    private int last_damageField;
    /// <summary>
    /// ranking is a ushort, so it cannot be negative and stops at 65535. A value outside that range
    /// in incoming XML makes XmlSerializer fail to read the document.
    /// </summary>
    private ushort rankingField;

    public long user_no { get { return user_noField; } set { user_noField = value; } }
    public int try_cnt { get { return try_cntField; } set { try_cntField = value; } }
    public int damage_amount { get { return damage_amountField; } set { damage_amountField = value; } }
    public int reward { get { return rewardField; } set { rewardField = value; } }
    public int last_damage { get { return last_damageField; } set { last_damageField = value; } }
    public ushort ranking { get { return rankingField; } set { rankingField = value; } }
}

/// <summary>
/// clanner_game_play_board is the element type of
/// o_clanner_game_play_board_r.clanner_game_play_boards, requested with only a user number.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class clanner_game_play_board {
    private string game_typeField;
    /// <summary>
    /// p_coin is an int and passed_sec is a long. The same int/long pairing recurs as
    /// o_remain_play_coin or o_cur_play_coin next to o_passed_sec in the start, end and
    /// buy_playcoin responses.
    /// </summary>
    private int p_coinField;
    private long passed_secField;

    public string game_type { get { return game_typeField; } set { game_typeField = value; } }
    public int p_coin { get { return p_coinField; } set { p_coinField = value; } }
    public long passed_sec { get { return passed_secField; } set { passed_secField = value; } }
}

/// <summary>
/// clanner_info is the widest per-member record and the element type of
/// o_clanner_read_all.clanners. i_clanner_read_all requests it with both a user number and an int
/// clan number. It repeats the member shape of clan_application (user_no, nick_name, user_level,
/// char_index with the same widths) and adds grade, attendance, message, score, veto, loyalty and
/// public_data.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class clanner_info {
    private long user_noField;
    /// <summary>
    /// clanner_grade is an int, matching o_clanner_login.o_clanner_grade, so a grade read at login
    /// and one read from the member list compare without conversion.
    /// </summary>
    private int clanner_gradeField;
    private System.DateTime ipt_timeField;
    private System.DateTime last_login_timeField;
    private string nick_nameField;
    private short user_levelField;
    private int char_indexField;
    /// <summary>
    /// attend_date and prev_attend_date form a pair of DateTimes. o_clan_read and o_clan_search
    /// carry the same pair at clan level, each with an int count alongside.
    /// </summary>
    private System.DateTime attend_dateField;
    private System.DateTime prev_attend_dateField;
    private string clanner_messageField;
    /// <summary>
    /// message_upt_date sits next to clanner_message. i_clanner_message_update sends only the new
    /// message text, so no request type in this file sets this date.
    /// </summary>
    private System.DateTime message_upt_dateField;
    /// <summary>
    /// score is a ulong, ranging from 0 to 18446744073709551615. It has the same width as the
    /// o_cur_score fields in the boss end, tower end, buff, grade-up and attendance responses.
    /// </summary>
    private ulong scoreField;
    /// <summary>
    /// veto is a byte here and in i_clanner_info_u.i_veto, which limits it to 0 through 255.
    /// o_clanner_login returns it as the int o_clanner_veto, so copying a login value into an
    /// update needs an explicit narrowing cast.
    /// </summary>
    private byte vetoField;
    /// <summary>
    /// loyalty is a uint, the same width as every o_cur_loyalty returned by the helper, boss, shop
    /// and reward responses.
    /// </summary>
    private uint loyaltyField;
    private string public_dataField;

    public long user_no { get { return user_noField; } set { user_noField = value; } }
    public int clanner_grade { get { return clanner_gradeField; } set { clanner_gradeField = value; } }
    public System.DateTime ipt_time { get { return ipt_timeField; } set { ipt_timeField = value; } }
    public System.DateTime last_login_time { get { return last_login_timeField; } set { last_login_timeField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
    public short user_level { get { return user_levelField; } set { user_levelField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
    public System.DateTime attend_date { get { return attend_dateField; } set { attend_dateField = value; } }
    public System.DateTime prev_attend_date { get { return prev_attend_dateField; } set { prev_attend_dateField = value; } }
    public string clanner_message { get { return clanner_messageField; } set { clanner_messageField = value; } }
    public System.DateTime message_upt_date { get { return message_upt_dateField; } set { message_upt_dateField = value; } }
    public ulong score { get { return scoreField; } set { scoreField = value; } }
    public byte veto { get { return vetoField; } set { vetoField = value; } }
    public uint loyalty { get { return loyaltyField; } set { loyaltyField = value; } }
    public string public_data { get { return public_dataField; } set { public_dataField = value; } }
}

/// <summary>
/// help_record is the element type of o_boss_helper_record_r.help_records. Its seq_no, a long,
/// together with the caller's user number, is what i_boss_helper_record_d sends as i_seq_no to
/// address one record.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class help_record {
    private long seq_noField;
    private int char_indexField;
    private short user_levelField;
    private string nick_nameField;
    /// <summary>
    /// from_user_no is kept apart from the record's own seq_no. A record is identified by seq_no,
    /// not by this user number, so one user can appear in several records.
    /// </summary>
    private long from_user_noField;

    public long seq_no { get { return seq_noField; } set { seq_noField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
    public short user_level { get { return user_levelField; } set { user_levelField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
    public long from_user_no { get { return from_user_noField; } set { from_user_noField = value; } }
}

/// <summary>
/// i_boss_helper_record_d sends a user number and the seq_no of one help_record. The matching
/// o_boss_helper_record_d returns a uint loyalty next to o_result, so the caller gets the updated
/// total in the same reply.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_boss_helper_record_d {
    private long i_user_noField;
    private long i_seq_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_seq_no { get { return i_seq_noField; } set { i_seq_noField = value; } }
}

/// <summary>
/// i_boss_helper_record_r carries only the caller's user number. The list comes back in
/// o_boss_helper_record_r.help_records.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_boss_helper_record_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_clan_application_accept pairs the caller's user number with i_target_user_no, typically taken
/// from a clan_application.user_no. The same two long fields, in the same order, make up
/// i_clan_application_reject, i_clanner_change_master and i_clanner_kick, and they begin
/// i_clanner_submaster_u. Because XmlSerializer writes the class name as the root element, these
/// same-shaped requests are still told apart on the wire.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_application_accept {
    private long i_user_noField;
    private long i_target_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_target_user_no { get { return i_target_user_noField; } set { i_target_user_noField = value; } }
}

/// <summary>
/// i_clan_application_read carries only a user number and no clan number. The reply,
/// o_clan_application_read, returns the application list in appls.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_application_read {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_clan_application_reject has the same shape as i_clan_application_accept. Only the class, and
/// so the root element name, differs.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_application_reject {
    private long i_user_noField;
    private long i_target_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_target_user_no { get { return i_target_user_noField; } set { i_target_user_noField = value; } }
}

/// <summary>
/// i_clan_application_submit_cancel carries no clan number, only the user number, so the cancel is
/// keyed on the user alone.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_application_submit_cancel {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_clan_application_submit_or_join sends the clan number together with the member fields that
/// clan_application later shows. The reply, o_clan_application_submit_or_join, reports o_joined and
/// o_submitted separately, so one call can end in either outcome.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_application_submit_or_join {
    private long i_user_noField;
    /// <summary>
    /// Clan numbers are ints throughout this file, as in o_clan_create.o_clan_no and
    /// o_clan_read.o_clan_no, while user numbers are longs. The two kinds of number should not be
    /// mixed in one variable without a range check.
    /// </summary>
    private int i_clan_noField;
    private string i_nick_nameField;
    private short i_user_levelField;
    private int i_char_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_clan_no { get { return i_clan_noField; } set { i_clan_noField = value; } }
    public string i_nick_name { get { return i_nick_nameField; } set { i_nick_nameField = value; } }
    public short i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
}

/// <summary>
/// i_clan_boss_end must carry in i_game_no the long o_game_no returned by o_clan_boss_start. An end
/// message therefore presupposes a start call made earlier with the same user number.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_boss_end {
    private long i_game_noField;
    /// <summary>
    /// i_add_damage is an int, so it has the overflow limit described at
    /// clanner_boss_player.damage_amount.
    /// </summary>
    private int i_add_damageField;
    private int i_boss_noField;
    private long i_user_noField;
    /// <summary>
    /// i_auto_battle_cnt and i_auto_skill_cnt are sbytes, ranging from -128 to 127. A count of 128
    /// cannot be assigned without a cast that wraps it to -128, and XmlSerializer rejects such a
    /// value arriving as text.
    /// </summary>
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_play_secField;
    /// <summary>
    /// i_cur_play_coin is an int. The start responses report the coin count as o_remain_play_coin,
    /// also an int.
    /// </summary>
    private int i_cur_play_coinField;
    /// <summary>
    /// xhash is carried as a plain string on the boss and tower start and end requests. No type in
    /// this file computes or checks it.
    /// </summary>
    private string xhashField;

    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public int i_add_damage { get { return i_add_damageField; } set { i_add_damageField = value; } }
    public int i_boss_no { get { return i_boss_noField; } set { i_boss_noField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public sbyte i_auto_battle_cnt { get { return i_auto_battle_cntField; } set { i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return i_auto_skill_cntField; } set { i_auto_skill_cntField = value; } }
    public int i_play_sec { get { return i_play_secField; } set { i_play_secField = value; } }
    public int i_cur_play_coin { get { return i_cur_play_coinField; } set { i_cur_play_coinField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
}

/// <summary>
/// i_clan_boss_start is answered by o_clan_boss_start, whose o_game_no must be kept for the later
/// i_clan_boss_end. Unlike i_clan_tower_start, it also names a boss number and up to two helper
/// user numbers.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_boss_start {
    private long i_user_noField;
    private int i_boss_noField;
    private int i_mission_indexField;
    /// <summary>
    /// i_helper_cnt is an sbyte held separately from the two fixed helper slots below. The sender
    /// sets the count and the slots independently, and nothing in this class keeps them consistent.
    /// </summary>
    private sbyte i_helper_cntField;
    private long i_helper_user_no_1Field;
    private long i_helper_user_no_2Field;
    /// <summary>
    /// i_used_buff_list is an int array. XmlSerializer writes it as an element holding one child
    /// element per item, named after the item type. A null array is left out, so a reader may see
    /// null rather than an empty array.
    /// </summary>
    private int[] i_used_buff_listField;
    /// <summary>
    /// i_group_no is a byte here, limited to 0 through 255, but an int in i_clan_tower_start and
    /// i_clan_mission_clear_info_r. A group number of 256 would have to be cast down before it fits
    /// this request.
    /// </summary>
    private byte i_group_noField;
    /// <summary>
    /// i_used_char_list is an array of used_char_info, serialized like the buff list above, one
    /// child element per entry.
    /// </summary>
    private used_char_info[] i_used_char_listField;
    /// <summary>
    /// i_user_level and i_user_exp are ints here and in i_clan_tower_start, whereas every other
    /// user level in this file is a short. Moving a level across needs a range check against 32767.
    /// </summary>
    private int i_user_levelField;
    private int i_user_expField;
    private string xhashField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_boss_no { get { return i_boss_noField; } set { i_boss_noField = value; } }
    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
    public sbyte i_helper_cnt { get { return i_helper_cntField; } set { i_helper_cntField = value; } }
    public long i_helper_user_no_1 { get { return i_helper_user_no_1Field; } set { i_helper_user_no_1Field = value; } }
    public long i_helper_user_no_2 { get { return i_helper_user_no_2Field; } set { i_helper_user_no_2Field = value; } }
    public int[] i_used_buff_list { get { return i_used_buff_listField; } set { i_used_buff_listField = value; } }
    public byte i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
    public used_char_info[] i_used_char_list { get { return i_used_char_listField; } set { i_used_char_listField = value; } }
    public int i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
    public int i_user_exp { get { return i_user_expField; } set { i_user_expField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
}

/// <summary>
/// i_clan_buff_c sends the caller's current grade as a byte but the selected grade as an int,
/// beside an int clan number, a buff index and an int gem amount. The reply, o_clan_buff_c, returns
/// a uint gem total and a ulong score.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_buff_c {
    private long i_user_noField;
    private byte i_gradeField;
    private int i_clan_noField;
    private int i_selected_gradeField;
    private int i_clan_buff_indexField;
    /// <summary>
    /// i_use_gem is a signed int, while the gem totals returned in o_clan_buff_c and
    /// o_clan_grade_up are uints. Comparing the two needs a conversion, and a negative int turns
    /// into a large uint when cast unchecked.
    /// </summary>
    private int i_use_gemField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public byte i_grade { get { return i_gradeField; } set { i_gradeField = value; } }
    public int i_clan_no { get { return i_clan_noField; } set { i_clan_noField = value; } }
    public int i_selected_grade { get { return i_selected_gradeField; } set { i_selected_gradeField = value; } }
    public int i_clan_buff_index { get { return i_clan_buff_indexField; } set { i_clan_buff_indexField = value; } }
    public int i_use_gem { get { return i_use_gemField; } set { i_use_gemField = value; } }
}

/// <summary>
/// i_clan_buff_r carries only a user number. The buffs come back as a clan_buff array in
/// o_clan_buff_r.buffs.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_buff_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_clan_create sends the creator's own member fields, in the same shape as i_clanner_login, along
/// with the clan's name, marks, comment, accept flag and public data. The new clan number is
/// returned in o_clan_create.o_clan_no.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_create {
    private long i_user_noField;
    private string i_nick_nameField;
    private short i_user_levelField;
    private int i_char_indexField;
    /// <summary>
    /// The marks are ushorts here and in i_clan_read, ranging from 0 to 65535, but they come back
    /// as ints from o_clan_read, o_clan_search, o_clanner_login and recommend_clan_info. Sending a
    /// read-back mark again needs a narrowing cast.
    /// </summary>
    private ushort i_mark_iconField;
    private ushort i_mark_backField;
    private string i_clan_nameField;
    private string i_comment_messageField;
    /// <summary>
    /// i_need_accept_confirm is a byte here and in i_clan_info_u, but it is read back as the int
    /// o_need_accept_confirm.
    /// </summary>
    private byte i_need_accept_confirmField;
    private string i_public_dataField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_nick_name { get { return i_nick_nameField; } set { i_nick_nameField = value; } }
    public short i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public ushort i_mark_icon { get { return i_mark_iconField; } set { i_mark_iconField = value; } }
    public ushort i_mark_back { get { return i_mark_backField; } set { i_mark_backField = value; } }
    public string i_clan_name { get { return i_clan_nameField; } set { i_clan_nameField = value; } }
    public string i_comment_message { get { return i_comment_messageField; } set { i_comment_messageField = value; } }
    public byte i_need_accept_confirm { get { return i_need_accept_confirmField; } set { i_need_accept_confirmField = value; } }
    public string i_public_data { get { return i_public_dataField; } set { i_public_dataField = value; } }
}

/// <summary>
/// i_clan_destroy carries only a user number, so the clan to remove is not named in the message.
/// The reply holds just o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_destroy {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_clan_grade_up sends both grades as bytes (0 through 255), along with an int clan number and an
/// int gem amount. It returns the same gem and score pair as o_clan_buff_c.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_grade_up {
    private long i_user_noField;
    private byte i_cur_gradeField;
    private byte i_selected_gradeField;
    private int i_clan_noField;
    private int i_use_gemField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public byte i_cur_grade { get { return i_cur_gradeField; } set { i_cur_gradeField = value; } }
    public byte i_selected_grade { get { return i_selected_gradeField; } set { i_selected_gradeField = value; } }
    public int i_clan_no { get { return i_clan_noField; } set { i_clan_noField = value; } }
    public int i_use_gem { get { return i_use_gemField; } set { i_use_gemField = value; } }
}

/// <summary>
/// i_clan_info_u updates clan settings without naming the clan, carrying only the user number. The
/// clan's name and marks are not part of this update; names change through i_clan_name_change.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_info_u {
    private long i_user_noField;
    private string i_comment_messageField;
    private byte i_need_accept_confirmField;
    /// <summary>
    /// i_block_all_application is an int while i_need_accept_confirm beside it is a byte. Both come
    /// back as ints in o_clan_read and o_clan_search.
    /// </summary>
    private int i_block_all_applicationField;
    /// <summary>
    /// i_level_lower_bound is an int, while the member levels it would be compared with are shorts
    /// elsewhere in this file. A bound above 32767 therefore can never be met by a short level.
    /// </summary>
    private int i_level_lower_boundField;
    private string i_notice_messageField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_comment_message { get { return i_comment_messageField; } set { i_comment_messageField = value; } }
    public byte i_need_accept_confirm { get { return i_need_accept_confirmField; } set { i_need_accept_confirmField = value; } }
    public int i_block_all_application { get { return i_block_all_applicationField; } set { i_block_all_applicationField = value; } }
    public int i_level_lower_bound { get { return i_level_lower_boundField; } set { i_level_lower_boundField = value; } }
    public string i_notice_message { get { return i_notice_messageField; } set { i_notice_messageField = value; } }
}

/// <summary>
/// i_clan_leave carries only a user number, with the same single-field shape as i_clan_destroy.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_leave {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_clan_mission_clear_info_r holds its group number as an int. The reply lists
/// clan_mission_clear_info entries.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_mission_clear_info_r {
    private long i_user_noField;
    private int i_group_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
}

/// <summary>
/// i_clan_name_change sends the new name with a uint i_use_score. The reply, o_clan_name_change,
/// returns the ulong clan score that follows and the previous name in o_old_clan_name, so the
/// caller can show or undo the change without a separate read.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_name_change {
    private long i_user_noField;
    private string i_clan_nameField;
    private uint i_use_scoreField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_clan_name { get { return i_clan_nameField; } set { i_clan_nameField = value; } }
    public uint i_use_score { get { return i_use_scoreField; } set { i_use_scoreField = value; } }
}

/// <summary>
/// i_clan_name_check sends only a user number and a candidate name. The reply, o_clan_name_check,
/// carries nothing but o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_name_check {
    private long i_user_noField;
    private string i_clan_nameField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_clan_name { get { return i_clan_nameField; } set { i_clan_nameField = value; } }
}

/// <summary>
/// i_clan_read sends the caller's joined clan number, name and ushort marks, the values
/// o_clanner_login returns as o_clan_no, o_clan_name and int marks. Copying the marks across
/// therefore requires a narrowing cast.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_read {
    private long i_user_noField;
    private int i_joined_clan_noField;
    private string i_joined_clan_nameField;
    private ushort i_joined_mark_backField;
    private ushort i_joined_mark_iconField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_joined_clan_no { get { return i_joined_clan_noField; } set { i_joined_clan_noField = value; } }
    public string i_joined_clan_name { get { return i_joined_clan_nameField; } set { i_joined_clan_nameField = value; } }
    public ushort i_joined_mark_back { get { return i_joined_mark_backField; } set { i_joined_mark_backField = value; } }
    public ushort i_joined_mark_icon { get { return i_joined_mark_iconField; } set { i_joined_mark_iconField = value; } }
}

/// <summary>
/// i_clan_recommend_search sends a short user level. The reply, o_clan_recommend_search, returns
/// recommend_clan_info entries, each with an int level_lower_bound the level can be compared
/// against.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_recommend_search {
    private long i_user_noField;
    private short i_user_levelField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public short i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
}

/// <summary>
/// i_clan_search looks a clan up by i_clan_name. The reply, o_clan_search, does not echo a clan
/// name, so a caller that needs it must keep the name it sent.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_search {
    private long i_user_noField;
    private string i_clan_nameField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_clan_name { get { return i_clan_nameField; } set { i_clan_nameField = value; } }
}

/// <summary>
/// The six i_clan_shop_* request classes share one four-field shape: user number, clan number, shop
/// type and shop index. They differ only in class name, and so in root element name, which
/// XmlSerializer uses to tell them apart. Fields set here should match a clan_shop_arrange entry.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_shop_arrange_c {
    private long i_user_noField;
    private int i_clan_noField;
    private string i_shop_typeField;
    private int i_shop_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_clan_no { get { return i_clan_noField; } set { i_clan_noField = value; } }
    public string i_shop_type { get { return i_shop_typeField; } set { i_shop_typeField = value; } }
    public int i_shop_index { get { return i_shop_indexField; } set { i_shop_indexField = value; } }
}

/// <summary>
/// i_clan_shop_arrange_r sends only a user number and a clan number, with no shop key, and gets
/// back the full infos array in o_clan_shop_arrange_r.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_shop_arrange_r {
    private long i_user_noField;
    private int i_clan_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_clan_no { get { return i_clan_noField; } set { i_clan_noField = value; } }
}

/// <summary>
/// i_clan_shop_buy_buff_c is answered by o_clan_shop_buy_buff_c, which reports remaining time as an
/// int, not the long count the other buy replies carry.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_shop_buy_buff_c {
    private long i_user_noField;
    private int i_clan_noField;
    private string i_shop_typeField;
    private int i_shop_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_clan_no { get { return i_clan_noField; } set { i_clan_noField = value; } }
    public string i_shop_type { get { return i_shop_typeField; } set { i_shop_typeField = value; } }
    public int i_shop_index { get { return i_shop_indexField; } set { i_shop_indexField = value; } }
}

/// <summary>
/// i_clan_shop_buy_count_u and i_clan_shop_buy_detail_u have the same fields and the same reply
/// shape, a uint loyalty and a long remaining count.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_shop_buy_count_u {
    private long i_user_noField;
    private int i_clan_noField;
    private string i_shop_typeField;
    private int i_shop_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_clan_no { get { return i_clan_noField; } set { i_clan_noField = value; } }
    public string i_shop_type { get { return i_shop_typeField; } set { i_shop_typeField = value; } }
    public int i_shop_index { get { return i_shop_indexField; } set { i_shop_indexField = value; } }
}

/// <summary>
/// i_clan_shop_buy_detail_u is identical in shape to i_clan_shop_buy_count_u. Only the class name
/// tells them apart.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_shop_buy_detail_u {
    private long i_user_noField;
    private int i_clan_noField;
    private string i_shop_typeField;
    private int i_shop_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_clan_no { get { return i_clan_noField; } set { i_clan_noField = value; } }
    public string i_shop_type { get { return i_shop_typeField; } set { i_shop_typeField = value; } }
    public int i_shop_index { get { return i_shop_indexField; } set { i_shop_indexField = value; } }
}

/// <summary>
/// i_clan_shop_buy_playcoin_u is answered by o_clan_shop_buy_playcoin_u, which returns the coin
/// count with passed seconds and loyalty.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_shop_buy_playcoin_u {
    private long i_user_noField;
    private int i_clan_noField;
    private string i_shop_typeField;
    private int i_shop_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_clan_no { get { return i_clan_noField; } set { i_clan_noField = value; } }
    public string i_shop_type { get { return i_shop_typeField; } set { i_shop_typeField = value; } }
    public int i_shop_index { get { return i_shop_indexField; } set { i_shop_indexField = value; } }
}

/// <summary>
/// i_clan_shop_pester_r has no members, so XmlSerializer writes it as an empty element carrying
/// only its name and namespace. Its reply holds just o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_shop_pester_r {

}

/// <summary>
/// i_clan_tower_end repeats the boss end shape but drops the boss number and damage. It adds an
/// sbyte i_stage_clear and an i_public_data string, and it takes its i_game_no from
/// o_clan_tower_start.o_game_no.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_tower_end {
    private long i_game_noField;
    /// <summary>
    /// i_stage_clear is an sbyte like the auto counts, ranging from -128 to 127.
    /// </summary>
    private sbyte i_stage_clearField;
    private long i_user_noField;
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    private int i_play_secField;
    private int i_cur_play_coinField;
    private string i_public_dataField;
    private string xhashField;

    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public sbyte i_stage_clear { get { return i_stage_clearField; } set { i_stage_clearField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public sbyte i_auto_battle_cnt { get { return i_auto_battle_cntField; } set { i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return i_auto_skill_cntField; } set { i_auto_skill_cntField = value; } }
    public int i_play_sec { get { return i_play_secField; } set { i_play_secField = value; } }
    public int i_cur_play_coin { get { return i_cur_play_coinField; } set { i_cur_play_coinField = value; } }
    public string i_public_data { get { return i_public_dataField; } set { i_public_dataField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
}

/// <summary>
/// i_clan_tower_start repeats the boss start shape without a boss number or helpers. Its group
/// number is an int here, where i_clan_boss_start uses a byte.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clan_tower_start {
    private long i_user_noField;
    private int i_mission_indexField;
    private int[] i_used_buff_listField;
    private int i_group_noField;
    private used_char_info[] i_used_char_listField;
    private int i_user_levelField;
    private int i_user_expField;
    private string xhashField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
    public int[] i_used_buff_list { get { return i_used_buff_listField; } set { i_used_buff_listField = value; } }
    public int i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
    public used_char_info[] i_used_char_list { get { return i_used_char_listField; } set { i_used_char_listField = value; } }
    public int i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
    public int i_user_exp { get { return i_user_expField; } set { i_user_expField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
}

/// <summary>
/// i_clanner_attend_and_reward_cu carries only a user number. The reply,
/// o_clanner_attend_and_reward_cu, returns an attendance count, the clan score, the member score
/// and an int reward flag together.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_attend_and_reward_cu {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_clanner_boss_info_r is answered by o_clanner_boss_info_r. Its o_boss_no and o_mission_index
/// are the values a later i_clan_boss_start or i_clanner_boss_players_r can send back.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_boss_info_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_clanner_boss_players_r selects the player list by i_mission_index, an int like the one in
/// o_clanner_boss_info_r.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_boss_players_r {
    private long i_user_noField;
    private int i_mission_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
}

/// <summary>
/// i_clanner_boss_reward_info_u also keys on user number and mission index. The reply returns
/// loyalty and an int o_refresh_mail.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_boss_reward_info_u {
    private long i_user_noField;
    private int i_mission_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_mission_index { get { return i_mission_indexField; } set { i_mission_indexField = value; } }
}

/// <summary>
/// i_clanner_change_master follows the user-plus-target shape of i_clan_application_accept.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_change_master {
    private long i_user_noField;
    private long i_target_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_target_user_no { get { return i_target_user_noField; } set { i_target_user_noField = value; } }
}

/// <summary>
/// i_clanner_change_master_dive names the other user in i_master_user_no rather than
/// i_target_user_no. The element name differs from i_clanner_change_master even though both fields
/// are longs.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_change_master_dive {
    private long i_user_noField;
    private long i_master_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_master_user_no { get { return i_master_user_noField; } set { i_master_user_noField = value; } }
}

/// <summary>
/// i_clanner_game_play_board_r carries only a user number and is answered with a
/// clanner_game_play_board array.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_game_play_board_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_clanner_info_u sends the member fields that clanner_info stores as nick_name, user_level,
/// char_index, veto and public_data. It does not send grade, message or score.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_info_u {
    private long i_user_noField;
    private string i_nick_nameField;
    private short i_user_levelField;
    private int i_char_indexField;
    private byte i_vetoField;
    private string i_public_dataField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_nick_name { get { return i_nick_nameField; } set { i_nick_nameField = value; } }
    public short i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
    public byte i_veto { get { return i_vetoField; } set { i_vetoField = value; } }
    public string i_public_data { get { return i_public_dataField; } set { i_public_dataField = value; } }
}

/// <summary>
/// i_clanner_kick shares the user-plus-target shape, so the kicked member is named by
/// i_target_user_no.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_kick {
    private long i_user_noField;
    private long i_target_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_target_user_no { get { return i_target_user_noField; } set { i_target_user_noField = value; } }
}

/// <summary>
/// i_clanner_login sends the same four member fields as clan_application. Its reply,
/// o_clanner_login, supplies the joined clan number, name and marks that i_clan_read later echoes.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_login {
    private long i_user_noField;
    private string i_nick_nameField;
    private short i_user_levelField;
    private int i_char_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_nick_name { get { return i_nick_nameField; } set { i_nick_nameField = value; } }
    public short i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
    public int i_char_index { get { return i_char_indexField; } set { i_char_indexField = value; } }
}

/// <summary>
/// i_clanner_message_update sends only the new text, which clanner_info shows as clanner_message.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_message_update {
    private long i_user_noField;
    private string i_messageField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_message { get { return i_messageField; } set { i_messageField = value; } }
}

/// <summary>
/// i_clanner_nickname_u names its field i_nickname, without the underscore used by i_nick_name
/// elsewhere. XmlSerializer matches element names exactly, so a sender must use this spelling for
/// this class.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_nickname_u {
    private long i_user_noField;
    private string i_nicknameField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_nickname { get { return i_nicknameField; } set { i_nicknameField = value; } }
}

/// <summary>
/// i_clanner_read_all sends a clan number with the user number and is answered by
/// o_clanner_read_all.clanners.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_read_all {
    private long i_user_noField;
    private int i_clan_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_clan_no { get { return i_clan_noField; } set { i_clan_noField = value; } }
}

/// <summary>
/// i_clanner_submaster_u extends the user-plus-target shape with an sbyte i_on_off. Its values are
/// not interpreted anywhere in this file.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_submaster_u {
    private long i_user_noField;
    private long i_target_user_noField;
    private sbyte i_on_offField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_target_user_no { get { return i_target_user_noField; } set { i_target_user_noField = value; } }
    public sbyte i_on_off { get { return i_on_offField; } set { i_on_offField = value; } }
}

/// <summary>
/// i_clanner_tower_reward_info_u keys on an int group number. The reply carries MissionRewardResult
/// and DBResult values besides o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class i_clanner_tower_reward_info_u {
    private long i_user_noField;
    private int i_group_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_group_no { get { return i_group_noField; } set { i_group_noField = value; } }
}

/// <summary>
/// member_buff matches clan_buff but adds an int isTodayChanged. Its camel-case name is written as
/// the element name exactly as spelled. member_buff arrays appear only as o_active_buffs in the two
/// start responses.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class member_buff {
    private int buff_typeField;
    private int buff_valueField;
    private int remain_secField;
    private int isTodayChangedField;

    public int buff_type { get { return buff_typeField; } set { buff_typeField = value; } }
    public int buff_value { get { return buff_valueField; } set { buff_valueField = value; } }
    public int remain_sec { get { return remain_secField; } set { remain_secField = value; } }
    public int isTodayChanged { get { return isTodayChangedField; } set { isTodayChangedField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_boss_helper_record_d {
    /// <summary>
    /// o_boss_helper_record_d returns the loyalty total as a uint, as every o_cur_loyalty in this
    /// file does.
    /// </summary>
    private uint o_cur_loyaltyField;
    /// <summary>
    /// Every o_ class in this file ends with an int o_result. Because it is a value type, it is
    /// always written, and it is 0 when the sender never set it. No type here gives meaning to
    /// particular values.
    /// </summary>
    private int o_resultField;

    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_boss_helper_record_r returns its records in help_records. A null array is left out of the
/// written XML, so readers should treat a missing list and an empty one alike.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_boss_helper_record_r {
    private help_record[] help_recordsField;
    private int o_resultField;

    public help_record[] help_records { get { return help_recordsField; } set { help_recordsField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_application_accept {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_application_read returns the pending applications in appls. Each entry's user_no is the
/// target for the accept or reject requests.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_application_read {
    private clan_application[] applsField;
    private int o_resultField;

    public clan_application[] appls { get { return applsField; } set { applsField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_application_reject {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_application_submit_cancel {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_application_submit_or_join reports o_joined as a byte and o_submitted as an int. Both are
/// returned, and this class does not make them exclusive.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_application_submit_or_join {
    private byte o_joinedField;
    private int o_submittedField;
    private int o_resultField;

    public byte o_joined { get { return o_joinedField; } set { o_joinedField = value; } }
    public int o_submitted { get { return o_submittedField; } set { o_submittedField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_boss_end returns the clan score both before and after as ulongs. Subtracting them in
/// unchecked arithmetic when after is smaller wraps to a value near 18446744073709551615, so the
/// order should be checked first. For example, after 100 minus before 150 does not give -50.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_boss_end {
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    /// <summary>
    /// o_is_last_damage is an int, while clanner_boss_player keeps last_damage as an int of its
    /// own.
    /// </summary>
    private int o_is_last_damageField;
    private int o_boss_damageField;
    private ulong o_after_clan_scoreField;
    private ulong o_before_clan_scoreField;
    private int o_resultField;

    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return o_cur_scoreField; } set { o_cur_scoreField = value; } }
    public int o_is_last_damage { get { return o_is_last_damageField; } set { o_is_last_damageField = value; } }
    public int o_boss_damage { get { return o_boss_damageField; } set { o_boss_damageField = value; } }
    public ulong o_after_clan_score { get { return o_after_clan_scoreField; } set { o_after_clan_scoreField = value; } }
    public ulong o_before_clan_score { get { return o_before_clan_scoreField; } set { o_before_clan_scoreField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_boss_start returns o_game_no, which must be stored and sent back as
/// i_clan_boss_end.i_game_no. It also returns the starting damage, money, gems, the start time and
/// three separate buff and event arrays.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_boss_start {
    private int o_boss_damageField;
    private uint o_cur_moneyField;
    private uint o_cur_gemstoneField;
    /// <summary>
    /// o_game_no is the only link between a start reply and the matching end request. Nothing else
    /// in these messages pairs them.
    /// </summary>
    private long o_game_noField;
    private System.DateTime o_game_start_timeField;
    /// <summary>
    /// The three arrays use distinct element types, member_buff, period_event and clan_buff, so
    /// each is written with its own item element name and cannot be filled from another's type.
    /// </summary>
    private member_buff[] o_active_buffsField;
    private period_event[] o_active_eventsField;
    private clan_buff[] o_clan_buffsField;
    private int o_remain_play_coinField;
    private long o_passed_secField;
    private int o_resultField;

    public int o_boss_damage { get { return o_boss_damageField; } set { o_boss_damageField = value; } }
    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public long o_game_no { get { return o_game_noField; } set { o_game_noField = value; } }
    public System.DateTime o_game_start_time { get { return o_game_start_timeField; } set { o_game_start_timeField = value; } }
    public member_buff[] o_active_buffs { get { return o_active_buffsField; } set { o_active_buffsField = value; } }
    public period_event[] o_active_events { get { return o_active_eventsField; } set { o_active_eventsField = value; } }
    public clan_buff[] o_clan_buffs { get { return o_clan_buffsField; } set { o_clan_buffsField = value; } }
    public int o_remain_play_coin { get { return o_remain_play_coinField; } set { o_remain_play_coinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_buff_c and o_clan_grade_up share one shape: a uint gem total, a ulong score and the
/// result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_buff_c {
    private uint o_cur_gem_if_use_gemField;
    private ulong o_cur_scoreField;
    private int o_resultField;

    public uint o_cur_gem_if_use_gem { get { return o_cur_gem_if_use_gemField; } set { o_cur_gem_if_use_gemField = value; } }
    public ulong o_cur_score { get { return o_cur_scoreField; } set { o_cur_scoreField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_buff_r {
    private clan_buff[] buffsField;
    private int o_resultField;

    public clan_buff[] buffs { get { return buffsField; } set { buffsField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_create returns the new clan's int number, which later messages carry as i_clan_no. Its
/// money is a uint, like o_cur_money in the start responses.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_create {
    private int o_clan_noField;
    private uint o_remain_moneyField;
    private int o_resultField;

    public int o_clan_no { get { return o_clan_noField; } set { o_clan_noField = value; } }
    public uint o_remain_money { get { return o_remain_moneyField; } set { o_remain_moneyField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_destroy {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_grade_up {
    private uint o_cur_gem_if_use_gemField;
    private ulong o_cur_scoreField;
    private int o_resultField;

    public uint o_cur_gem_if_use_gem { get { return o_cur_gem_if_use_gemField; } set { o_cur_gem_if_use_gemField = value; } }
    public ulong o_cur_score { get { return o_cur_scoreField; } set { o_cur_scoreField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_info_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_leave {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_mission_clear_info_r lists clan_mission_clear_info entries for the group sent in the
/// request.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_mission_clear_info_r {
    private clan_mission_clear_info[] clan_mission_clear_infosField;
    private int o_resultField;

    public clan_mission_clear_info[] clan_mission_clear_infos { get { return clan_mission_clear_infosField; } set { clan_mission_clear_infosField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_name_change returns the clan score as a ulong, whereas the request spends a uint
/// i_use_score. A uint always widens into the ulong without loss.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_name_change {
    private ulong o_cur_clan_scoreField;
    private string o_old_clan_nameField;
    private int o_resultField;

    public ulong o_cur_clan_score { get { return o_cur_clan_scoreField; } set { o_cur_clan_scoreField = value; } }
    public string o_old_clan_name { get { return o_old_clan_nameField; } set { o_old_clan_nameField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_name_check {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_read is the fullest clan view, carrying number, name, grade, int marks, member count and
/// limit, level bound, ulong score and limit, texts, times, attendance pairs, flags and buffs. Its
/// int marks and flags must be narrowed to the ushort and byte widths of the matching request
/// fields before being sent back.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_read {
    private int o_clan_noField;
    private string o_clan_nameField;
    private int o_gradeField;
    private int o_mark_iconField;
    private int o_mark_backField;
    private int o_member_countField;
    private int o_member_limitField;
    private int o_level_lower_boundField;
    /// <summary>
    /// o_score and o_score_limit are both ulongs, so comparing them needs no conversion. Their
    /// difference is subject to the same unsigned wrap shown at o_clan_boss_end.
    /// </summary>
    private ulong o_scoreField;
    private ulong o_score_limitField;
    private string o_master_nickField;
    private string o_comment_messageField;
    private string o_notice_messageField;
    private System.DateTime o_ipt_timeField;
    private System.DateTime o_prev_attend_dateField;
    /// <summary>
    /// Each attendance date comes with an int count beside it, o_prev_attend_cnt and o_attend_cnt.
    /// o_clan_search holds the same four values in a different declaration order.
    /// </summary>
    private int o_prev_attend_cntField;
    private System.DateTime o_attend_dateField;
    private int o_attend_cntField;
    private int o_block_all_applicationField;
    private int o_need_accept_confirmField;
    private clan_buff[] buffsField;
    private int o_resultField;

    public int o_clan_no { get { return o_clan_noField; } set { o_clan_noField = value; } }
    public string o_clan_name { get { return o_clan_nameField; } set { o_clan_nameField = value; } }
    public int o_grade { get { return o_gradeField; } set { o_gradeField = value; } }
    public int o_mark_icon { get { return o_mark_iconField; } set { o_mark_iconField = value; } }
    public int o_mark_back { get { return o_mark_backField; } set { o_mark_backField = value; } }
    public int o_member_count { get { return o_member_countField; } set { o_member_countField = value; } }
    public int o_member_limit { get { return o_member_limitField; } set { o_member_limitField = value; } }
    public int o_level_lower_bound { get { return o_level_lower_boundField; } set { o_level_lower_boundField = value; } }
    public ulong o_score { get { return o_scoreField; } set { o_scoreField = value; } }
    public ulong o_score_limit { get { return o_score_limitField; } set { o_score_limitField = value; } }
    public string o_master_nick { get { return o_master_nickField; } set { o_master_nickField = value; } }
    public string o_comment_message { get { return o_comment_messageField; } set { o_comment_messageField = value; } }
    public string o_notice_message { get { return o_notice_messageField; } set { o_notice_messageField = value; } }
    public System.DateTime o_ipt_time { get { return o_ipt_timeField; } set { o_ipt_timeField = value; } }
    public System.DateTime o_prev_attend_date { get { return o_prev_attend_dateField; } set { o_prev_attend_dateField = value; } }
    public int o_prev_attend_cnt { get { return o_prev_attend_cntField; } set { o_prev_attend_cntField = value; } }
    public System.DateTime o_attend_date { get { return o_attend_dateField; } set { o_attend_dateField = value; } }
    public int o_attend_cnt { get { return o_attend_cntField; } set { o_attend_cntField = value; } }
    public int o_block_all_application { get { return o_block_all_applicationField; } set { o_block_all_applicationField = value; } }
    public int o_need_accept_confirm { get { return o_need_accept_confirmField; } set { o_need_accept_confirmField = value; } }
    public clan_buff[] buffs { get { return buffsField; } set { buffsField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_recommend_search {
    private recommend_clan_info[] clan_infosField;
    private int o_resultField;

    public recommend_clan_info[] clan_infos { get { return clan_infosField; } set { clan_infosField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_search holds most of o_clan_read's fields but no clan name or score limit, and it
/// declares buffs and the attendance values in a different order. XmlSerializer writes elements in
/// declaration order, so the two replies' XML is not laid out alike.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_search {
    private int o_clan_noField;
    private int o_gradeField;
    private int o_mark_iconField;
    private int o_mark_backField;
    private int o_member_countField;
    private int o_member_limitField;
    private int o_level_lower_boundField;
    private ulong o_scoreField;
    private string o_master_nickField;
    private string o_comment_messageField;
    private string o_notice_messageField;
    private System.DateTime o_ipt_timeField;
    private int o_block_all_applicationField;
    private int o_need_accept_confirmField;
    private clan_buff[] buffsField;
    private int o_attend_cntField;
    private System.DateTime o_attend_dateField;
    private int o_prev_attend_cntField;
    private System.DateTime o_prev_attend_dateField;
    private int o_resultField;

    public int o_clan_no { get { return o_clan_noField; } set { o_clan_noField = value; } }
    public int o_grade { get { return o_gradeField; } set { o_gradeField = value; } }
    public int o_mark_icon { get { return o_mark_iconField; } set { o_mark_iconField = value; } }
    public int o_mark_back { get { return o_mark_backField; } set { o_mark_backField = value; } }
    public int o_member_count { get { return o_member_countField; } set { o_member_countField = value; } }
    public int o_member_limit { get { return o_member_limitField; } set { o_member_limitField = value; } }
    public int o_level_lower_bound { get { return o_level_lower_boundField; } set { o_level_lower_boundField = value; } }
    public ulong o_score { get { return o_scoreField; } set { o_scoreField = value; } }
    public string o_master_nick { get { return o_master_nickField; } set { o_master_nickField = value; } }
    public string o_comment_message { get { return o_comment_messageField; } set { o_comment_messageField = value; } }
    public string o_notice_message { get { return o_notice_messageField; } set { o_notice_messageField = value; } }
    public System.DateTime o_ipt_time { get { return o_ipt_timeField; } set { o_ipt_timeField = value; } }
    public int o_block_all_application { get { return o_block_all_applicationField; } set { o_block_all_applicationField = value; } }
    public int o_need_accept_confirm { get { return o_need_accept_confirmField; } set { o_need_accept_confirmField = value; } }
    public clan_buff[] buffs { get { return buffsField; } set { buffsField = value; } }
    public int o_attend_cnt { get { return o_attend_cntField; } set { o_attend_cntField = value; } }
    public System.DateTime o_attend_date { get { return o_attend_dateField; } set { o_attend_dateField = value; } }
    public int o_prev_attend_cnt { get { return o_prev_attend_cntField; } set { o_prev_attend_cntField = value; } }
    public System.DateTime o_prev_attend_date { get { return o_prev_attend_dateField; } set { o_prev_attend_dateField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_shop_arrange_c returns the updated shop list with the clan score, while
/// o_clan_shop_arrange_r returns only the list.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_shop_arrange_c {
    private clan_shop_arrange[] infosField;
    private ulong o_cur_clan_scoreField;
    private int o_resultField;

    public clan_shop_arrange[] infos { get { return infosField; } set { infosField = value; } }
    public ulong o_cur_clan_score { get { return o_cur_clan_scoreField; } set { o_cur_clan_scoreField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_shop_arrange_r {
    private clan_shop_arrange[] infosField;
    private int o_resultField;

    public clan_shop_arrange[] infos { get { return infosField; } set { infosField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_shop_buy_buff_c reports remaining time as an int, narrower than
/// clan_shop_arrange.remain_sec, a long.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_shop_buy_buff_c {
    private uint o_cur_loyaltyField;
    private int o_arrange_remain_secField;
    private int o_resultField;

    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public int o_arrange_remain_sec { get { return o_arrange_remain_secField; } set { o_arrange_remain_secField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_shop_buy_count_u reports what remains as a long count, the same width as
/// clan_shop_arrange.item_cnt.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_shop_buy_count_u {
    private uint o_cur_loyaltyField;
    private long o_arrange_remain_cntField;
    private int o_resultField;

    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public long o_arrange_remain_cnt { get { return o_arrange_remain_cntField; } set { o_arrange_remain_cntField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_shop_buy_detail_u has exactly the shape of o_clan_shop_buy_count_u.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_shop_buy_detail_u {
    private uint o_cur_loyaltyField;
    private long o_arrange_remain_cntField;
    private int o_resultField;

    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public long o_arrange_remain_cnt { get { return o_arrange_remain_cntField; } set { o_arrange_remain_cntField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_shop_buy_playcoin_u returns the int coin count with a long o_passed_sec, the same pair as
/// clanner_game_play_board.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_shop_buy_playcoin_u {
    private int o_cur_play_coinField;
    private long o_passed_secField;
    private uint o_cur_loyaltyField;
    private int o_resultField;

    public int o_cur_play_coin { get { return o_cur_play_coinField; } set { o_cur_play_coinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_shop_pester_r answers the member-less i_clan_shop_pester_r with only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_shop_pester_r {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_tower_end mixes an int o_add_score with ulong score totals. Adding a signed int to a
/// ulong needs an explicit conversion, and a negative value cast unchecked turns into a very large
/// ulong.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_tower_end {
    private ulong o_after_clan_scoreField;
    private ulong o_before_clan_scoreField;
    private int o_add_scoreField;
    private uint o_cur_loyaltyField;
    private ulong o_cur_scoreField;
    private int o_remain_play_coinField;
    private long o_passed_secField;
    private int o_resultField;

    public ulong o_after_clan_score { get { return o_after_clan_scoreField; } set { o_after_clan_scoreField = value; } }
    public ulong o_before_clan_score { get { return o_before_clan_scoreField; } set { o_before_clan_scoreField = value; } }
    public int o_add_score { get { return o_add_scoreField; } set { o_add_scoreField = value; } }
    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return o_cur_scoreField; } set { o_cur_scoreField = value; } }
    public int o_remain_play_coin { get { return o_remain_play_coinField; } set { o_remain_play_coinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clan_tower_start has o_clan_boss_start's fields except o_boss_damage. Its o_game_no feeds
/// i_clan_tower_end.i_game_no in the same way.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clan_tower_start {
    private uint o_cur_moneyField;
    private uint o_cur_gemstoneField;
    private long o_game_noField;
    private System.DateTime o_game_start_timeField;
    private member_buff[] o_active_buffsField;
    private period_event[] o_active_eventsField;
    private clan_buff[] o_clan_buffsField;
    private int o_remain_play_coinField;
    private long o_passed_secField;
    private int o_resultField;

    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public long o_game_no { get { return o_game_noField; } set { o_game_noField = value; } }
    public System.DateTime o_game_start_time { get { return o_game_start_timeField; } set { o_game_start_timeField = value; } }
    public member_buff[] o_active_buffs { get { return o_active_buffsField; } set { o_active_buffsField = value; } }
    public period_event[] o_active_events { get { return o_active_eventsField; } set { o_active_eventsField = value; } }
    public clan_buff[] o_clan_buffs { get { return o_clan_buffsField; } set { o_clan_buffsField = value; } }
    public int o_remain_play_coin { get { return o_remain_play_coinField; } set { o_remain_play_coinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clanner_attend_and_reward_cu returns o_can_reward as an int, while o_clanner_boss_info_r uses
/// a byte under the same name.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_attend_and_reward_cu {
    private int o_attend_countField;
    private ulong o_after_clan_scoreField;
    private ulong o_cur_scoreField;
    private int o_can_rewardField;
    private int o_resultField;

    public int o_attend_count { get { return o_attend_countField; } set { o_attend_countField = value; } }
    public ulong o_after_clan_score { get { return o_after_clan_scoreField; } set { o_after_clan_scoreField = value; } }
    public ulong o_cur_score { get { return o_cur_scoreField; } set { o_cur_scoreField = value; } }
    public int o_can_reward { get { return o_can_rewardField; } set { o_can_rewardField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clanner_boss_info_r carries three numbered reward slots as separate index and count ints
/// beside o_reward_cnt. No array links them, so each slot is read by name.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_boss_info_r {
    private byte o_is_clearField;
    private int o_regen_remain_secField;
    private byte o_can_rewardField;
    private int o_boss_damageField;
    private int o_boss_noField;
    private int o_mission_indexField;
    private int o_reward_cntField;
    private int o_reward_shop_index_1Field;
    private int o_reward_shop_index_2Field;
    private int o_reward_shop_index_3Field;
    private int o_reward_shop_cnt_1Field;
    private int o_reward_shop_cnt_2Field;
    private int o_reward_shop_cnt_3Field;
    private int o_resultField;

    public byte o_is_clear { get { return o_is_clearField; } set { o_is_clearField = value; } }
    public int o_regen_remain_sec { get { return o_regen_remain_secField; } set { o_regen_remain_secField = value; } }
    public byte o_can_reward { get { return o_can_rewardField; } set { o_can_rewardField = value; } }
    public int o_boss_damage { get { return o_boss_damageField; } set { o_boss_damageField = value; } }
    public int o_boss_no { get { return o_boss_noField; } set { o_boss_noField = value; } }
    public int o_mission_index { get { return o_mission_indexField; } set { o_mission_indexField = value; } }
    public int o_reward_cnt { get { return o_reward_cntField; } set { o_reward_cntField = value; } }
    public int o_reward_shop_index_1 { get { return o_reward_shop_index_1Field; } set { o_reward_shop_index_1Field = value; } }
    public int o_reward_shop_index_2 { get { return o_reward_shop_index_2Field; } set { o_reward_shop_index_2Field = value; } }
    public int o_reward_shop_index_3 { get { return o_reward_shop_index_3Field; } set { o_reward_shop_index_3Field = value; } }
    public int o_reward_shop_cnt_1 { get { return o_reward_shop_cnt_1Field; } set { o_reward_shop_cnt_1Field = value; } }
    public int o_reward_shop_cnt_2 { get { return o_reward_shop_cnt_2Field; } set { o_reward_shop_cnt_2Field = value; } }
    public int o_reward_shop_cnt_3 { get { return o_reward_shop_cnt_3Field; } set { o_reward_shop_cnt_3Field = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clanner_boss_players_r returns the per-player entries for the requested mission index.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_boss_players_r {
    private clanner_boss_player[] clanner_boss_playersField;
    private int o_resultField;

    public clanner_boss_player[] clanner_boss_players { get { return clanner_boss_playersField; } set { clanner_boss_playersField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clanner_boss_reward_info_u returns loyalty and an int o_refresh_mail. Its values are not
/// interpreted in this file.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_boss_reward_info_u {
    private uint o_cur_loyaltyField;
    private int o_refresh_mailField;
    private int o_resultField;

    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public int o_refresh_mail { get { return o_refresh_mailField; } set { o_refresh_mailField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_change_master {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_change_master_dive {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clanner_game_play_board_r returns the clanner_game_play_board list.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_game_play_board_r {
    private clanner_game_play_board[] clanner_game_play_boardsField;
    private int o_resultField;

    public clanner_game_play_board[] clanner_game_play_boards { get { return clanner_game_play_boardsField; } set { clanner_game_play_boardsField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_info_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_kick {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clanner_login returns the joined clan's number, name and int marks, two dates, joined and
/// submitted flags, the member grade and veto, all as ints. The property o_clan_appl_submmitted is
/// written with exactly this spelling as its element name.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_login {
    private int o_clan_noField;
    private string o_clan_nameField;
    private int o_mark_iconField;
    private int o_mark_backField;
    private System.DateTime o_attend_dateField;
    private System.DateTime o_reward_date_1Field;
    private int o_clan_joinedField;
    private int o_clan_appl_submmittedField;
    private int o_clanner_gradeField;
    private int o_clanner_vetoField;
    private int o_resultField;

    public int o_clan_no { get { return o_clan_noField; } set { o_clan_noField = value; } }
    public string o_clan_name { get { return o_clan_nameField; } set { o_clan_nameField = value; } }
    public int o_mark_icon { get { return o_mark_iconField; } set { o_mark_iconField = value; } }
    public int o_mark_back { get { return o_mark_backField; } set { o_mark_backField = value; } }
    public System.DateTime o_attend_date { get { return o_attend_dateField; } set { o_attend_dateField = value; } }
    public System.DateTime o_reward_date_1 { get { return o_reward_date_1Field; } set { o_reward_date_1Field = value; } }
    public int o_clan_joined { get { return o_clan_joinedField; } set { o_clan_joinedField = value; } }
    public int o_clan_appl_submmitted { get { return o_clan_appl_submmittedField; } set { o_clan_appl_submmittedField = value; } }
    public int o_clanner_grade { get { return o_clanner_gradeField; } set { o_clanner_gradeField = value; } }
    public int o_clanner_veto { get { return o_clanner_vetoField; } set { o_clanner_vetoField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_message_update {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_nickname_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clanner_read_all returns the clanner_info list for the clan number sent in the request.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_read_all {
    private clanner_info[] clannersField;
    private int o_resultField;

    public clanner_info[] clanners { get { return clannersField; } set { clannersField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_submaster_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_clanner_tower_reward_info_u holds an o_mission_reward of type MissionRewardResult and an o_db
/// of type DBResult, both of which XmlSerializer writes as nested elements.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class o_clanner_tower_reward_info_u {
    private MissionRewardResult o_mission_rewardField;
    private DBResult o_dbField;
    private int o_resultField;

    public MissionRewardResult o_mission_reward { get { return o_mission_rewardField; } set { o_mission_rewardField = value; } }
    public DBResult o_db { get { return o_dbField; } set { o_dbField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// period_event is the element type of o_active_events in both start responses. It carries an int
/// type with three int values, a byte option, title and body strings, an sbyte use_period and start
/// and end DateTimes, none of which are interpreted here.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class period_event {
    private int event_typeField;
    private int event_value_1Field;
    private int event_value_2Field;
    private int event_value_3Field;
    private byte ex_optionField;
    private string titleField;
    private string bodyField;
    private sbyte use_periodField;
    /// <summary>
    /// start_time and end_time are always written, each defaulting to DateTime.MinValue when unset.
    /// An event with neither set still goes out with both.
    /// </summary>
    private System.DateTime start_timeField;
    private System.DateTime end_timeField;

    public int event_type { get { return event_typeField; } set { event_typeField = value; } }
    public int event_value_1 { get { return event_value_1Field; } set { event_value_1Field = value; } }
    public int event_value_2 { get { return event_value_2Field; } set { event_value_2Field = value; } }
    public int event_value_3 { get { return event_value_3Field; } set { event_value_3Field = value; } }
    public byte ex_option { get { return ex_optionField; } set { ex_optionField = value; } }
    public string title { get { return titleField; } set { titleField = value; } }
    public string body { get { return bodyField; } set { bodyField = value; } }
    public sbyte use_period { get { return use_periodField; } set { use_periodField = value; } }
    public System.DateTime start_time { get { return start_timeField; } set { start_timeField = value; } }
    public System.DateTime end_time { get { return end_timeField; } set { end_timeField = value; } }
}

/// <summary>
/// recommend_clan_info holds a subset of the o_clan_search fields without the o_ prefix, adding the
/// clan_name that o_clan_search lacks and dropping score, notice, buffs and attendance. It is the
/// element type of o_clan_recommend_search.clan_infos.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameservice.example:7069")]
public class recommend_clan_info {
    private int clan_noField;
    private string clan_nameField;
    private int gradeField;
    private int mark_iconField;
    private int mark_backField;
    private int member_countField;
    private int member_limitField;
    private int level_lower_boundField;
    private string master_nickField;
    private string comment_messageField;
    private System.DateTime ipt_timeField;
    /// <summary>
    /// block_all_application and need_accept_confirm are ints here, as in o_clan_read. They would
    /// need narrowing to send as the byte i_need_accept_confirm.
    /// </summary>
    private int block_all_applicationField;
    private int need_accept_confirmField;

    public int clan_no { get { return clan_noField; } set { clan_noField = value; } }
    public string clan_name { get { return clan_nameField; } set { clan_nameField = value; } }
    public int grade { get { return gradeField; } set { gradeField = value; } }
    public int mark_icon { get { return mark_iconField; } set { mark_iconField = value; } }
    public int mark_back { get { return mark_backField; } set { mark_backField = value; } }
    public int member_count { get { return member_countField; } set { member_countField = value; } }
    public int member_limit { get { return member_limitField; } set { member_limitField = value; } }
    public int level_lower_bound { get { return level_lower_boundField; } set { level_lower_boundField = value; } }
    public string master_nick { get { return master_nickField; } set { master_nickField = value; } }
    public string comment_message { get { return comment_messageField; } set { comment_messageField = value; } }
    public System.DateTime ipt_time { get { return ipt_timeField; } set { ipt_timeField = value; } }
    public int block_all_application { get { return block_all_applicationField; } set { block_all_applicationField = value; } }
    public int need_accept_confirm { get { return need_accept_confirmField; } set { need_accept_confirmField = value; } }
}
