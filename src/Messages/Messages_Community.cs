// Message types of the Community web service (wsdl pattern).
using System;
using System.Xml.Serialization;

/// <summary>
/// Plain data classes that carry the Community web service's request and reply payloads through
/// XmlSerializer, with no behaviour beyond getting and setting values. Classes whose names start
/// with i_ hold call parameters, mostly keyed by a long i_user_no. Classes starting with o_ each
/// end with an int o_result beside any payload. The remaining classes are row types that o_ classes
/// nest as arrays; for example, current_party_char_info sits inside both
/// o_current_party_char_infos_r and o_friend_battle_start_v25. No state is shared between instances
/// and no call order is needed, because the serializer creates each object through the implicit
/// parameterless constructor and fills it through the public setters. Every class declares the same
/// XML namespace through XmlType, so elements written under any other namespace will not bind to
/// these types.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class current_party_char_info {
    /// <summary>
    /// XmlSerializer ignores these private Field-suffixed members and reads and writes the public
    /// properties instead, using each property name verbatim as the element name. Renaming a
    /// property therefore changes the XML on the wire, while renaming a field does not. Fields do
    /// matter to the runtime serialization enabled by the Serializable attribute, which works on
    /// field names.
    /// </summary>
    private long char_noField;
    /// <summary>
    /// Value-type members such as these ints have no null state, so they are always written, even
    /// when zero. An element missing from incoming XML leaves the default 0, so a real zero cannot
    /// be told apart from an absent value.
    /// </summary>
    private int char_indexField;
    private int char_levelField;
    /// <summary>
    /// enchant_level and enchant_level2 are bytes, so the XML text must parse as a whole number
    /// from 0 to 255. A negative or larger number makes deserialization fail instead of wrapping
    /// around.
    /// </summary>
    private byte enchant_levelField;
    private byte enchant_level2Field;
    /// <summary>
    /// ultimate_data is a string that this class never inspects or parses. A null value is left out
    /// of the written XML, and an absent element reads back as null, so consumers must allow for
    /// null.
    /// </summary>
    private string ultimate_dataField;
    /// <summary>
    /// rune_0 through rune_11 are twelve separate int members, not an array, so each travels as its
    /// own element. Adding another one means adding a new field and property pair, and the count is
    /// not checked anywhere here.
    /// </summary>
    private int rune_0Field;
    private int rune_1Field;
    private int rune_2Field;
    private int rune_3Field;
    private int rune_4Field;
    private int rune_5Field;
    private int rune_6Field;
    private int rune_7Field;
    private int rune_8Field;
    private int rune_9Field;
    private int rune_10Field;
    private int rune_11Field;
    /// <summary>
    /// slot_no is an int with no range enforced by this class, so any value from int.MinValue to
    /// int.MaxValue round-trips unchanged.
    /// </summary>
    private int slot_noField;

    /// <summary>
    /// char_no is a 64-bit long, wider than the int members around it. For example, 3,000,000,000
    /// fits here but would not fit in char_index.
    /// </summary>
    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
    public int char_level { get { return char_levelField; } set { char_levelField = value; } }
    public byte enchant_level { get { return enchant_levelField; } set { enchant_levelField = value; } }
    public byte enchant_level2 { get { return enchant_level2Field; } set { enchant_level2Field = value; } }
    public string ultimate_data { get { return ultimate_dataField; } set { ultimate_dataField = value; } }
    public int rune_0 { get { return rune_0Field; } set { rune_0Field = value; } }
    public int rune_1 { get { return rune_1Field; } set { rune_1Field = value; } }
    public int rune_2 { get { return rune_2Field; } set { rune_2Field = value; } }
    public int rune_3 { get { return rune_3Field; } set { rune_3Field = value; } }
    public int rune_4 { get { return rune_4Field; } set { rune_4Field = value; } }
    public int rune_5 { get { return rune_5Field; } set { rune_5Field = value; } }
    public int rune_6 { get { return rune_6Field; } set { rune_6Field = value; } }
    public int rune_7 { get { return rune_7Field; } set { rune_7Field = value; } }
    public int rune_8 { get { return rune_8Field; } set { rune_8Field = value; } }
    public int rune_9 { get { return rune_9Field; } set { rune_9Field = value; } }
    public int rune_10 { get { return rune_10Field; } set { rune_10Field = value; } }
    public int rune_11 { get { return rune_11Field; } set { rune_11Field = value; } }
    public int slot_no { get { return slot_noField; } set { slot_noField = value; } }
}

/// <summary>
/// friend_info_v25 is one friend row, nested in o_friend_read_v25.friend_info_list. As an array
/// item, its element name is taken from the class name, so renaming the class changes the item tag
/// inside that list.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class friend_info_v25 {
    /// <summary>
    /// user_status is an sbyte here, with a range of -128 to 127. friend_request_info declares it
    /// as byte and sended_req_info_v25 as long, so moving a value between these types needs a range
    /// check. For example, 200 fits the byte and the long but not this sbyte.
    /// </summary>
    private sbyte user_statusField;
    private long friend_user_noField;
    private int user_levelField;
    private string nick_nameField;
    /// <summary>
    /// ipt_time and tag_0_upt_time are DateTime values, which XmlSerializer writes as xs:dateTime.
    /// The value's DateTimeKind decides whether a time-zone offset is written, so the same clock
    /// time can produce different text. A missing element leaves DateTime.MinValue.
    /// </summary>
    private System.DateTime ipt_timeField;
    private string img_link_urlField;
    /// <summary>
    /// platform_type is a plain int paired with platform_user_id. The same pairing recurs in
    /// several i_ classes, and no fixed set of values is defined in this code.
    /// </summary>
    private int platform_typeField;
    private string public_dataField;
    private string platform_user_idField;
    private System.DateTime tag_0_upt_timeField;
    /// <summary>
    /// use_count is a long with no limit applied here. Its backing field starts at 0 until a setter
    /// or the deserializer assigns it.
    /// </summary>
    private long use_countField;

    public sbyte user_status { get { return user_statusField; } set { user_statusField = value; } }
    public long friend_user_no { get { return friend_user_noField; } set { friend_user_noField = value; } }
    public int user_level { get { return user_levelField; } set { user_levelField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
    public System.DateTime ipt_time { get { return ipt_timeField; } set { ipt_timeField = value; } }
    public string img_link_url { get { return img_link_urlField; } set { img_link_urlField = value; } }
    public int platform_type { get { return platform_typeField; } set { platform_typeField = value; } }
    public string public_data { get { return public_dataField; } set { public_dataField = value; } }
    public string platform_user_id { get { return platform_user_idField; } set { platform_user_idField = value; } }
    public System.DateTime tag_0_upt_time { get { return tag_0_upt_timeField; } set { tag_0_upt_timeField = value; } }
    public long use_count { get { return use_countField; } set { use_countField = value; } }
}

/// <summary>
/// friend_request_info is one row of o_friend_request_read.friend_request_info_list. It repeats
/// nick_name, user_level and public_data from the friend row, but identifies the other user through
/// request_user_no instead of friend_user_no.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class friend_request_info {
    /// <summary>
    /// This user_status is a byte, from 0 to 255, so a negative status in the XML causes
    /// deserialization to fail.
    /// </summary>
    private byte user_statusField;
    private long request_user_noField;
    private string nick_nameField;
    private int user_levelField;
    private string public_dataField;

    public byte user_status { get { return user_statusField; } set { user_statusField = value; } }
    public long request_user_no { get { return request_user_noField; } set { request_user_noField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
    public int user_level { get { return user_levelField; } set { user_levelField = value; } }
    public string public_data { get { return public_dataField; } set { public_dataField = value; } }
}

/// <summary>
/// friend_tag_info_v25 is the row type of o_friend_tag_r_v25. Its sbyte tag_type has the same type
/// as i_tag_type in i_friend_tag_cu and i_friend_tag_r, so values move between them without
/// conversion.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class friend_tag_info_v25 {
    /// <summary>
    /// remain_sec is an int that this class neither counts down nor validates, so negative values
    /// are accepted as they are.
    /// </summary>
    private int remain_secField;
    private long friend_user_noField;
    /// <summary>
    /// tag_type is an sbyte, limited to -128 to 127. The code gives no meaning to particular
    /// values.
    /// </summary>
    private sbyte tag_typeField;

    public int remain_sec { get { return remain_secField; } set { remain_secField = value; } }
    public long friend_user_no { get { return friend_user_noField; } set { friend_user_noField = value; } }
    public sbyte tag_type { get { return tag_typeField; } set { tag_typeField = value; } }
}

/// <summary>
/// friends_user_login_info is the row type of o_user_login.user_info, which is declared as an
/// array. Code reading that reply must therefore handle a null array, an empty one, or several
/// entries.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class friends_user_login_info {
    /// <summary>
    /// gift_count, battle_count, help_count, invite_count, delete_count_today and
    /// invite_count_today are ints that this class never resets or increments. Nothing here ties a
    /// counter to its matching _upt_time value, so any reset logic lies outside these types.
    /// </summary>
    private int gift_countField;
    private int battle_countField;
    private int help_countField;
    private int delete_count_todayField;
    private string nick_nameField;
    /// <summary>
    /// delete_upt_time, gift_upt_time, battle_upt_time and invite_upt_time default to
    /// DateTime.MinValue when their elements are missing. Code comparing them with a current time
    /// must treat that case explicitly.
    /// </summary>
    private System.DateTime delete_upt_timeField;
    private System.DateTime gift_upt_timeField;
    private System.DateTime battle_upt_timeField;
    private System.DateTime invite_upt_timeField;
    private int invite_count_todayField;
    private int invite_countField;
    private string public_dataField;
    private string img_link_urlField;
    private int user_levelField;

    public int gift_count { get { return gift_countField; } set { gift_countField = value; } }
    public int battle_count { get { return battle_countField; } set { battle_countField = value; } }
    public int help_count { get { return help_countField; } set { help_countField = value; } }
    public int delete_count_today { get { return delete_count_todayField; } set { delete_count_todayField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
    public System.DateTime delete_upt_time { get { return delete_upt_timeField; } set { delete_upt_timeField = value; } }
    public System.DateTime gift_upt_time { get { return gift_upt_timeField; } set { gift_upt_timeField = value; } }
    public System.DateTime battle_upt_time { get { return battle_upt_timeField; } set { battle_upt_timeField = value; } }
    public System.DateTime invite_upt_time { get { return invite_upt_timeField; } set { invite_upt_timeField = value; } }
    public int invite_count_today { get { return invite_count_todayField; } set { invite_count_todayField = value; } }
    public int invite_count { get { return invite_countField; } set { invite_countField = value; } }
    public string public_data { get { return public_dataField; } set { public_dataField = value; } }
    public string img_link_url { get { return img_link_urlField; } set { img_link_urlField = value; } }
    public int user_level { get { return user_levelField; } set { user_levelField = value; } }
}

/// <summary>
/// i_current_party_char_infos_r names two users through the longs i_user_no and i_target_user_no.
/// By name it mirrors o_current_party_char_infos_r, but nothing in this code links the two classes.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_current_party_char_infos_r {
    private long i_user_noField;
    private long i_target_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_target_user_no { get { return i_target_user_noField; } set { i_target_user_noField = value; } }
}

/// <summary>
/// i_friend_battle_end sends i_game_no as a long, the same type as o_game_no in
/// o_friend_battle_start_v25, so that value can be copied across without conversion.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_battle_end {
    private long i_user_noField;
    private long i_game_noField;
    /// <summary>
    /// i_win_flag is an sbyte with no limit beyond -128 to 127. The class does not define which
    /// values are valid.
    /// </summary>
    private sbyte i_win_flagField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_game_no { get { return i_game_noField; } set { i_game_noField = value; } }
    public sbyte i_win_flag { get { return i_win_flagField; } set { i_win_flagField = value; } }
}

/// <summary>
/// i_friend_battle_start, i_friend_delete and i_friend_request_add have the same two long members,
/// i_user_no and i_friend_user_no. They remain separate types with different XML type names, so one
/// cannot be sent in place of another.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_battle_start {
    private long i_user_noField;
    private long i_friend_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_friend_user_no { get { return i_friend_user_noField; } set { i_friend_user_noField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_delete {
    private long i_user_noField;
    private long i_friend_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_friend_user_no { get { return i_friend_user_noField; } set { i_friend_user_noField = value; } }
}

/// <summary>
/// Like i_friend_invite_game_r, i_friend_read, i_friend_request_read, i_friend_sended_request_read
/// and i_read_recommend_user, this class holds only i_user_no. A zero value is still written,
/// because a long has no null state.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_help_reward_u {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_friend_invite_game_cu carries two platform user id strings, my_platform_user_id (without the
/// i_ prefix) and i_platform_user_id. A single i_platform_type covers both of them. Element names
/// follow these property names exactly.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_invite_game_cu {
    private long i_user_noField;
    private int i_platform_typeField;
    private string my_platform_user_idField;
    private string i_platform_user_idField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
    public string my_platform_user_id { get { return my_platform_user_idField; } set { my_platform_user_idField = value; } }
    public string i_platform_user_id { get { return i_platform_user_idField; } set { i_platform_user_idField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_invite_game_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_read {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// puid_list is a string array, written as a wrapper element with one string item per entry. A null
/// array is omitted from the XML and reads back as null, while an empty array reads back as an
/// empty array, so consumers see two distinct cases.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_read_platform_v24 {
    private long i_user_noField;
    private int i_platform_typeField;
    private string[] puid_listField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
    public string[] puid_list { get { return puid_listField; } set { puid_listField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_request_add {
    private long i_user_noField;
    private long i_friend_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_friend_user_no { get { return i_friend_user_noField; } set { i_friend_user_noField = value; } }
}

/// <summary>
/// i_accept is a byte from 0 to 255, and this class attaches no meaning to its values.
/// i_request_user_no is a long, matching request_user_no in friend_request_info, so a row's value
/// can be passed in directly.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_request_delete {
    private long i_user_noField;
    private long i_request_user_noField;
    private byte i_acceptField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_request_user_no { get { return i_request_user_noField; } set { i_request_user_noField = value; } }
    public byte i_accept { get { return i_acceptField; } set { i_acceptField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_request_read {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_friend_nick_name is a free string. Null omits the element, and the class does no trimming,
/// length check or case handling, so the text reaches the service exactly as set.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_search_nickname {
    private long i_user_noField;
    private string i_friend_nick_nameField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_friend_nick_name { get { return i_friend_nick_nameField; } set { i_friend_nick_nameField = value; } }
}

/// <summary>
/// i_friend_sended_request_d identifies a sent request by i_recv_user_no and also carries
/// i_upt_time, a DateTime of the same type as upt_time in sended_req_info_v25. Copying that value
/// unchanged keeps both its Kind and its fractional seconds in the written text.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_sended_request_d {
    private long i_user_noField;
    private long i_recv_user_noField;
    private System.DateTime i_upt_timeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_recv_user_no { get { return i_recv_user_noField; } set { i_recv_user_noField = value; } }
    public System.DateTime i_upt_time { get { return i_upt_timeField; } set { i_upt_timeField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_sended_request_read {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_friend_tag_cu declares i_user_no after the friend and tag members, unlike most i_ classes,
/// which list it first.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_tag_cu {
    private long i_friend_user_noField;
    /// <summary>
    /// i_tag_type is an sbyte like tag_type in friend_tag_info_v25, so the same -128 to 127 range
    /// applies when a value from one is placed in the other.
    /// </summary>
    private sbyte i_tag_typeField;
    private long i_user_noField;

    public long i_friend_user_no { get { return i_friend_user_noField; } set { i_friend_user_noField = value; } }
    public sbyte i_tag_type { get { return i_tag_typeField; } set { i_tag_typeField = value; } }
    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_friend_tag_r {
    private long i_user_noField;
    private sbyte i_tag_typeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public sbyte i_tag_type { get { return i_tag_typeField; } set { i_tag_typeField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_read_recommend_user {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_user_create carries a user's number, platform pair, nick name, level, image link and public
/// data in one object. Any string left null is omitted from the request rather than sent as empty.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_user_create {
    private long i_user_noField;
    private string i_platform_user_idField;
    private int i_platform_typeField;
    private string i_nick_nameField;
    private int i_user_levelField;
    private string i_img_link_urlField;
    private string i_public_dataField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_platform_user_id { get { return i_platform_user_idField; } set { i_platform_user_idField = value; } }
    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
    public string i_nick_name { get { return i_nick_nameField; } set { i_nick_nameField = value; } }
    public int i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
    public string i_img_link_url { get { return i_img_link_urlField; } set { i_img_link_urlField = value; } }
    public string i_public_data { get { return i_public_dataField; } set { i_public_dataField = value; } }
}

/// <summary>
/// Unlike most i_ classes, i_user_login carries no i_user_no, only the i_platform_type and
/// i_platform_user_id pair.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_user_login {
    private int i_platform_typeField;
    private string i_platform_user_idField;

    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
    public string i_platform_user_id { get { return i_platform_user_idField; } set { i_platform_user_idField = value; } }
}

/// <summary>
/// i_user_metadata_u has the same members as i_user_create except i_nick_name. The nick name
/// travels separately in i_user_update_nickname1, together with the user and platform keys.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_user_metadata_u {
    private long i_user_noField;
    private int i_platform_typeField;
    private string i_platform_user_idField;
    private string i_img_link_urlField;
    private int i_user_levelField;
    private string i_public_dataField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
    public string i_platform_user_id { get { return i_platform_user_idField; } set { i_platform_user_idField = value; } }
    public string i_img_link_url { get { return i_img_link_urlField; } set { i_img_link_urlField = value; } }
    public int i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
    public string i_public_data { get { return i_public_dataField; } set { i_public_dataField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class i_user_update_nickname1 {
    private long i_user_noField;
    private int i_platform_typeField;
    private string i_nick_nameField;
    private string i_platform_user_idField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
    public string i_nick_name { get { return i_nick_nameField; } set { i_nick_nameField = value; } }
    public string i_platform_user_id { get { return i_platform_user_idField; } set { i_platform_user_idField = value; } }
}

/// <summary>
/// invite_game_info is the row type of o_friend_invite_game_r.o_invite_list. It carries
/// platform_type and platform_user_id, with no user_no member.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class invite_game_info {
    private string platform_user_idField;
    private int invite_countField;
    private int platform_typeField;

    public string platform_user_id { get { return platform_user_idField; } set { platform_user_idField = value; } }
    public int invite_count { get { return invite_countField; } set { invite_countField = value; } }
    public int platform_type { get { return platform_typeField; } set { platform_typeField = value; } }
}

/// <summary>
/// o_current_party_char_infos_r combines scalar members (o_nick_name, o_user_level, o_clan_no,
/// o_clan_name, o_mark_back, o_mark_icon) with twelve ints and the char_infos array. Nothing ties
/// the number of char_infos entries to any scalar member, so readers must size loops from the array
/// itself and handle null.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_current_party_char_infos_r {
    private string o_nick_nameField;
    private int o_user_levelField;
    private int o_clan_noField;
    private string o_clan_nameField;
    private int o_mark_backField;
    private int o_mark_iconField;
    /// <summary>
    /// o_R1 through o_G4 are twelve independent ints, in three letter groups of four.
    /// o_friend_battle_start_v25 uses the identical layout, so copying between the two types can go
    /// member by member.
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
    /// char_infos is written as a wrapper element whose items are named current_party_char_info,
    /// after the row class. The wrapper name has no o_ prefix, unlike the members around it.
    /// </summary>
    private current_party_char_info[] char_infosField;
    /// <summary>
    /// No meaning for the o_result values is set in this code. An absent element reads as 0, so a
    /// reply missing o_result cannot be told apart from one that sent 0.
    /// </summary>
    private int o_resultField;

    public string o_nick_name { get { return o_nick_nameField; } set { o_nick_nameField = value; } }
    public int o_user_level { get { return o_user_levelField; } set { o_user_levelField = value; } }
    public int o_clan_no { get { return o_clan_noField; } set { o_clan_noField = value; } }
    public string o_clan_name { get { return o_clan_nameField; } set { o_clan_nameField = value; } }
    public int o_mark_back { get { return o_mark_backField; } set { o_mark_backField = value; } }
    public int o_mark_icon { get { return o_mark_iconField; } set { o_mark_iconField = value; } }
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
    public current_party_char_info[] char_infos { get { return char_infosField; } set { char_infosField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_cur_friendship is an int returned next to o_result. Its value comes solely from the incoming
/// XML, with no check in this class.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_battle_end {
    private int o_cur_friendshipField;
    private int o_resultField;

    public int o_cur_friendship { get { return o_cur_friendshipField; } set { o_cur_friendshipField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_friend_battle_start_v25 holds o_game_no as a long and o_target_victory_msg as a possibly null
/// string. It repeats the o_R1 to o_G4 and char_infos layout of o_current_party_char_infos_r, but
/// has no clan or mark members.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_battle_start_v25 {
    /// <summary>
    /// o_remain_sec is a plain int, and any value, including a negative one, is accepted as sent.
    /// </summary>
    private int o_remain_secField;
    private long o_game_noField;
    private string o_target_victory_msgField;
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
    private current_party_char_info[] char_infosField;
    private int o_resultField;

    public int o_remain_sec { get { return o_remain_secField; } set { o_remain_secField = value; } }
    public long o_game_no { get { return o_game_noField; } set { o_game_noField = value; } }
    public string o_target_victory_msg { get { return o_target_victory_msgField; } set { o_target_victory_msgField = value; } }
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
    public current_party_char_info[] char_infos { get { return char_infosField; } set { char_infosField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_friend_delete, o_friend_request_add, o_friend_request_delete, o_friend_sended_request_d,
/// o_user_create, o_user_metadata_u and o_user_update_nickname carry nothing but o_result. Their
/// distinct XML type names are all that separate them.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_delete {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_cur_friendship_point is named differently from o_cur_friendship in o_friend_battle_end. Their
/// XML elements therefore differ, even though both are ints.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_help_reward_u {
    private int o_cur_friendship_pointField;
    private int o_resultField;

    public int o_cur_friendship_point { get { return o_cur_friendship_pointField; } set { o_cur_friendship_pointField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_cur_invite_cnt is an int that this class does not compare with any invite_count member
/// elsewhere in these types.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_invite_game_cu {
    private int o_cur_invite_cntField;
    private int o_resultField;

    public int o_cur_invite_cnt { get { return o_cur_invite_cntField; } set { o_cur_invite_cntField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_invite_list is an invite_game_info array, with items named after that class. It may read back
/// as null when the element is absent.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_invite_game_r {
    private invite_game_info[] o_invite_listField;
    private int o_resultField;

    public invite_game_info[] o_invite_list { get { return o_invite_listField; } set { o_invite_listField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_friends holds platform_friend_info rows, each of which identifies a user by both user_no and
/// platform_user_id.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_read_platform {
    private platform_friend_info[] o_friendsField;
    private int o_resultField;

    public platform_friend_info[] o_friends { get { return o_friendsField; } set { o_friendsField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// friend_info_list has no o_ prefix while o_result does. Both names are used verbatim as element
/// names, so neither can be changed on one side alone.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_read_v25 {
    private friend_info_v25[] friend_info_listField;
    private int o_resultField;

    public friend_info_v25[] friend_info_list { get { return friend_info_listField; } set { friend_info_listField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_request_add {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_request_delete {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// friend_request_info_list may be null or empty, and each item is written under the element name
/// friend_request_info.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_request_read {
    private friend_request_info[] friend_request_info_listField;
    private int o_resultField;

    public friend_request_info[] friend_request_info_list { get { return friend_request_info_listField; } set { friend_request_info_listField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// search_result holds search_user_info rows, whose user_level is a short rather than an int.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_search_nickname {
    private search_user_info[] search_resultField;
    private int o_resultField;

    public search_user_info[] search_result { get { return search_resultField; } set { search_resultField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_sended_request_d {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// sended_req_list holds sended_req_info_v25 rows, each with an upt_time DateTime and a long
/// user_status.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_sended_request_read_v25 {
    private sended_req_info_v25[] sended_req_listField;
    private int o_resultField;

    public sended_req_info_v25[] sended_req_list { get { return sended_req_listField; } set { sended_req_listField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// o_remain_sec in o_friend_tag_cu_v25 has the same int type as remain_sec in friend_tag_info_v25.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_tag_cu_v25 {
    private int o_remain_secField;
    private int o_resultField;

    public int o_remain_sec { get { return o_remain_secField; } set { o_remain_secField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_friend_tag_r_v25 {
    private friend_tag_info_v25[] friend_tag_info_listField;
    private int o_resultField;

    public friend_tag_info_v25[] friend_tag_info_list { get { return friend_tag_info_listField; } set { friend_tag_info_listField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// address is a plain string that this class does not parse or validate. It reads back as null when
/// its element is missing.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_pushserver_info {
    private string addressField;
    private int o_resultField;

    public string address { get { return addressField; } set { addressField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// recomend_user_list must keep its exact name, because XmlSerializer maps the property to an
/// element with that same name.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_read_recommend_user {
    private recommend_user_info[] recomend_user_listField;
    private int o_resultField;

    public recommend_user_info[] recomend_user_list { get { return recomend_user_listField; } set { recomend_user_listField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_user_create {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// user_info is an array of friends_user_login_info, so a reply can carry zero, one or several
/// login rows.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_user_login {
    private friends_user_login_info[] user_infoField;
    private int o_resultField;

    public friends_user_login_info[] user_info { get { return user_infoField; } set { user_infoField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_user_metadata_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class o_user_update_nickname {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// platform_friend_info is the row type of o_friend_read_platform.o_friends. Its member names are
/// unprefixed, like the other row classes.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class platform_friend_info {
    private long user_noField;
    private string platform_user_idField;
    private int user_levelField;
    private string nick_nameField;
    private string public_dataField;

    public long user_no { get { return user_noField; } set { user_noField = value; } }
    public string platform_user_id { get { return platform_user_idField; } set { platform_user_idField = value; } }
    public int user_level { get { return user_levelField; } set { user_levelField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
    public string public_data { get { return public_dataField; } set { public_dataField = value; } }
}

/// <summary>
/// recommend_user_info carries both user_no and the platform_type and platform_user_id pair, plus
/// img_link_url, which platform_friend_info lacks.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class recommend_user_info {
    private long user_noField;
    private int user_levelField;
    private string nick_nameField;
    private string img_link_urlField;
    private int platform_typeField;
    private string public_dataField;
    private string platform_user_idField;

    public long user_no { get { return user_noField; } set { user_noField = value; } }
    public int user_level { get { return user_levelField; } set { user_levelField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
    public string img_link_url { get { return img_link_urlField; } set { img_link_urlField = value; } }
    public int platform_type { get { return platform_typeField; } set { platform_typeField = value; } }
    public string public_data { get { return public_dataField; } set { public_dataField = value; } }
    public string platform_user_id { get { return platform_user_idField; } set { platform_user_idField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class search_user_info {
    private long user_noField;
    private string nick_nameField;
    /// <summary>
    /// user_level is a short here, from -32768 to 32767. An int level from another class above
    /// 32767 would not fit without a check.
    /// </summary>
    private short user_levelField;

    public long user_no { get { return user_noField; } set { user_noField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
    public short user_level { get { return user_levelField; } set { user_levelField = value; } }
}

/// <summary>
/// sended_req_info_v25 is the row type of o_friend_sended_request_read_v25.sended_req_list. It
/// declares public_data first and user_no near the end.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.community.example:7069")]
public class sended_req_info_v25 {
    private string public_dataField;
    /// <summary>
    /// user_level is a short, as in search_user_info, so a level read from XML must be within
    /// -32768 to 32767 or deserialization fails.
    /// </summary>
    private short user_levelField;
    private string nick_nameField;
    /// <summary>
    /// upt_time defaults to DateTime.MinValue when its element is absent, and its Kind affects the
    /// written text as with the other DateTime members.
    /// </summary>
    private System.DateTime upt_timeField;
    private long user_noField;
    /// <summary>
    /// user_status is a long here, so it accepts any value that the sbyte and byte user_status
    /// members hold. Values outside their ranges cannot be moved back into them unchecked.
    /// </summary>
    private long user_statusField;

    public string public_data { get { return public_dataField; } set { public_dataField = value; } }
    public short user_level { get { return user_levelField; } set { user_levelField = value; } }
    public string nick_name { get { return nick_nameField; } set { nick_nameField = value; } }
    public System.DateTime upt_time { get { return upt_timeField; } set { upt_timeField = value; } }
    public long user_no { get { return user_noField; } set { user_noField = value; } }
    public long user_status { get { return user_statusField; } set { user_statusField = value; } }
}
