[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class buy_char {
    private long char_noField;
    private int char_indexField;
    
    public buy_char() {
    }
    
    public long char_no {
        get {
            return this.char_noField;
        }
        set {
            this.char_noField = value;
        }
    }
    
    public int char_index {
        get {
            return this.char_indexField;
        }
        set {
            this.char_indexField = value;
        }
    }
}
