// Message types of the Ranking web service (wsdl pattern).
using System;
using System.Xml.Serialization;

[Serializable]
[XmlType(Namespace="http://dev.ranking.example:7069")]
public class RankInfo {
    private long userIdxField;
    private int rankField;
    /// <summary>
    /// rp is a double, while rank and score are int.
    /// </summary>
    private double rpField;
    private int scoreField;
    private string optField;

    public long userIdx { get { return userIdxField; } set { userIdxField = value; } }
    public int rank { get { return rankField; } set { rankField = value; } }
    public double rp { get { return rpField; } set { rpField = value; } }
    public int score { get { return scoreField; } set { scoreField = value; } }
    public string opt { get { return optField; } set { optField = value; } }
}

[Serializable]
[XmlType(Namespace="http://dev.ranking.example:7069")]
public class RankInfoResult {
    /// <summary>
    /// Data is left out when null and reads back as null, so check it before indexing. Each entry
    /// is a RankInfo.
    /// </summary>
    private int CodeField;
    private RankInfo[] DataField;

    public int Code { get { return CodeField; } set { CodeField = value; } }
    public RankInfo[] Data { get { return DataField; } set { DataField = value; } }
}

/// <summary>
/// XmlSerializer writes members by name, WEEK or MONTH, not as 0 or 1. Renaming a member changes
/// the XML text, while reordering changes only the numeric values.
/// </summary>
[Serializable]
[XmlType(Namespace="http://dev.ranking.example:7069")]
public enum RankPeriod {
    WEEK,
    MONTH
}
