// Message types of the Cash web service (wsdl pattern).
using System;
using System.Xml.Serialization;

/// <summary>
/// Plain XmlSerializer data holders for the Cash service, built like the Auth types: private
/// backing fields behind public get/set properties in one XML namespace, with no logic of their
/// own. GetBalance and SendPoint pairs report failure through an error string, while the o_ types
/// report an int o_result, and o_item_billing_purchase_summary_r nests an array of billing_summary.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.cash.example:7069")]
public class GetBalanceRequest {
    private string access_tokenField;
    /// <summary>
    /// A byte, so client_type only accepts 0 to 255.
    /// </summary>
    private byte client_typeField;
    private int app_role_idField;
    private int app_server_idField;

    public string access_token { get { return access_tokenField; } set { access_tokenField = value; } }
    public byte client_type { get { return client_typeField; } set { client_typeField = value; } }
    public int app_role_id { get { return app_role_idField; } set { app_role_idField = value; } }
    public int app_server_id { get { return app_server_idField; } set { app_server_idField = value; } }
}

/// <summary>
/// point is unsigned while total_topup is signed, so only point rejects negative values on
/// deserialization.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.cash.example:7069")]
public class GetBalanceResponse {
    private string errorField;
    private uint pointField;
    private int total_topupField;

    public string error { get { return errorField; } set { errorField = value; } }
    public uint point { get { return pointField; } set { pointField = value; } }
    public int total_topup { get { return total_topupField; } set { total_topupField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.cash.example:7069")]
public class SendPointRequest {
    private string access_tokenField;
    private byte client_typeField;
    private string open_idField;
    /// <summary>
    /// A uint, so a negative amount cannot be expressed, and the largest amount is 4,294,967,295.
    /// </summary>
    private uint point_amountField;
    private int app_role_idField;
    private int app_server_idField;

    public string access_token { get { return access_tokenField; } set { access_tokenField = value; } }
    public byte client_type { get { return client_typeField; } set { client_typeField = value; } }
    public string open_id { get { return open_idField; } set { open_idField = value; } }
    public uint point_amount { get { return point_amountField; } set { point_amountField = value; } }
    public int app_role_id { get { return app_role_idField; } set { app_role_idField = value; } }
    public int app_server_id { get { return app_server_idField; } set { app_server_idField = value; } }
}

/// <summary>
/// Carries both an error string and an int result, plus an int nonce passed through unchanged; a
/// reader has to check both status fields.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.cash.example:7069")]
public class SendPointResponse {
    private string errorField;
    private uint point_balanceField;
    private int resultField;
    private int nonceField;

    public string error { get { return errorField; } set { errorField = value; } }
    public uint point_balance { get { return point_balanceField; } set { point_balanceField = value; } }
    public int result { get { return resultField; } set { resultField = value; } }
    public int nonce { get { return nonceField; } set { nonceField = value; } }
}

/// <summary>
/// Items of o_item_billing_purchase_summary_r.infos, each pairing a shop_type string with a signed
/// purchase count.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.cash.example:7069")]
public class billing_summary {
    private string shop_typeField;
    private int purchase_cntField;

    public string shop_type { get { return shop_typeField; } set { shop_typeField = value; } }
    public int purchase_cnt { get { return purchase_cntField; } set { purchase_cntField = value; } }
}

/// <summary>
/// Identifies the product and shop only by strings; nothing here checks that they exist.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.cash.example:7069")]
public class i_item_billing_purchase_by_gem {
    private long i_user_noField;
    private string i_product_idField;
    private string i_shop_typeField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
    public string i_product_id { get { return i_product_idField; } set { i_product_idField = value; } }
    public string i_shop_type { get { return i_shop_typeField; } set { i_shop_typeField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.cash.example:7069")]
public class i_item_billing_purchase_summary_r {
    private long i_user_noField;

    public long i_user_no { get { return i_user_noField; } set { i_user_noField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.cash.example:7069")]
public class o_item_billing_purchase_by_gem {
    /// <summary>
    /// A uint, so a negative value makes deserialization throw.
    /// </summary>
    private uint o_cur_gemstoneField;
    private int o_resultField;

    public uint o_cur_gemstone { get { return o_cur_gemstoneField; } set { o_cur_gemstoneField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.cash.example:7069")]
public class o_item_billing_purchase_summary_r {
    /// <summary>
    /// A null infos is omitted and reads back as null, while an empty array still writes a wrapper
    /// element, so callers must handle both cases.
    /// </summary>
    private billing_summary[] infosField;
    private int o_resultField;

    public billing_summary[] infos { get { return infosField; } set { infosField = value; } }
    public int o_result { get { return o_resultField; } set { o_resultField = value; } }
}
