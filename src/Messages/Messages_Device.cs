// Message types of the Device web service (wsdl pattern).
using System;
using System.Xml.Serialization;

/// <summary>
/// The three public properties are what XmlSerializer reads and writes, while [Serializable] lets
/// field-based formatters copy the private backing fields. The setters do not check anything, so a
/// null string or any long value passes through unchanged.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.device.example:7069")]
public class i_user_device_c {
    private long i_user_noField;
    /// <summary>
    /// A null string is left out of the XML, and a missing element deserializes back as null.
    /// </summary>
    private string i_d_typeField;
    private string i_registration_idField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_d_type { get { return i_d_typeField; } set { i_d_typeField = value; } }
    public string i_registration_id { get { return i_registration_idField; } set { i_registration_idField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.device.example:7069")]
public class i_user_device_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.device.example:7069")]
public class i_user_device_u {
    private long i_user_noField;
    private string i_d_typeField;
    private string i_registration_idField;
    /// <summary>
    /// A byte holds only 0 to 255, so incoming text such as 256 or -1 makes deserialization fail
    /// instead of wrapping.
    /// </summary>
    private byte i_statusField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_d_type { get { return i_d_typeField; } set { i_d_typeField = value; } }
    public string i_registration_id { get { return i_registration_idField; } set { i_registration_idField = value; } }
    public byte i_status { get { return i_statusField; } set { i_statusField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.device.example:7069")]
public class o_user_device_c {
    /// <summary>
    /// This int is the only member. Because an int defaults to 0, an absent element and an explicit
    /// 0 look the same after deserialization.
    /// </summary>
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.device.example:7069")]
public class o_user_device_r {
    /// <summary>
    /// There is no check that o_status, o_device_token and o_result agree with each other. A reader
    /// gets 0, null and 0 for any element the XML leaves out.
    /// </summary>
    private byte o_statusField;
    private string o_device_tokenField;
    private int o_resultField;

    public byte o_status { get { return o_statusField; } set { o_statusField = value; } }
    public string o_device_token { get { return o_device_tokenField; } set { o_device_tokenField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.device.example:7069")]
public class o_user_device_u {
    private int o_resultField;

    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}
