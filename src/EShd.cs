using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// Header of the encrypted calls (SP_CALL_RAW, SP_CALL_RAW_GAME): the session's symmetric key, its IV
/// and the session id, each RSA-encrypted with the server's public key. It takes the namespace of the
/// proxy that sends it.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class EShd : SoapHeader {
    
    private byte[] signatureField;
    
    private byte[] signatureIVField;
    
    private byte[] sIdField;
    
    [XmlElement(DataType="base64Binary")]
    public byte[] Signature {
        get { return this.signatureField; }
        set { this.signatureField = value; }
    }
    
    [XmlElement(DataType="base64Binary")]
    public byte[] SignatureIV {
        get { return this.signatureIVField; }
        set { this.signatureIVField = value; }
    }
    
    [XmlElement(DataType="base64Binary")]
    public byte[] SId {
        get { return this.sIdField; }
        set { this.sIdField = value; }
    }
}
