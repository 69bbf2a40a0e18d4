[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class i_game_round_start_v18 {
    private long i_user_noField;
    private int i_mission_indexField;
    private byte i_group_noField;
    private byte i_vip_gradeField;
    private byte use_gemstoneField;
    private int[] i_used_buff_listField;
    private used_char_info[] i_used_char_listField;
    private byte i_is_tutorialField;
    private int[] i_used_vip_type_listField;
    private byte use_continuation_modeField;
    
    public i_game_round_start_v18() {
    }
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public int i_mission_index {
        get {
            return this.i_mission_indexField;
        }
        set {
            this.i_mission_indexField = value;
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
    
    public byte i_vip_grade {
        get {
            return this.i_vip_gradeField;
        }
        set {
            this.i_vip_gradeField = value;
        }
    }
    
    public byte use_gemstone {
        get {
            return this.use_gemstoneField;
        }
        set {
            this.use_gemstoneField = value;
        }
    }
    
    public int[] i_used_buff_list {
        get {
            return this.i_used_buff_listField;
        }
        set {
            this.i_used_buff_listField = value;
        }
    }
    
    public used_char_info[] i_used_char_list {
        get {
            return this.i_used_char_listField;
        }
        set {
            this.i_used_char_listField = value;
        }
    }
    
    public byte i_is_tutorial {
        get {
            return this.i_is_tutorialField;
        }
        set {
            this.i_is_tutorialField = value;
        }
    }
    
    public int[] i_used_vip_type_list {
        get {
            return this.i_used_vip_type_listField;
        }
        set {
            this.i_used_vip_type_listField = value;
        }
    }
    
    public byte use_continuation_mode {
        get {
            return this.use_continuation_modeField;
        }
        set {
            this.use_continuation_modeField = value;
        }
    }
}
