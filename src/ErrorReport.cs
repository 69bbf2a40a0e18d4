/// <summary>
/// Error report service proxy (plain call): sends a client exception with its stack trace.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Web.Services.WebServiceBindingAttribute(Name="ErrorReportSoap", Namespace="http://dev.errorreport.example:7069")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class ErrorReport : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    public ErrorReport() {
        this.Url = "http://203.0.113.10:7095/ErrorReport.asmx";
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://dev.errorreport.example:7069/ReportException", RequestNamespace="http://dev.errorreport.example:7069", ResponseNamespace="http://dev.errorreport.example:7069", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ReportException(long userNo, string message, int level, string stackTrace) {
        this.Invoke("ReportException", new object[] {
                    userNo,
                    message,
                    level,
                    stackTrace});
    }
    
    public System.IAsyncResult BeginReportException(long userNo, string message, int level, string stackTrace, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReportException", new object[] {
                    userNo,
                    message,
                    level,
                    stackTrace}, callback, asyncState);
    }
    
    public void EndReportException(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
}
