[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class i_character_party_autodeck_u {
    private long i_user_noField;
    private byte i_group_noField;
    private sbyte i_del_char_cntField;
    private long i_del_char_no_1Field;
    private byte i_del_slot_no_1Field;
    private long i_del_char_no_2Field;
    private byte i_del_slot_no_2Field;
    private long i_del_char_no_3Field;
    private byte i_del_slot_no_3Field;
    private sbyte i_set_char_cntField;
    private long i_set_char_no_1Field;
    private byte i_set_slot_no_1Field;
    private long i_set_char_no_2Field;
    private byte i_set_slot_no_2Field;
    private long i_set_char_no_3Field;
    private byte i_set_slot_no_3Field;
    
    public i_character_party_autodeck_u() {
    }
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public byte i_group_no {
        get {
            return this.i_group_noField;
        }
        set {
            this.i_group_noField = value;
        }
    }
    
    public sbyte i_del_char_cnt {
        get {
            return this.i_del_char_cntField;
        }
        set {
            this.i_del_char_cntField = value;
        }
    }
    
    public long i_del_char_no_1 {
        get {
            return this.i_del_char_no_1Field;
        }
        set {
            this.i_del_char_no_1Field = value;
        }
    }
    
    public byte i_del_slot_no_1 {
        get {
            return this.i_del_slot_no_1Field;
        }
        set {
            this.i_del_slot_no_1Field = value;
        }
    }
    
    public long i_del_char_no_2 {
        get {
            return this.i_del_char_no_2Field;
        }
        set {
            this.i_del_char_no_2Field = value;
        }
    }
    
    public byte i_del_slot_no_2 {
        get {
            return this.i_del_slot_no_2Field;
        }
        set {
            this.i_del_slot_no_2Field = value;
        }
    }
    
    public long i_del_char_no_3 {
        get {
            return this.i_del_char_no_3Field;
        }
        set {
            this.i_del_char_no_3Field = value;
        }
    }
    
    public byte i_del_slot_no_3 {
        get {
            return this.i_del_slot_no_3Field;
        }
        set {
            this.i_del_slot_no_3Field = value;
        }
    }
    
    public sbyte i_set_char_cnt {
        get {
            return this.i_set_char_cntField;
        }
        set {
            this.i_set_char_cntField = value;
        }
    }
    
    public long i_set_char_no_1 {
        get {
            return this.i_set_char_no_1Field;
        }
        set {
            this.i_set_char_no_1Field = value;
        }
    }
    
    public byte i_set_slot_no_1 {
        get {
            return this.i_set_slot_no_1Field;
        }
        set {
            this.i_set_slot_no_1Field = value;
        }
    }
    
    public long i_set_char_no_2 {
        get {
            return this.i_set_char_no_2Field;
        }
        set {
            this.i_set_char_no_2Field = value;
        }
    }
    
    public byte i_set_slot_no_2 {
        get {
            return this.i_set_slot_no_2Field;
        }
        set {
            this.i_set_slot_no_2Field = value;
        }
    }
    
    public long i_set_char_no_3 {
        get {
            return this.i_set_char_no_3Field;
        }
        set {
            this.i_set_char_no_3Field = value;
        }
    }
    
    public byte i_set_slot_no_3 {
        get {
            return this.i_set_slot_no_3Field;
        }
        set {
            this.i_set_slot_no_3Field = value;
        }
    }
}
