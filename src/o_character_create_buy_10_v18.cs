[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class o_character_create_buy_10_v18 {
    private int o_resultField;
    private int o_cur_moneyField;
    private int o_cur_gemField;
    private buy_char[] o_char_infoField;
    
    public o_character_create_buy_10_v18() {
    }
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public int o_cur_money {
        get {
            return this.o_cur_moneyField;
        }
        set {
            this.o_cur_moneyField = value;
        }
    }
    
    public int o_cur_gem {
        get {
            return this.o_cur_gemField;
        }
        set {
            this.o_cur_gemField = value;
        }
    }
    
    public buy_char[] o_char_info {
        get {
            return this.o_char_infoField;
        }
        set {
            this.o_char_infoField = value;
        }
    }
}
