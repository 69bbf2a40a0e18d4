// Message types of the Quest web service (wsdl pattern).
using System;
using System.Xml.Serialization;

/// <summary>
/// Under XmlSerializer, each public read/write property becomes a child element named exactly as
/// the property, and values are read and written through the get/set pair. The [Serializable]
/// attribute matters only to runtime serializers that copy private fields. Instances are the
/// entries of i_quest_progress_c_5.i_create_quest_list.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class create_quest_info {
    private int i_quest_indexField;
    private string i_quest_infoField;
    private string i_quest_typeField;

    public int i_quest_index { get { return i_quest_indexField; } set { i_quest_indexField = value; } }
    /// <summary>
    /// Strings left null are left out of the XML and come back null after deserializing, so readers
    /// of i_quest_info and i_quest_type must allow for null.
    /// </summary>
    public string i_quest_info { get { return i_quest_infoField; } set { i_quest_infoField = value; } }
    public string i_quest_type { get { return i_quest_typeField; } set { i_quest_typeField = value; } }
}

/// <summary>
/// Holds a long user number, a string and an int index. The setters do no checks, so any value the
/// types allow is stored and serialized as given.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class i_quest_char_illust_progress_d {
    private long i_user_noField;
    private string i_char_illustField;
    private int i_quest_indexField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_char_illust { get { return i_char_illustField; } set { i_char_illustField = value; } }
    public int i_quest_index { get { return i_quest_indexField; } set { i_quest_indexField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class i_quest_complete_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class i_quest_progress_c_5 {
    private long i_user_noField;
    /// <summary>
    /// Written as one wrapper element with a create_quest_info child for each entry. A null array
    /// is left out and reads back as null. An empty array gives an empty wrapper and reads back as
    /// a zero-length array, so callers must handle both cases.
    /// </summary>
    private create_quest_info[] i_create_quest_listField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public create_quest_info[] i_create_quest_list { get { return i_create_quest_listField; } set { i_create_quest_listField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class i_quest_progress_d_v19 {
    private long i_user_noField;
    private int i_quest_indexField;
    /// <summary>
    /// byte holds 0 to 255. Filling it from an int needs a cast, which wraps in an unchecked
    /// context: an int holding 300 stores 44.
    /// </summary>
    private byte i_reason_sortField;
    /// <summary>
    /// Left unset, this is DateTime.MinValue. XmlSerializer writes it as an xs:dateTime string
    /// whose offset part depends on the value's Kind (Utc, Local or Unspecified).
    /// </summary>
    private System.DateTime i_start_timeField;
    private string i_quest_typeField;
    private string i_platform_user_idField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public int i_quest_index { get { return i_quest_indexField; } set { i_quest_indexField = value; } }
    public byte i_reason_sort { get { return i_reason_sortField; } set { i_reason_sortField = value; } }
    public System.DateTime i_start_time { get { return i_start_timeField; } set { i_start_timeField = value; } }
    public string i_quest_type { get { return i_quest_typeField; } set { i_quest_typeField = value; } }
    public string i_platform_user_id { get { return i_platform_user_idField; } set { i_platform_user_idField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class i_quest_progress_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class i_quest_progress_u_10 {
    private long i_user_noField;
    private update_quest_info[] i_update_quest_infoField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public update_quest_info[] i_update_quest_info { get { return i_update_quest_infoField; } set { i_update_quest_infoField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class o_quest_char_illust_progress_d {
    /// <summary>
    /// These balances are uint, so they are never negative. Copying one into an int needs a cast
    /// that wraps above int.MaxValue, so 2147483648 becomes -2147483648 in an unchecked cast.
    /// </summary>
    private uint o_cur_moneyField;
    private uint o_cur_gemField;
    /// <summary>
    /// o_result is a bare int, and nothing in this file gives its values a meaning; the same holds
    /// for every o_result below.
    /// </summary>
    private int o_resultField;

    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public uint o_cur_gem { get { return o_cur_gemField; } set { o_cur_gemField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class o_quest_complete_r {
    /// <summary>
    /// Array of quest_complete_info. It is left out when null and written as an empty wrapper when
    /// zero-length, like the other arrays here.
    /// </summary>
    private quest_complete_info[] o_quest_cp_infoField;
    private int o_resultField;

    public quest_complete_info[] o_quest_cp_info { get { return o_quest_cp_infoField; } set { o_quest_cp_infoField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class o_quest_progress_c_5 {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class o_quest_progress_d {
    private uint o_cur_moneyField;
    private uint o_cur_gemField;
    /// <summary>
    /// This is an int rather than a bool, so the XML carries a number, and this type reserves no
    /// particular value for it.
    /// </summary>
    private int o_is_changed_loyaltyField;
    private uint o_cur_loyaltyField;
    private int o_resultField;

    public uint o_cur_money { get { return o_cur_moneyField; } set { o_cur_moneyField = value; } }
    public uint o_cur_gem { get { return o_cur_gemField; } set { o_cur_gemField = value; } }
    public int o_is_changed_loyalty { get { return o_is_changed_loyaltyField; } set { o_is_changed_loyaltyField = value; } }
    public uint o_cur_loyalty { get { return o_cur_loyaltyField; } set { o_cur_loyaltyField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class o_quest_progress_r {
    /// <summary>
    /// Array of quest_progress_info, under the same null-versus-empty rule as i_create_quest_list.
    /// </summary>
    private quest_progress_info[] o_quest_infoField;
    private int o_resultField;

    public quest_progress_info[] o_quest_info { get { return o_quest_infoField; } set { o_quest_infoField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class o_quest_progress_u_10 {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class quest_complete_info {
    private int quest_indexField;
    private System.DateTime end_timeField;

    public int quest_index { get { return quest_indexField; } set { quest_indexField = value; } }
    public System.DateTime end_time { get { return end_timeField; } set { end_timeField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class quest_progress_info {
    private int quest_indexField;
    private string quest_infoField;
    private System.DateTime ipt_timeField;

    public int quest_index { get { return quest_indexField; } set { quest_indexField = value; } }
    public string quest_info { get { return quest_infoField; } set { quest_infoField = value; } }
    public System.DateTime ipt_time { get { return ipt_timeField; } set { ipt_timeField = value; } }
}

/// <summary>
/// Has the same two members as create_quest_info, minus i_quest_type, but the types are unrelated.
/// An update_quest_info[] therefore cannot hold create_quest_info objects without copying each
/// property across.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.quest.example:7069")]
public class update_quest_info {
    private int i_quest_indexField;
    private string i_quest_infoField;

    public int i_quest_index { get { return i_quest_indexField; } set { i_quest_indexField = value; } }
    public string i_quest_info { get { return i_quest_infoField; } set { i_quest_infoField = value; } }
}
