[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class o_game_round_revival_bygem {
    private int o_cur_gemstoneField;
    private int o_resultField;
    
    public o_game_round_revival_bygem() {
    }
    
    public int o_cur_gemstone {
        get {
            return this.o_cur_gemstoneField;
        }
        set {
            this.o_cur_gemstoneField = value;
        }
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
