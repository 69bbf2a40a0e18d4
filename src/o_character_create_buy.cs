[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class o_character_create_buy {
    private int o_resultField;
    private int o_cur_moneyField;
    private int o_cur_gemField;
    private int o_cur_friendship_pointField;
    private long o_char_noField;
    private int o_char_indexField;
    
    public o_character_create_buy() {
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
    
    public int o_cur_friendship_point {
        get {
            return this.o_cur_friendship_pointField;
        }
        set {
            this.o_cur_friendship_pointField = value;
        }
    }
    
    public long o_char_no {
        get {
            return this.o_char_noField;
        }
        set {
            this.o_char_noField = value;
        }
    }
    
    public int o_char_index {
        get {
            return this.o_char_indexField;
        }
        set {
            this.o_char_indexField = value;
        }
    }
}
