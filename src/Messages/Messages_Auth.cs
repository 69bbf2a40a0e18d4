// Message types of the Auth web service (wsdl pattern).
using System;
using System.Xml.Serialization;

/// <summary>
/// Plain data holders that XmlSerializer writes to and reads from the Auth service's XML messages,
/// all in one XML namespace. Every class keeps private backing fields behind public get/set
/// properties, so the serializer maps each property to a child element, and the implicit
/// parameterless constructor lets it create instances. Types prefixed i_ carry only parameters,
/// while each o_ type carries an int o_result next to any payload. Responses nest other types from
/// here: o_member_login_v25 holds arrays of member_user_info and rewarded_info, and
/// o_user_login_v20 holds one user_login_info and one key_info. Nothing here validates or computes
/// values, so every rule on them is enforced by whoever fills or reads these objects.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class i_ck_xc {
    /// <summary>
    /// A long, so un has the full 64-bit range; if its element is missing on deserialization it
    /// stays 0.
    /// </summary>
    private long unField;
    /// <summary>
    /// A null h is left out of the output entirely rather than written as an empty element, and a
    /// missing element leaves it null.
    /// </summary>
    private string hField;

    public long un { get { return unField; } set { unField = value; } }
    public string h { get { return hField; } set { hField = value; } }
}

/// <summary>
/// Having no members, this type serializes to an empty element, and any children found in incoming
/// XML are skipped as unknown elements without an error.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class i_h_detect_log_c {

}

/// <summary>
/// Without a TypeName on XmlType, the class name, including its v16 suffix, is the XML type name,
/// so renaming the class changes what goes on the wire.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class i_member_login_v16 {
    private long i_user_noField;
    /// <summary>
    /// A plain int, so any platform code passes through unchecked; 0 is what a missing element
    /// leaves, and it cannot be told apart from a real 0.
    /// </summary>
    private int i_platform_typeField;
    private string i_platform_user_idField;
    private string i_nick_nameField;
    private string i_device_model_nameField;
    /// <summary>
    /// An sbyte holds only -128 to 127, so an incoming value such as 200 makes deserialization
    /// throw rather than wrap around.
    /// </summary>
    private sbyte i_os_typeField;
    private string i_os_versionField;
    /// <summary>
    /// Same sbyte range as i_os_type, so the same overflow rule applies.
    /// </summary>
    private sbyte i_marketField;
    /// <summary>
    /// Carried as an opaque string; a null token is omitted from the message.
    /// </summary>
    private string i_tokenField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
    public string i_platform_user_id { get { return i_platform_user_idField; } set { i_platform_user_idField = value; } }
    public string i_nick_name { get { return i_nick_nameField; } set { i_nick_nameField = value; } }
    public string i_device_model_name { get { return i_device_model_nameField; } set { i_device_model_nameField = value; } }
    public sbyte i_os_type { get { return i_os_typeField; } set { i_os_typeField = value; } }
    public string i_os_version { get { return i_os_versionField; } set { i_os_versionField = value; } }
    public sbyte i_market { get { return i_marketField; } set { i_marketField = value; } }
    public string i_token { get { return i_tokenField; } set { i_tokenField = value; } }
}

/// <summary>
/// Holds only un, with the same long type as i_ck_xc.un, so values can be copied between the two
/// without conversion.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class i_upt_sd {
    private long unField;

    public long un { get { return unField; } set { unField = value; } }
}

/// <summary>
/// Unlike i_member_login_v16, this type has no i_user_no and adds i_phone_num, and it declares
/// i_platform_user_id before i_platform_type. XmlSerializer emits elements in declaration order, so
/// moving properties here changes the element order in the message.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class i_user_login_v14 {
    private string i_platform_user_idField;
    private int i_platform_typeField;
    private string i_phone_numField;
    private sbyte i_marketField;
    /// <summary>
    /// Same -128 to 127 sbyte range as the i_os_type in i_member_login_v16.
    /// </summary>
    private sbyte i_os_typeField;

    public string i_platform_user_id { get { return i_platform_user_idField; } set { i_platform_user_idField = value; } }
    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
    public string i_phone_num { get { return i_phone_numField; } set { i_phone_numField = value; } }
    public sbyte i_market { get { return i_marketField; } set { i_marketField = value; } }
    public sbyte i_os_type { get { return i_os_typeField; } set { i_os_typeField = value; } }
}

/// <summary>
/// Holds two identity sets of identical types, one unprefixed and one prefixed i_src_, so swapping
/// a value between them still compiles and serializes without any error.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class i_user_overwrite {
    private long i_user_noField;
    private int i_platform_typeField;
    private string i_platform_user_idField;
    /// <summary>
    /// The only token string among the Auth request types apart from i_member_login_v16.i_token,
    /// passed through unchanged.
    /// </summary>
    private string i_src_acc_tokenField;
    private int i_src_platform_typeField;
    private string i_src_platform_user_idField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
    public string i_platform_user_id { get { return i_platform_user_idField; } set { i_platform_user_idField = value; } }
    public string i_src_acc_token { get { return i_src_acc_tokenField; } set { i_src_acc_tokenField = value; } }
    public int i_src_platform_type { get { return i_src_platform_typeField; } set { i_src_platform_typeField = value; } }
    public string i_src_platform_user_id { get { return i_src_platform_user_idField; } set { i_src_platform_user_idField = value; } }
}

/// <summary>
/// A strict subset of i_user_overwrite: just the unprefixed platform pair, with no user number and
/// no source fields.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class i_user_overwrite_verify {
    private int i_platform_typeField;
    private string i_platform_user_idField;

    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
    public string i_platform_user_id { get { return i_platform_user_idField; } set { i_platform_user_idField = value; } }
}

/// <summary>
/// Empty like i_h_detect_log_c, so it serializes as a bare element.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class i_user_restriction_r {

}

/// <summary>
/// Declares i_platform_user_id before i_platform_type, the reverse of i_member_login_v16, and the
/// elements follow this declaration order.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class i_user_unregister {
    private long i_user_noField;
    private string i_platform_user_idField;
    private int i_platform_typeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_platform_user_id { get { return i_platform_user_idField; } set { i_platform_user_idField = value; } }
    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
}

/// <summary>
/// A null i_nick_name is omitted rather than sent as empty, so an empty string and a missing name
/// stay distinguishable on the wire.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class i_user_update_nickname {
    private long i_user_noField;
    private string i_nick_nameField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_nick_name { get { return i_nick_nameField; } set { i_nick_nameField = value; } }
}

/// <summary>
/// Two strings passed through unchanged; nothing here checks their length or encoding, and either
/// may be null when its element is absent.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class key_info {
    private string keyField;
    private string ivField;

    public string key { get { return keyField; } set { keyField = value; } }
    public string iv { get { return ivField; } set { ivField = value; } }
}

[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class member_user_info {
    /// <summary>
    /// user_exp, money, gem_stone, rand_evolution_ticket and soul_stone are uint (0 to
    /// 4,294,967,295), so a negative value in the XML makes deserialization throw, while soul_stamp
    /// and the elem_ points below are signed int and accept negatives.
    /// </summary>
    private uint user_expField;
    private uint moneyField;
    private uint gem_stoneField;
    private uint rand_evolution_ticketField;
    private uint soul_stoneField;
    private int soul_stampField;
    private int elem_fire_pointField;
    private int elem_ice_pointField;
    private int elem_electric_pointField;
    private int elem_earth_pointField;
    private int karmaField;
    /// <summary>
    /// Also uint, so a negative value throws on deserialization just as it does for the counters
    /// above.
    /// </summary>
    private uint user_levelField;
    private uint max_char_slotField;
    private int honor_pointField;
    private int friendship_pointField;
    /// <summary>
    /// The two arena_win_cnt_acc fields are short, which caps them at 32,767; a larger incoming
    /// value makes deserialization throw, unlike the int arena counts that follow.
    /// </summary>
    private short arena_win_cnt_accField;
    private short arena_win_cnt_accmaxField;
    private int arena_win_countField;
    private int arena_defeat_countField;
    /// <summary>
    /// The only free-text field in the arena group; it is null when absent.
    /// </summary>
    private string arena_victory_msgField;
    private int minor_arena_win_countField;
    private int minor_arena_defeat_countField;
    /// <summary>
    /// Each pvp_ and pvp_league_ count is a signed int, so nothing here keeps win, lose and draw
    /// tallies non-negative or consistent with the totals.
    /// </summary>
    private int pvp_weekField;
    private int pvp_win_cntField;
    private int pvp_lose_cntField;
    private int pvp_draw_cntField;
    private int pvp_total_win_cntField;
    private int pvp_total_lose_cntField;
    private int pvp_total_draw_cntField;
    private int pvp_league_monthField;
    private int pvp_league_win_cntField;
    private int pvp_league_lose_cntField;
    private int pvp_league_draw_cntField;
    private int current_group_noField;
    /// <summary>
    /// A byte, so attend_count accepts only 0 to 255 and a value like 256 fails to deserialize.
    /// </summary>
    private byte attend_countField;
    /// <summary>
    /// The three DateTime fields fall back to DateTime.MinValue when their elements are missing,
    /// and the serializer writes each value's time-zone form according to its DateTimeKind.
    /// </summary>
    private System.DateTime attend_reward_dateField;
    private System.DateTime ipt_timeField;
    /// <summary>
    /// character_illust and history_flags are raw strings with no parsing here; any structure
    /// inside them is interpreted elsewhere.
    /// </summary>
    private string character_illustField;
    private string history_flagsField;
    private int red_pointField;
    private int blue_pointField;
    private int green_pointField;
    /// <summary>
    /// Like attend_reward_date, it reads as DateTime.MinValue when absent.
    /// </summary>
    private System.DateTime vip_reward_timeField;
    private int vip_total_gemstoneField;
    private int vip_gradeField;
    /// <summary>
    /// Declared last, so nick_name is always the final child element of member_user_info.
    /// </summary>
    private string nick_nameField;

    public uint user_exp { get { return user_expField; } set { user_expField = value; } }
    public uint money { get { return moneyField; } set { moneyField = value; } }
    public uint gem_stone { get { return gem_stoneField; } set { gem_stoneField = value; } }
    public uint rand_evolution_ticket { get { return rand_evolution_ticketField; } set { rand_evolution_ticketField = value; } }
    public uint soul_stone { get { return soul_stoneField; } set { soul_stoneField = value; } }
    public int soul_stamp { get { return soul_stampField; } set { soul_stampField = value; } }
    public int elem_fire_point { get { return elem_fire_pointField; } set { elem_fire_pointField = value; } }
    public int elem_ice_point { get { return elem_ice_pointField; } set { elem_ice_pointField = value; } }
    public int elem_electric_point { get { return elem_electric_pointField; } set { elem_electric_pointField = value; } }
    public int elem_earth_point { get { return elem_earth_pointField; } set { elem_earth_pointField = value; } }
    public int karma { get { return karmaField; } set { karmaField = value; } }
    public uint user_level { get { return user_levelField; } set { user_levelField = value; } }
    public uint max_char_slot { get { return max_char_slotField; } set { max_char_slotField = value; } }
    public int honor_point { get { return honor_pointField; } set { honor_pointField = value; } }
    public int friendship_point { get { return friendship_pointField; } set { friendship_pointField = value; } }
    public short arena_win_cnt_acc { get { return arena_win_cnt_accField; } set { arena_win_cnt_accField = value; } }
    public short arena_win_cnt_accmax { get { return arena_win_cnt_accmaxField; } set { arena_win_cnt_accmaxField = value; } }
    public int arena_win_count { get { return arena_win_countField; } set { arena_win_countField = value; } }
    public int arena_defeat_count { get { return arena_defeat_countField; } set { arena_defeat_countField = value; } }
    public string arena_victory_msg { get { return arena_victory_msgField; } set { arena_victory_msgField = value; } }
    public int minor_arena_win_count { get { return minor_arena_win_countField; } set { minor_arena_win_countField = value; } }
    public int minor_arena_defeat_count { get { return minor_arena_defeat_countField; } set { minor_arena_defeat_countField = value; } }
    public int pvp_week { get { return pvp_weekField; } set { pvp_weekField = value; } }
    public int pvp_win_cnt { get { return pvp_win_cntField; } set { pvp_win_cntField = value; } }
    public int pvp_lose_cnt { get { return pvp_lose_cntField; } set { pvp_lose_cntField = value; } }
    public int pvp_draw_cnt { get { return pvp_draw_cntField; } set { pvp_draw_cntField = value; } }
    public int pvp_total_win_cnt { get { return pvp_total_win_cntField; } set { pvp_total_win_cntField = value; } }
    public int pvp_total_lose_cnt { get { return pvp_total_lose_cntField; } set { pvp_total_lose_cntField = value; } }
    public int pvp_total_draw_cnt { get { return pvp_total_draw_cntField; } set { pvp_total_draw_cntField = value; } }
    public int pvp_league_month { get { return pvp_league_monthField; } set { pvp_league_monthField = value; } }
    public int pvp_league_win_cnt { get { return pvp_league_win_cntField; } set { pvp_league_win_cntField = value; } }
    public int pvp_league_lose_cnt { get { return pvp_league_lose_cntField; } set { pvp_league_lose_cntField = value; } }
    public int pvp_league_draw_cnt { get { return pvp_league_draw_cntField; } set { pvp_league_draw_cntField = value; } }
    public int current_group_no { get { return current_group_noField; } set { current_group_noField = value; } }
    public byte attend_count { get { return attend_countField; } set { attend_countField = value; } }
    public System.DateTime attend_reward_date { get { return attend_reward_dateField; } set { attend_reward_dateField = value; } }
    public System.DateTime ipt_time { get { return ipt_timeField; } set { ipt_timeField = value; } }
    public string character_illust { get { return character_illustField; } set { character_illustField = value; } }
    public string history_flags { get { return history_flagsField; } set { history_flagsField = value; } }
    public int red_point { get { return red_pointField; } set { red_pointField = value; } }
    public int blue_point { get { return blue_pointField; } set { blue_pointField = value; } }
    public int green_point { get { return green_pointField; } set { green_pointField = value; } }
    public System.DateTime vip_reward_time { get { return vip_reward_timeField; } set { vip_reward_timeField = value; } }
    public int vip_total_gemstone { get { return vip_total_gemstoneField; } set { vip_total_gemstoneField = value; } }
    public int vip_grade { get { return vip_gradeField; } set { vip_gradeField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
}

/// <summary>
/// Same shape as o_ck_xc2, yet as separate classes the two serialize under different XML type
/// names, so neither can stand in for the other.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class o_ck_xc {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class o_ck_xc2 {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// Result-only type: o_result is its sole content.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class o_h_detect_log_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// XmlSerializer writes each array as a wrapper element with one child per item. A null array is
/// omitted and reads back as null, so o_user_info and o_rewarded need null checks before indexing.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class o_member_login_v25 {
    private member_user_info[] o_user_infoField;
    /// <summary>
    /// An int with no range kept here; 0 is also what a missing element leaves.
    /// </summary>
    private int o_app_server_idField;
    private rewarded_info[] o_rewardedField;
    /// <summary>
    /// No values are defined here; a missing element reads as 0, which cannot be told apart from a
    /// sent 0.
    /// </summary>
    private int o_resultField;

    public member_user_info[] o_user_info { get { return o_user_infoField; } set { o_user_infoField = value; } }
    public int o_app_server_id { get { return o_app_server_idField; } set { o_app_server_idField = value; } }
    public rewarded_info[] o_rewarded { get { return o_rewardedField; } set { o_rewardedField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// Pairs the string o_xc_seed with o_result; the seed is passed through unchanged and is null if
/// absent.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class o_upt_sd {
    private string o_xc_seedField;
    private int o_resultField;

    public string o_xc_seed { get { return o_xc_seedField; } set { o_xc_seedField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// Nests single objects rather than arrays. A null o_user_login_info or o_key_info is omitted from
/// the output and reads back null, so both must be null-checked before their members are used.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class o_user_login_v20 {
    private string o_session_noField;
    private string o_xc_seedField;
    private user_login_info o_user_login_infoField;
    /// <summary>
    /// A string, not a number, so any server type value passes through uninterpreted.
    /// </summary>
    private string o_server_typeField;
    private key_info o_key_infoField;
    private int o_resultField;

    public string o_session_no { get { return o_session_noField; } set { o_session_noField = value; } }
    public string o_xc_seed { get { return o_xc_seedField; } set { o_xc_seedField = value; } }
    public user_login_info o_user_login_info { get { return o_user_login_infoField; } set { o_user_login_infoField = value; } }
    public string o_server_type { get { return o_server_typeField; } set { o_server_typeField = value; } }
    public key_info o_key_info { get { return o_key_infoField; } set { o_key_infoField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_user_overwrite, o_user_overwrite_verify, o_user_restriction_r and o_user_unregister are all
/// result-only, matching o_h_detect_log_c.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class o_user_overwrite {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class o_user_overwrite_verify {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class o_user_restriction_r {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class o_user_unregister {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// Elements of o_member_login_v25.o_rewarded; reward_type is a free string and reward_value2 is a
/// second int whose use is decided by the reader.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class rewarded_info {
    private int reward_valueField;
    private string reward_typeField;
    private int reward_value2Field;
    /// <summary>
    /// Reads as DateTime.MinValue if the element is missing.
    /// </summary>
    private System.DateTime upt_timeField;

    public int reward_value { get { return reward_valueField; } set { reward_valueField = value; } }
    public string reward_type { get { return reward_typeField; } set { reward_typeField = value; } }
    public int reward_value2 { get { return reward_value2Field; } set { reward_value2Field = value; } }
    public System.DateTime upt_time { get { return upt_timeField; } set { upt_timeField = value; } }
}

/// <summary>
/// user_no uses the same long width as the i_user_no request fields, so values round-trip without
/// narrowing.
/// </summary>
[Serializable]
[XmlType(Namespace="http://auth.service.example:7069")]
public class user_login_info {
    private long user_noField;
    private string nick_nameField;

    public long user_no { get { return user_noField; } set { user_noField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
}
