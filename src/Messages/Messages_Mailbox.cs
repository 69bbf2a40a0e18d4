// Message types of the Mailbox web service (wsdl pattern).
using System;
using System.Xml.Serialization;

/// <summary>
/// PackageList has no members, so XmlSerializer writes it as an empty element and skips any child
/// elements it meets when reading. Like every type here, it relies on the implicit public
/// parameterless constructor that XmlSerializer needs. It also carries the shared XmlType
/// namespace, which must equal the one on the wire for elements to bind.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class PackageList {

}

/// <summary>
/// attendElem groups one attendance entry's display text, its per-step rewards and its state. In
/// this file it appears only as an item of o_ReadSpecialAttendEventInfo.attendElemList.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class attendElem {
    /// <summary>
    /// The private backing fields are what [Serializable] runtime serialization stores by name.
    /// XmlSerializer reads and writes only the public properties, so renaming a field affects only
    /// the former, while renaming a property changes the XML element name.
    /// </summary>
    private string titleField;
    private string bodyField;
    private attend_info[] attend_infosField;
    private bool is_activeField;
    private string reward_typeField;
    private long event_keyField;

    public string title { get { return titleField; } set { titleField = value; } }
    public string body { get { return bodyField; } set { bodyField = value; } }
    /// <summary>
    /// An absent attend_infos element leaves this null, but an empty wrapper element yields a
    /// zero-length array, so readers must handle both. Each item is written as an attend_info child
    /// inside the attend_infos wrapper, because XmlSerializer names array items after their type.
    /// </summary>
    public attend_info[] attend_infos { get { return attend_infosField; } set { attend_infosField = value; } }
    /// <summary>
    /// A missing is_active element leaves the default false, which cannot be told apart from an
    /// explicit false.
    /// </summary>
    public bool is_active { get { return is_activeField; } set { is_activeField = value; } }
    public string reward_type { get { return reward_typeField; } set { reward_typeField = value; } }
    /// <summary>
    /// event_key is a long, as is i_event_key in i_mailbox_attend_event_reward_c and
    /// i_mailbox_event_coin_shop_c, so a key read here can be sent back through those types without
    /// narrowing.
    /// </summary>
    public long event_key { get { return event_keyField; } set { event_keyField = value; } }
}

/// <summary>
/// attend_info is one entry of attendElem.attend_infos, pairing an attendance number with the item
/// string attached to it.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class attend_info {
    private string attach_item_stringField;
    private int attend_noField;

    /// <summary>
    /// attach_item_string is carried as one opaque string. Nothing in these types parses or checks
    /// it, so its format is fixed only by the code that produces and consumes it.
    /// </summary>
    public string attach_item_string { get { return attach_item_stringField; } set { attach_item_stringField = value; } }
    /// <summary>
    /// attend_no is an int, whereas the attendance counts sent in i_mailbox_attend_reward_c and
    /// i_mailbox_attend_event_reward_c are bytes, so a number above 255 fits here but not in those
    /// types.
    /// </summary>
    public int attend_no { get { return attend_noField; } set { attend_noField = value; } }
}

/// <summary>
/// i_ftt_mailbox_coupon_reward_c identifies the user two ways: by the numeric i_user_no and by the
/// string platform_user_id. Its counterpart by name, o_ftt_mailbox_coupon_reward_c, returns a msg
/// string beside o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_ftt_mailbox_coupon_reward_c {
    private long i_user_noField;
    private string coupon_numField;
    private string platform_user_idField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    /// <summary>
    /// coupon_num is a string, so leading zeros or letters in a coupon survive the round trip. A
    /// missing element gives null, while an empty element gives an empty string.
    /// </summary>
    public string coupon_num { get { return coupon_numField; } set { coupon_numField = value; } }
    public string platform_user_id { get { return platform_user_idField; } set { platform_user_idField = value; } }
}

/// <summary>
/// This type has no members, so its element carries no data. Any outcome travels only in the
/// o_result of o_mailbox_advance_reservation_reward_c.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_advance_reservation_reward_c {

}

/// <summary>
/// Compared with i_mailbox_attend_reward_c, this type adds i_event_key and i_reward_type beside the
/// same user number and byte count. These two have the same types as attendElem.event_key and
/// attendElem.reward_type.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_attend_event_reward_c {
    private long i_user_noField;
    /// <summary>
    /// A byte holds 0 to 255. When reading, XmlSerializer fails the whole document with an
    /// InvalidOperationException if this element holds a value outside that range, such as 256 or
    /// -1.
    /// </summary>
    private byte i_attend_countField;
    private long i_event_keyField;
    private string i_reward_typeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    /// <summary>
    /// Its counterpart o_mailbox_attend_event_reward_c returns o_attended_cnt as an int, so the
    /// reply can report counts this byte request could not send.
    /// </summary>
    public byte i_attend_count { get { return i_attend_countField; } set { i_attend_countField = value; } }
    public long i_event_key { get { return i_event_keyField; } set { i_event_keyField = value; } }
    public string i_reward_type { get { return i_reward_typeField; } set { i_reward_typeField = value; } }
}

/// <summary>
/// This is the event-less attendance request. Both it and its counterpart o_mailbox_attend_reward_c
/// use a byte for the count.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_attend_reward_c {
    private long i_user_noField;
    private byte i_attend_countField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    /// <summary>
    /// Because the returned o_attended_cnt is also a byte, a count of 255 is the largest that can
    /// travel in either direction through this pair.
    /// </summary>
    public byte i_attend_count { get { return i_attend_countField; } set { i_attend_countField = value; } }
}

/// <summary>
/// i_mailbox_buff_reward_d, i_mailbox_clan_point_reward_d, i_mailbox_dailygem_buff_reward_d,
/// i_mailbox_playcoin_reward_d and i_mailbox_point_reward_d have the same three members. They
/// differ only in type name, which sets the XML type each one binds to, so they cannot be merged
/// without changing the wire format.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_buff_reward_d {
    private long i_user_noField;
    /// <summary>
    /// i_mail_no is a long like mailinfo.mail_no, so a mail number taken from an o_mailbox_r list
    /// can be passed back here unchanged.
    /// </summary>
    private long i_mail_noField;
    private string i_item_stringField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_mail_no { get { return i_mail_noField; } set { i_mail_noField = value; } }
    public string i_item_string { get { return i_item_stringField; } set { i_item_stringField = value; } }
}

/// <summary>
/// This type is empty and distinct from i_mailbox_max_level_char_reward_d, which has members and
/// its own counterpart. Its result comes only as o_result in o_mailbox_char_maxlevel_reward_c.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_char_maxlevel_reward_c {

}

/// <summary>
/// This type adds a long i_seq_no beside the mail number. Its counterpart o_mailbox_char_reward_d
/// returns an array of mail_char_info rather than totals.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_char_reward_d {
    private long i_user_noField;
    private long i_mail_noField;
    /// <summary>
    /// i_seq_no is a long here and in i_mailbox_max_level_char_reward_d but an int in
    /// i_mailbox_rune_reward_d. A value above 2,147,483,647 can therefore travel through these two
    /// types but not through that one.
    /// </summary>
    private long i_seq_noField;
    private string i_item_stringField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_mail_no { get { return i_mail_noField; } set { i_mail_noField = value; } }
    public long i_seq_no { get { return i_seq_noField; } set { i_seq_noField = value; } }
    public string i_item_string { get { return i_item_stringField; } set { i_item_stringField = value; } }
}

/// <summary>
/// Same shape as i_mailbox_buff_reward_d. Its counterpart o_mailbox_clan_point_reward_d returns
/// unsigned totals instead of only a code.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_clan_point_reward_d {
    private long i_user_noField;
    private long i_mail_noField;
    private string i_item_stringField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_mail_no { get { return i_mail_noField; } set { i_mail_noField = value; } }
    public string i_item_string { get { return i_item_stringField; } set { i_item_stringField = value; } }
}

/// <summary>
/// Same three members as the other mail-number requests. The reply by name,
/// o_mailbox_dailygem_buff_reward_d, carries only o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_dailygem_buff_reward_d {
    private long i_user_noField;
    private long i_mail_noField;
    private string i_item_stringField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_mail_no { get { return i_mail_noField; } set { i_mail_noField = value; } }
    public string i_item_string { get { return i_item_stringField; } set { i_item_stringField = value; } }
}

/// <summary>
/// i_type and i_value are plain ints with no enumeration behind them in these types. Serialization
/// accepts any int from -2,147,483,648 to 2,147,483,647, so no range check happens at this layer.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_dailygem_reward_c {
    private long i_user_noField;
    private int i_typeField;
    private int i_valueField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_type { get { return i_typeField; } set { i_typeField = value; } }
    public int i_value { get { return i_valueField; } set { i_valueField = value; } }
}

/// <summary>
/// i_event_key selects the event and i_shop_info_index is an int index. The counterpart reports
/// o_remain_event_coin as an int.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_event_coin_shop_c {
    private long i_user_noField;
    private long i_event_keyField;
    private int i_shop_info_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_event_key { get { return i_event_keyField; } set { i_event_keyField = value; } }
    public int i_shop_info_index { get { return i_shop_info_indexField; } set { i_shop_info_indexField = value; } }
}

/// <summary>
/// Like i_mailbox_history_reward_c, i_mailbox_push_reward_c, i_mailbox_review_reward_c and
/// i_notice_reader_and_mailbox_c, this type carries only the user number. A missing element
/// deserializes to 0.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_friend_gift_c {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// This type mixes an int i_platform_type, a string platform id and a byte invite count. Only the
/// byte limits the range, to 0 through 255.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_friend_invite_reward_c {
    private long i_user_noField;
    private int i_platform_typeField;
    private string my_platform_user_idField;
    /// <summary>
    /// A value of 256 or more cannot be represented here, and XmlSerializer rejects it when
    /// reading.
    /// </summary>
    private byte i_reward_invite_cntField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_platform_type { get { return i_platform_typeField; } set { i_platform_typeField = value; } }
    public string my_platform_user_id { get { return my_platform_user_idField; } set { my_platform_user_idField = value; } }
    public byte i_reward_invite_cnt { get { return i_reward_invite_cntField; } set { i_reward_invite_cntField = value; } }
}

/// <summary>
/// Carries only the user number. Any outcome comes back as the single o_result of
/// o_mailbox_history_reward_c.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_history_reward_c {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// i_mailbox_invite_code_skip and i_mailbox_invite_code_u differ in that only the latter carries an
/// invite code. Both counterparts return just o_result.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_invite_code_skip {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_invite_code_u {
    private long i_user_noField;
    /// <summary>
    /// An absent element leaves i_invite_code null, and an empty one gives an empty string. Nothing
    /// here trims or checks the code.
    /// </summary>
    private string i_invite_codeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_invite_code { get { return i_invite_codeField; } set { i_invite_codeField = value; } }
}

/// <summary>
/// This type has the same members as i_mailbox_char_reward_d, including the long i_seq_no. Its
/// counterpart returns the same mail_char_info array.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_max_level_char_reward_d {
    private long i_user_noField;
    private long i_mail_noField;
    private long i_seq_noField;
    private string i_item_stringField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_mail_no { get { return i_mail_noField; } set { i_mail_noField = value; } }
    public long i_seq_no { get { return i_seq_noField; } set { i_seq_noField = value; } }
    public string i_item_string { get { return i_item_stringField; } set { i_item_stringField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_playcoin_reward_d {
    private long i_user_noField;
    private long i_mail_noField;
    private string i_item_stringField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_mail_no { get { return i_mail_noField; } set { i_mail_noField = value; } }
    public string i_item_string { get { return i_item_stringField; } set { i_item_stringField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_point_reward_d {
    private long i_user_noField;
    private long i_mail_noField;
    private string i_item_stringField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_mail_no { get { return i_mail_noField; } set { i_mail_noField = value; } }
    public string i_item_string { get { return i_item_stringField; } set { i_item_stringField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_push_reward_c {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// Sends the user number and a long i_lastread_mail_no. The counterpart o_mailbox_r returns the
/// mail list as mailinfo items.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_r {
    private long i_user_noField;
    private long i_lastread_mail_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    /// <summary>
    /// This is a long like mailinfo.mail_no, so the highest mail_no received can be sent back here
    /// without conversion.
    /// </summary>
    public long i_lastread_mail_no { get { return i_lastread_mail_noField; } set { i_lastread_mail_noField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_review_reward_c {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// Members are declared with i_seq_no last and typed int, unlike the long i_seq_no in the char
/// reward requests. The counterpart returns made_runes as an int array.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_rune_reward_d {
    private long i_user_noField;
    private long i_mail_noField;
    private string i_item_stringField;
    private int i_seq_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public long i_mail_no { get { return i_mail_noField; } set { i_mail_noField = value; } }
    public string i_item_string { get { return i_item_stringField; } set { i_item_stringField = value; } }
    public int i_seq_no { get { return i_seq_noField; } set { i_seq_noField = value; } }
}

/// <summary>
/// Besides the mail number and item string, this type carries a string i_nick_name. Null and
/// empty-string values both pass serialization.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_update_nickname_d {
    private long i_user_noField;
    private string i_nick_nameField;
    private long i_mail_noField;
    private string i_item_stringField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_nick_name { get { return i_nick_nameField; } set { i_nick_nameField = value; } }
    public long i_mail_no { get { return i_mail_noField; } set { i_mail_noField = value; } }
    public string i_item_string { get { return i_item_stringField; } set { i_item_stringField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_user_level_point_reset_d {
    private long i_user_noField;
    /// <summary>
    /// A short holds -32,768 to 32,767, so a level outside that range fails to deserialize.
    /// </summary>
    private short i_user_levelField;
    private long i_mail_noField;
    private string i_item_stringField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public short i_user_level { get { return i_user_levelField; } set { i_user_levelField = value; } }
    public long i_mail_no { get { return i_mail_noField; } set { i_mail_noField = value; } }
    public string i_item_string { get { return i_item_stringField; } set { i_item_stringField = value; } }
}

/// <summary>
/// i_vip_grade is an sbyte, which holds -128 to 127. The reply returns o_rune_convert_coin as an
/// int.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_mailbox_vip_daily_reward_c {
    private long i_user_noField;
    private sbyte i_vip_gradeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public sbyte i_vip_grade { get { return i_vip_gradeField; } set { i_vip_gradeField = value; } }
}

/// <summary>
/// Both grades are sbytes sent together. The counterpart o_member_vip_grade_u returns
/// o_cur_vip_grade as an int, which widens without loss.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_member_vip_grade_u {
    private long i_user_noField;
    private sbyte i_old_vip_gradeField;
    private sbyte i_new_vip_gradeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public sbyte i_old_vip_grade { get { return i_old_vip_gradeField; } set { i_old_vip_gradeField = value; } }
    public sbyte i_new_vip_grade { get { return i_new_vip_gradeField; } set { i_new_vip_gradeField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class i_notice_reader_and_mailbox_c {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

/// <summary>
/// mail_char_info is the item type of o_char_info in both char reward replies. Inside that array it
/// is written as a mail_char_info child element.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class mail_char_info {
    private long char_noField;
    private int char_indexField;
    private int char_levelField;

    public long char_no { get { return char_noField; } set { char_noField = value; } }
    public int char_index { get { return char_indexField; } set { char_indexField = value; } }
    public int char_level { get { return char_levelField; } set { char_levelField = value; } }
}

/// <summary>
/// mailinfo is one item of o_mailbox_r.mailitem_list. Because items are named after the type, each
/// one is written as a mailinfo element.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class mailinfo {
    /// <summary>
    /// expire_time is a non-nullable DateTime, so a missing element leaves DateTime.MinValue. On
    /// writing, XmlSerializer adds an offset for Local and a Z for Utc kinds, and no zone for
    /// Unspecified, so the Kind decides how it reads back.
    /// </summary>
    private System.DateTime expire_timeField;
    private string attach_item_stringField;
    private long mail_noField;
    private long send_user_noField;
    private string titleField;
    private string messageField;

    public System.DateTime expire_time { get { return expire_timeField; } set { expire_timeField = value; } }
    public string attach_item_string { get { return attach_item_stringField; } set { attach_item_stringField = value; } }
    public long mail_no { get { return mail_noField; } set { mail_noField = value; } }
    public long send_user_no { get { return send_user_noField; } set { send_user_noField = value; } }
    public string title { get { return titleField; } set { titleField = value; } }
    public string message { get { return messageField; } set { messageField = value; } }
}

/// <summary>
/// Every o_ type here holds an int o_result. A reply whose o_result element is missing deserializes
/// to 0, the same as an explicit 0.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_ReadAttendEventInfo {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_ReadSpecialAttendEventInfo {
    /// <summary>
    /// attendElemList is null when the element is absent and zero-length when it is empty. Each
    /// item is written as an attendElem child.
    /// </summary>
    private attendElem[] attendElemListField;
    private int o_resultField;

    public attendElem[] attendElemList { get { return attendElemListField; } set { attendElemListField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_ftt_mailbox_coupon_reward_c {
    /// <summary>
    /// msg is the only free-text field among the reply types. It is null when not sent.
    /// </summary>
    private string msgField;
    private int o_resultField;

    public string msg { get { return msgField; } set { msgField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_advance_reservation_reward_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_attend_event_reward_c {
    /// <summary>
    /// This counterpart of i_mailbox_attend_event_reward_c widens the count to an int, while the
    /// request used a byte.
    /// </summary>
    private int o_attended_cntField;
    private int o_resultField;

    public int o_attended_cnt { get { return o_attended_cntField; } set { o_attended_cntField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_attend_reward_c {
    /// <summary>
    /// Here the returned count stays a byte, matching i_mailbox_attend_reward_c, so 255 is its
    /// ceiling.
    /// </summary>
    private byte o_attended_cntField;
    private int o_resultField;

    public byte o_attended_cnt { get { return o_attended_cntField; } set { o_attended_cntField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_buff_reward_d {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_char_maxlevel_reward_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_char_reward_d {
    /// <summary>
    /// o_char_info follows the same null-versus-empty rule as the other arrays, and its items are
    /// mail_char_info elements.
    /// </summary>
    private mail_char_info[] o_char_infoField;
    private int o_resultField;

    public mail_char_info[] o_char_info { get { return o_char_infoField; } set { o_char_infoField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_clan_point_reward_d {
    /// <summary>
    /// ulong and uint reject negative text such as -1 when reading. o_cur_clan_point can exceed
    /// long.MaxValue, 9,223,372,036,854,775,807, so copying it into a long needs a range check.
    /// </summary>
    private ulong o_cur_clan_pointField;
    private uint o_cur_loyalty_pointField;
    private int o_resultField;

    public ulong o_cur_clan_point { get { return o_cur_clan_pointField; } set { o_cur_clan_pointField = value; } }
    public uint o_cur_loyalty_point { get { return o_cur_loyalty_pointField; } set { o_cur_loyalty_pointField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_dailygem_buff_reward_d {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_dailygem_reward_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_event_coin_shop_c {
    /// <summary>
    /// o_remain_event_coin is a signed int, so serialization does not stop a negative value.
    /// </summary>
    private int o_remain_event_coinField;
    private int o_resultField;

    public int o_remain_event_coin { get { return o_remain_event_coinField; } set { o_remain_event_coinField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_friend_gift_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_friend_invite_reward_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_history_reward_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_invite_code_skip {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_invite_code_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_max_level_char_reward_d {
    private mail_char_info[] o_char_infoField;
    private int o_resultField;

    public mail_char_info[] o_char_info { get { return o_char_infoField; } set { o_char_infoField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_playcoin_reward_d {
    /// <summary>
    /// o_cur_playcoin is an int, while o_passed_sec is a long counted separately beside it.
    /// </summary>
    private int o_cur_playcoinField;
    private long o_passed_secField;
    private int o_resultField;

    public int o_cur_playcoin { get { return o_cur_playcoinField; } set { o_cur_playcoinField = value; } }
    public long o_passed_sec { get { return o_passed_secField; } set { o_passed_secField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_point_reward_d {
    private int o_cur_moneyField;
    private int o_cur_honor_pointField;
    /// <summary>
    /// o_cur_gemstone and o_cur_rand_evolution_ticket are uints and reject negatives, while the
    /// other totals are signed ints and accept them.
    /// </summary>
    private uint o_cur_gemstoneField;
    private int o_cur_friendship_pointField;
    private uint o_cur_rand_evolution_ticketField;
    private int o_cur_soul_stampField;
    private int o_karmaField;
    private int o_elem_ice_pointField;
    private int o_elem_electric_pointField;
    private int o_elem_earth_pointField;
    private int o_elem_fire_pointField;
    private int o_resultField;

    public int o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public int o_cur_honor_point { get { return o_cur_honor_pointField; } set { o_cur_honor_pointField = value; } }
    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public int o_cur_friendship_point { get { return o_cur_friendship_pointField; } set { o_cur_friendship_pointField = value; } }
    public uint o_cur_rand_evolution_ticket { get { return o_cur_rand_evolution_ticketField; } set { o_cur_rand_evolution_ticketField = value; } }
    public int o_cur_soul_stamp { get { return o_cur_soul_stampField; } set { o_cur_soul_stampField = value; } }
    public int o_karma { get { return o_karmaField; } set { o_karmaField = value; } }
    public int o_elem_ice_point { get { return o_elem_ice_pointField; } set { o_elem_ice_pointField = value; } }
    public int o_elem_electric_point { get { return o_elem_electric_pointField; } set { o_elem_electric_pointField = value; } }
    public int o_elem_earth_point { get { return o_elem_earth_pointField; } set { o_elem_earth_pointField = value; } }
    public int o_elem_fire_point { get { return o_elem_fire_pointField; } set { o_elem_fire_pointField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_push_reward_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_r {
    /// <summary>
    /// mailitem_list is null when absent and zero-length when empty, so callers reading the list
    /// must check both before iterating.
    /// </summary>
    private mailinfo[] mailitem_listField;
    private int o_resultField;

    public mailinfo[] mailitem_list { get { return mailitem_listField; } set { mailitem_listField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_review_reward_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_rune_reward_d {
    /// <summary>
    /// An int array is written as a made_runes wrapper holding int child elements. A missing
    /// wrapper leaves null.
    /// </summary>
    private int[] made_runesField;
    private int o_resultField;

    public int[] made_runes { get { return made_runesField; } set { made_runesField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_update_nickname_d {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_user_level_point_reset_d {
    /// <summary>
    /// The three point totals are signed ints returned together with o_result.
    /// </summary>
    private int o_cur_blue_pointField;
    private int o_cur_green_pointField;
    private int o_cur_red_pointField;
    private int o_resultField;

    public int o_cur_blue_point { get { return o_cur_blue_pointField; } set { o_cur_blue_pointField = value; } }
    public int o_cur_green_point { get { return o_cur_green_pointField; } set { o_cur_green_pointField = value; } }
    public int o_cur_red_point { get { return o_cur_red_pointField; } set { o_cur_red_pointField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_mailbox_vip_daily_reward_c {
    private int o_rune_convert_coinField;
    private int o_resultField;

    /// <summary>
    /// This has the same name and type as o_member_vip_grade_u.o_rune_convert_coin.
    /// </summary>
    public int o_rune_convert_coin { get { return o_rune_convert_coinField; } set { o_rune_convert_coinField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_member_vip_grade_u {
    private int o_cur_vip_gradeField;
    /// <summary>
    /// o_remain_pig_coin and o_rune_convert_coin are ints returned beside the widened
    /// o_cur_vip_grade.
    /// </summary>
    private int o_remain_pig_coinField;
    private int o_rune_convert_coinField;
    private int o_resultField;

    public int o_cur_vip_grade { get { return o_cur_vip_gradeField; } set { o_cur_vip_gradeField = value; } }
    public int o_remain_pig_coin { get { return o_remain_pig_coinField; } set { o_remain_pig_coinField = value; } }
    public int o_rune_convert_coin { get { return o_rune_convert_coinField; } set { o_rune_convert_coinField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

/// <summary>
/// This reply carries only o_result for i_notice_reader_and_mailbox_c, which sends only the user
/// number.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.gameserver.example:7069")]
public class o_notice_reader_and_mailbox_c {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}
