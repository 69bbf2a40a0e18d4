[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class i_game_round_revival_bygem {
    private long i_user_noField;
    private long i_game_noField;
    private string i_game_typeField;
    
    public i_game_round_revival_bygem() {
    }
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public long i_game_no {
        get {
            return this.i_game_noField;
        }
        set {
            this.i_game_noField = value;
        }
    }
    
    public string i_game_type {
        get {
            return this.i_game_typeField;
        }
        set {
            this.i_game_typeField = value;
        }
    }
}
