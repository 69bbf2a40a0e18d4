// Message types of the Arena web service (wsdl pattern).
using System;
using System.Xml.Serialization;

/// <summary>
/// Plain XML-serializable message classes for the arena calls. Each class holds only private
/// backing fields behind public get/set properties with no checks, so whatever a caller assigns is
/// written out as-is. XmlSerializer writes each public property as an element named after it, in
/// the XmlType namespace, and reads it back through the implicit parameterless constructor. The
/// battle-user message nests an arena_character_info array and the round-start message nests a
/// used_char_info array, so those two classes travel only inside their parents. Every i_ message
/// carries an xhash string alongside a user number and an arena number, and every o_ message
/// carries an int o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://game-service.example:7069")]
public class arena_character_info {
    /// <summary>
    /// The same char_no and char_index appear in used_char_info, but char_level there is a byte. A
    /// level of 300 here becomes 44 under an unchecked (byte) cast when copied across.
    /// </summary>
    private long char_noField;
    private int char_indexField;
    private int char_levelField;
    private byte enchant_levelField;
    private byte enchant_level2Field;
    /// <summary>
    /// When ultimate_data is null the serializer omits its element, while an empty string writes an
    /// empty element, so the two arrive differently.
    /// </summary>
    private string ultimate_dataField;
    /// <summary>
    /// The twelve rune slots are separate long fields rather than an array, so every slot is always
    /// serialized, even at zero. A thirteenth slot needs a new field and property pair.
    /// used_char_info keeps runes as an int[] instead, so copying between the two narrows each
    /// value.
    /// </summary>
    private long rune_0Field;
    private long rune_1Field;
    private long rune_2Field;
    private long rune_3Field;
    private long rune_4Field;
    private long rune_5Field;
    private long rune_6Field;
    private long rune_7Field;
    private long rune_8Field;
    private long rune_9Field;
    private long rune_10Field;
    private long rune_11Field;
    /// <summary>
    /// slot_no is an int, whereas used_char_info stores its slot as an sbyte slot_idx limited to
    /// -128 through 127.
    /// </summary>
    private int slot_noField;

    /// <summary>
    /// Property names double as XML element names, so renaming any property here or below changes
    /// the wire format.
    /// </summary>
    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
    public int char_level { get { return char_levelField; } set { char_levelField = value; } }
    public byte enchant_level { get { return enchant_levelField; } set { enchant_levelField = value; } }
    public byte enchant_level2 { get { return enchant_level2Field; } set { enchant_level2Field = value; } }
    public string ultimate_data { get { return ultimate_dataField; } set { ultimate_dataField = value; } }
    public long rune_0 { get { return rune_0Field; } set { rune_0Field = value; } }
    public long rune_1 { get { return rune_1Field; } set { rune_1Field = value; } }
    public long rune_2 { get { return rune_2Field; } set { rune_2Field = value; } }
    public long rune_3 { get { return rune_3Field; } set { rune_3Field = value; } }
    public long rune_4 { get { return rune_4Field; } set { rune_4Field = value; } }
    public long rune_5 { get { return rune_5Field; } set { rune_5Field = value; } }
    public long rune_6 { get { return rune_6Field; } set { rune_6Field = value; } }
    public long rune_7 { get { return rune_7Field; } set { rune_7Field = value; } }
    public long rune_8 { get { return rune_8Field; } set { rune_8Field = value; } }
    public long rune_9 { get { return rune_9Field; } set { rune_9Field = value; } }
    public long rune_10 { get { return rune_10Field; } set { rune_10Field = value; } }
    public long rune_11 { get { return rune_11Field; } set { rune_11Field = value; } }
    public int slot_no { get { return slot_noField; } set { slot_noField = value; } }
}

/// <summary>
/// Its user and arena numbers also appear in both round messages below. currency_type is a byte, so
/// only 0 through 255 can be sent.
/// </summary>
[Serializable]
[XmlType(Namespace="http://game-service.example:7069")]
public class i_arena_battle_user_r {
    private long i_user_noField;
    private long i_arena_noField;
    private byte currency_typeField;
    /// <summary>
    /// Nothing in this class computes or checks xhash. The caller's value is sent unchanged, and
    /// null drops the element.
    /// </summary>
    private string xhashField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_arena_no { get { return i_arena_noField; } set { i_arena_noField = value; } }
    public byte currency_type { get { return currency_typeField; } set { currency_typeField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
}

[Serializable]
[XmlType(Namespace="http://game-service.example:7069")]
public class i_arena_round_end_u {
    private long i_user_noField;
    private long i_arena_noField;
    /// <summary>
    /// i_win_flag is a byte rather than a bool, so values other than 0 and 1 pass through
    /// serialization unchanged.
    /// </summary>
    private byte i_win_flagField;
    private int i_rank_pointField;
    private int i_honor_pointField;
    private short i_cur_win_cnt_accField;
    private long i_target_user_noField;
    private string i_pub_dataField;
    private string xhashField;
    /// <summary>
    /// Both auto counters are sbyte, with a range of -128 to 127. An int count of 200 cast
    /// unchecked to sbyte arrives as -56.
    /// </summary>
    private sbyte i_auto_battle_cntField;
    private sbyte i_auto_skill_cntField;
    /// <summary>
    /// i_play_real_sec is an int, while o_passed_sec in o_arena_round_c is a long, so moving that
    /// value here needs an explicit narrowing cast.
    /// </summary>
    private int i_play_real_secField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_arena_no { get { return i_arena_noField; } set { i_arena_noField = value; } }
    public byte i_win_flag { get { return i_win_flagField; } set { i_win_flagField = value; } }
    public int i_rank_point { get { return i_rank_pointField; } set { i_rank_pointField = value; } }
    public int i_honor_point { get { return i_honor_pointField; } set { i_honor_pointField = value; } }
    /// <summary>
    /// This short matches the short o_win_cnt_acc in both round response classes, so values above
    /// 32,767 cannot be carried by any of them.
    /// </summary>
    public short i_cur_win_cnt_acc { get { return i_cur_win_cnt_accField; } set { i_cur_win_cnt_accField = value; } }
    public long i_target_user_no { get { return i_target_user_noField; } set { i_target_user_noField = value; } }
    public string i_pub_data { get { return i_pub_dataField; } set { i_pub_dataField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
    public sbyte i_auto_battle_cnt { get { return i_auto_battle_cntField; } set { i_auto_battle_cntField = value; } }
    public sbyte i_auto_skill_cnt { get { return i_auto_skill_cntField; } set { i_auto_skill_cntField = value; } }
    public int i_play_real_sec { get { return i_play_real_secField; } set { i_play_real_secField = value; } }
}

[Serializable]
[XmlType(Namespace="http://game-service.example:7069")]
public class i_arena_round_start_u {
    private long i_user_noField;
    private long i_arena_noField;
    private short i_cur_win_cnt_accField;
    private long i_target_user_noField;
    private short i_target_user_levelField;
    /// <summary>
    /// The array is written as a wrapper element with one child per entry. A null array omits the
    /// wrapper, while an empty array writes an empty wrapper.
    /// </summary>
    private used_char_info[] i_used_char_listField;
    private sbyte i_keep_winField;
    /// <summary>
    /// These two ints have the same type as o_target_rmd and o_user_rmd in o_arena_battle_user_r,
    /// so values from there fit here without conversion.
    /// </summary>
    private int i_target_rmdField;
    private int i_user_rmdField;
    private string xhashField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_arena_no { get { return i_arena_noField; } set { i_arena_noField = value; } }
    public short i_cur_win_cnt_acc { get { return i_cur_win_cnt_accField; } set { i_cur_win_cnt_accField = value; } }
    public long i_target_user_no { get { return i_target_user_noField; } set { i_target_user_noField = value; } }
    public short i_target_user_level { get { return i_target_user_levelField; } set { i_target_user_levelField = value; } }
    /// <summary>
    /// i_used_char_list places no limit on the array's length; the serializer writes as many
    /// entries as the array holds.
    /// </summary>
    public used_char_info[] i_used_char_list { get { return i_used_char_listField; } set { i_used_char_listField = value; } }
    public sbyte i_keep_win { get { return i_keep_winField; } set { i_keep_winField = value; } }
    public int i_target_rmd { get { return i_target_rmdField; } set { i_target_rmdField = value; } }
    public int i_user_rmd { get { return i_user_rmdField; } set { i_user_rmdField = value; } }
    public string xhash { get { return xhashField; } set { xhashField = value; } }
}

[Serializable]
[XmlType(Namespace="http://game-service.example:7069")]
public class o_arena_battle_user_r {
    private long o_target_user_noField;
    private int o_target_rank_pointField;
    private int o_user_rmdField;
    private int o_target_rmdField;
    /// <summary>
    /// o_cur_gemstone and o_cur_money are uint and cannot hold negatives. Subtracting a larger
    /// amount in unchecked code wraps, so 5 - 10 gives 4,294,967,291.
    /// </summary>
    private uint o_cur_gemstoneField;
    private uint o_cur_moneyField;
    private short o_target_user_levelField;
    private string o_target_nick_nameField;
    private int o_target_win_cntField;
    private int o_target_defeat_cntField;
    /// <summary>
    /// A null character_info_list omits the element, while an empty array writes an empty one. Each
    /// entry is a full arena_character_info with all twelve rune fields.
    /// </summary>
    private arena_character_info[] character_info_listField;
    private int o_arena_start_flagField;
    /// <summary>
    /// The R, B and G groups are twelve separate ints, four per letter. Value types are always
    /// serialized, so an unset one reads back as 0 and cannot be told apart from a real 0.
    /// </summary>
    private int o_R1Field;
    private int o_R2Field;
    private int o_R3Field;
    private int o_R4Field;
    private int o_B1Field;
    private int o_B2Field;
    private int o_B3Field;
    private int o_B4Field;
    private int o_G1Field;
    private int o_G2Field;
    private int o_G3Field;
    private int o_G4Field;
    /// <summary>
    /// A null o_target_victory_message is omitted from the output, and an empty string is written
    /// as an empty element.
    /// </summary>
    private string o_target_victory_messageField;
    /// <summary>
    /// o_result is present in every o_ message here; these classes attach no meaning to its values.
    /// </summary>
    private int o_resultField;

    public long o_target_user_no { get { return o_target_user_noField; } set { o_target_user_noField = value; } }
    public int o_target_rank_point { get { return o_target_rank_pointField; } set { o_target_rank_pointField = value; } }
    public int o_user_rmd { get { return o_user_rmdField; } set { o_user_rmdField = value; } }
    public int o_target_rmd { get { return o_target_rmdField; } set { o_target_rmdField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public short o_target_user_level { get { return o_target_user_levelField; } set { o_target_user_levelField = value; } }
    public string o_target_nick_name { get { return o_target_nick_nameField; } set { o_target_nick_nameField = value; } }
    public int o_target_win_cnt { get { return o_target_win_cntField; } set { o_target_win_cntField = value; } }
    public int o_target_defeat_cnt { get { return o_target_defeat_cntField; } set { o_target_defeat_cntField = value; } }
    public arena_character_info[] character_info_list { get { return character_info_listField; } set { character_info_listField = value; } }
    public int o_arena_start_flag { get { return o_arena_start_flagField; } set { o_arena_start_flagField = value; } }
    public int o_R1 { get { return o_R1Field; } set { o_R1Field = value; } }
    public int o_R2 { get { return o_R2Field; } set { o_R2Field = value; } }
    public int o_R3 { get { return o_R3Field; } set { o_R3Field = value; } }
    public int o_R4 { get { return o_R4Field; } set { o_R4Field = value; } }
    public int o_B1 { get { return o_B1Field; } set { o_B1Field = value; } }
    public int o_B2 { get { return o_B2Field; } set { o_B2Field = value; } }
    public int o_B3 { get { return o_B3Field; } set { o_B3Field = value; } }
    public int o_B4 { get { return o_B4Field; } set { o_B4Field = value; } }
    public int o_G1 { get { return o_G1Field; } set { o_G1Field = value; } }
    public int o_G2 { get { return o_G2Field; } set { o_G2Field = value; } }
    public int o_G3 { get { return o_G3Field; } set { o_G3Field = value; } }
    public int o_G4 { get { return o_G4Field; } set { o_G4Field = value; } }
    public string o_target_victory_message { get { return o_target_victory_messageField; } set { o_target_victory_messageField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://game-service.example:7069")]
public class o_arena_round_c {
    private long o_arena_noField;
    /// <summary>
    /// o_win_cnt_accprev and o_win_cnt_acc are both shorts, so their difference, for example 7 - 5
    /// = 2, comes out as an int in C#. Storing it back into a short needs a cast.
    /// </summary>
    private short o_win_cnt_accprevField;
    private int o_remain_play_coinField;
    /// <summary>
    /// o_passed_sec is a long, so it can exceed anything the int i_play_real_sec can take.
    /// </summary>
    private long o_passed_secField;
    private short o_win_cnt_accField;
    private uint o_cur_gemstoneField;
    private int o_resultField;

    public long o_arena_no { get { return o_arena_noField; } set { o_arena_noField = value; } }
    public short o_win_cnt_accprev { get { return o_win_cnt_accprevField; } set { o_win_cnt_accprevField = value; } }
    public int o_remain_play_coin { get { return o_remain_play_coinField; } set { o_remain_play_coinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public short o_win_cnt_acc { get { return o_win_cnt_accField; } set { o_win_cnt_accField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://game-service.example:7069")]
public class o_arena_round_end_u {
    private short o_win_cnt_accField;
    private int o_cur_rank_pointField;
    private int o_cur_honor_pointField;
    private short o_win_cnt_accmaxField;
    private int o_win_cntField;
    private int o_defeat_cntField;
    /// <summary>
    /// o_is_changed_score is an int flag that sits beside the two clan scores. Nothing in this
    /// class ties its value to whether those scores differ.
    /// </summary>
    private int o_is_changed_scoreField;
    /// <summary>
    /// Both clan scores are ulong. Computing o_after_clan_score - o_before_clan_score when after is
    /// smaller wraps in unchecked code, so 100 - 150 gives 18,446,744,073,709,551,566.
    /// </summary>
    private ulong o_after_clan_scoreField;
    private ulong o_before_clan_scoreField;
    private uint o_cur_loyaltyField;
    /// <summary>
    /// o_cur_score is a ulong, while o_cur_loyalty is a uint, so the two cannot be combined without
    /// widening the uint first.
    /// </summary>
    private ulong o_cur_scoreField;
    private int o_resultField;

    public short o_win_cnt_acc { get { return o_win_cnt_accField; } set { o_win_cnt_accField = value; } }
    public int o_cur_rank_point { get { return o_cur_rank_pointField; } set { o_cur_rank_pointField = value; } }
    public int o_cur_honor_point { get { return o_cur_honor_pointField; } set { o_cur_honor_pointField = value; } }
    public short o_win_cnt_accmax { get { return o_win_cnt_accmaxField; } set { o_win_cnt_accmaxField = value; } }
    public int o_win_cnt { get { return o_win_cntField; } set { o_win_cntField = value; } }
    public int o_defeat_cnt { get { return o_defeat_cntField; } set { o_defeat_cntField = value; } }
    public int o_is_changed_score { get { return o_is_changed_scoreField; } set { o_is_changed_scoreField = value; } }
    public ulong o_after_clan_score { get { return o_after_clan_scoreField; } set { o_after_clan_scoreField = value; } }
    public ulong o_before_clan_score { get { return o_before_clan_scoreField; } set { o_before_clan_scoreField = value; } }
    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public ulong o_cur_score { get { return o_cur_scoreField; } set { o_cur_scoreField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://game-service.example:7069")]
public class o_arena_round_start_u {
    /// <summary>
    /// The DateTime is always serialized. If it is never set it goes out as DateTime.MinValue, and
    /// its Kind decides whether the written xs:dateTime text carries a UTC or offset suffix.
    /// </summary>
    private System.DateTime o_game_start_timeField;
    private int o_resultField;

    public System.DateTime o_game_start_time { get { return o_game_start_timeField; } set { o_game_start_timeField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://game-service.example:7069")]
public class used_char_info {
    /// <summary>
    /// slot_idx and char_grade are sbyte, so values outside -128 through 127 cannot be represented.
    /// char_level is a byte here, against the int used in arena_character_info.
    /// </summary>
    private sbyte slot_idxField;
    private long char_noField;
    private int char_indexField;
    private sbyte char_gradeField;
    private byte char_levelField;
    private byte enchant_levelField;
    private byte enchant_level2Field;
    /// <summary>
    /// char_exp is an int with no lower bound enforced, so negative experience values serialize
    /// unchanged.
    /// </summary>
    private int char_expField;
    /// <summary>
    /// rune_list is an int[] with no fixed length, unlike the twelve long rune fields of
    /// arena_character_info. A null list drops the element from the output.
    /// </summary>
    private int[] rune_listField;

    public sbyte slot_idx { get { return slot_idxField; } set { slot_idxField = value; } }
    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
    public sbyte char_grade { get { return char_gradeField; } set { char_gradeField = value; } }
    public byte char_level { get { return char_levelField; } set { char_levelField = value; } }
    public byte enchant_level { get { return enchant_levelField; } set { enchant_levelField = value; } }
    public byte enchant_level2 { get { return enchant_level2Field; } set { enchant_level2Field = value; } }
    public int char_exp { get { return char_expField; } set { char_expField = value; } }
    public int[] rune_list { get { return rune_listField; } set { rune_listField = value; } }
}
