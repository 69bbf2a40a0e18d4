[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class i_character_create_buy_10_v21 {
    private long i_user_noField;
    private int i_shop_info_indexField;
    
    public i_character_create_buy_10_v21() {
    }
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public int i_shop_info_index {
        get {
            return this.i_shop_info_indexField;
        }
        set {
            this.i_shop_info_indexField = value;
        }
    }
}
