[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class levelup_character_info {
    private long char_noField;
    private int add_expField;
    private int char_indexField;
    private int char_level_sField;
    private int char_exp_sField;
    private int char_level_eField;
    private int char_exp_eField;
    private byte enchant_level2Field;
    
    public levelup_character_info() {
    }
    
    public long char_no {
        get {
            return this.char_noField;
        }
        set {
            this.char_noField = value;
        }
    }
    
    public int add_exp {
        get {
            return this.add_expField;
        }
        set {
            this.add_expField = value;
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
    
    public int char_level_s {
        get {
            return this.char_level_sField;
        }
        set {
            this.char_level_sField = value;
        }
    }
    
    public int char_exp_s {
        get {
            return this.char_exp_sField;
        }
        set {
            this.char_exp_sField = value;
        }
    }
    
    public int char_level_e {
        get {
            return this.char_level_eField;
        }
        set {
            this.char_level_eField = value;
        }
    }
    
    public int char_exp_e {
        get {
            return this.char_exp_eField;
        }
        set {
            this.char_exp_eField = value;
        }
    }
    
    public byte enchant_level2 {
        get {
            return this.enchant_level2Field;
        }
        set {
            this.enchant_level2Field = value;
        }
    }
}
