/// <summary>
/// Ranking service proxy (plain calls): a ranking is named by season number ssn, rank name and period.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Web.Services.WebServiceBindingAttribute(Name="RankingSoap", Namespace="http://dev.ranking.example:7069")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class Ranking : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    public Ranking() {
        this.Url = "http://203.0.113.10:7095/Service/norvaria/Ranking.asmx";
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.ranking.example:7069/GetMyRank", RequestNamespace="http://dev.ranking.example:7069", ResponseNamespace="http://dev.ranking.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RankInfoResult GetMyRank(int ssn, string rankName, RankPeriod period, long userIdx, int range, int option) {
        object[] results = this.Invoke("GetMyRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    userIdx,
                    range,
                    option});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetMyRank(int ssn, string rankName, RankPeriod period, long userIdx, int range, int option, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetMyRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    userIdx,
                    range,
                    option}, callback, asyncState);
    }
    
    public RankInfoResult EndGetMyRank(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.ranking.example:7069/GetTopRank", RequestNamespace="http://dev.ranking.example:7069", ResponseNamespace="http://dev.ranking.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RankInfoResult GetTopRank(int ssn, string rankName, RankPeriod period, short size, int option) {
        object[] results = this.Invoke("GetTopRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    size,
                    option});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetTopRank(int ssn, string rankName, RankPeriod period, short size, int option, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetTopRank", new object[] {
                    ssn,
                    rankName,
                    period,
                    size,
                    option}, callback, asyncState);
    }
    
    public RankInfoResult EndGetTopRank(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.ranking.example:7069/GetMemberScore", RequestNamespace="http://dev.ranking.example:7069", ResponseNamespace="http://dev.ranking.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public RankInfoResult GetMemberScore(int ssn, string rankName, RankPeriod period, long[] userIdxs, int option) {
        object[] results = this.Invoke("GetMemberScore", new object[] {
                    ssn,
                    rankName,
                    period,
                    userIdxs,
                    option});
        return ((RankInfoResult)(results[0]));
    }
    
    public System.IAsyncResult BeginGetMemberScore(int ssn, string rankName, RankPeriod period, long[] userIdxs, int option, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetMemberScore", new object[] {
                    ssn,
                    rankName,
                    period,
                    userIdxs,
                    option}, callback, asyncState);
    }
    
    public RankInfoResult EndGetMemberScore(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RankInfoResult)(results[0]));
    }
}
