using System.Web.Services.Protocols;

/// <summary>
/// Header of the plain typed calls: the session id as text.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class Shd : SoapHeader {
    
    private string sIdField;
    
    public string SId {
        get { return this.sIdField; }
        set { this.sIdField = value; }
    }
}
