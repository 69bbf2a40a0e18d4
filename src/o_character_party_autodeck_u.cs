[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class o_character_party_autodeck_u {
    private int o_resultField;
    
    public o_character_party_autodeck_u() {
    }
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
}
