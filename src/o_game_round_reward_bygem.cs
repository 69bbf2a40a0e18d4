[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class o_game_round_reward_bygem {
    private int o_resultField;
    private DBResult o_dbField;
    private int reward_indexField;
    
    public o_game_round_reward_bygem() {
    }
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public DBResult o_db {
        get {
            return this.o_dbField;
        }
        set {
            this.o_dbField = value;
        }
    }
    
    public int reward_index {
        get {
            return this.reward_indexField;
        }
        set {
            this.reward_indexField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class DBResult {
    private int o_cur_moneyField;
    private long o_char_noField;
    private int o_cur_gemstoneField;
    private int o_cur_rune_countField;
    private int o_cur_honor_pointField;
    private int o_cur_elem_ice_pointField;
    private int o_cur_elem_electric_pointField;
    private int o_cur_elem_earth_pointField;
    private int o_cur_elem_fire_pointField;
    
    public DBResult() {
    }
    
    public int o_cur_money {
        get {
            return this.o_cur_moneyField;
        }
        set {
            this.o_cur_moneyField = value;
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
    
    public int o_cur_gemstone {
        get {
            return this.o_cur_gemstoneField;
        }
        set {
            this.o_cur_gemstoneField = value;
        }
    }
    
    public int o_cur_rune_count {
        get {
            return this.o_cur_rune_countField;
        }
        set {
            this.o_cur_rune_countField = value;
        }
    }
    
    public int o_cur_honor_point {
        get {
            return this.o_cur_honor_pointField;
        }
        set {
            this.o_cur_honor_pointField = value;
        }
    }
    
    public int o_cur_elem_ice_point {
        get {
            return this.o_cur_elem_ice_pointField;
        }
        set {
            this.o_cur_elem_ice_pointField = value;
        }
    }
    
    public int o_cur_elem_electric_point {
        get {
            return this.o_cur_elem_electric_pointField;
        }
        set {
            this.o_cur_elem_electric_pointField = value;
        }
    }
    
    public int o_cur_elem_earth_point {
        get {
            return this.o_cur_elem_earth_pointField;
        }
        set {
            this.o_cur_elem_earth_pointField = value;
        }
    }
    
    public int o_cur_elem_fire_point {
        get {
            return this.o_cur_elem_fire_pointField;
        }
        set {
            this.o_cur_elem_fire_pointField = value;
        }
    }
}
