[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class o_game_round_end {
    private short o_user_levelField;
    private short o_cur_play_coinField;
    private int o_mission_indexField;
    private int o_clear_cntField;
    private int o_user_expField;
    private int o_moneyField;
    private int o_high_scoreField;
    private int o_cur_red_pointField;
    private int o_cur_green_pointField;
    private int o_cur_blue_pointField;
    private int o_resultField;
    private byte o_is_changed_scoreField;
    private ulong o_cur_scoreField;
    private ulong o_before_clan_scoreField;
    private ulong o_after_clan_scoreField;
    private uint o_cur_loyaltyField;
    
    public o_game_round_end() {
    }
    
    public short o_user_level {
        get {
            return this.o_user_levelField;
        }
        set {
            this.o_user_levelField = value;
        }
    }
    
    public short o_cur_play_coin {
        get {
            return this.o_cur_play_coinField;
        }
        set {
            this.o_cur_play_coinField = value;
        }
    }
    
    public int o_mission_index {
        get {
            return this.o_mission_indexField;
        }
        set {
            this.o_mission_indexField = value;
        }
    }
    
    public int o_clear_cnt {
        get {
            return this.o_clear_cntField;
        }
        set {
            this.o_clear_cntField = value;
        }
    }
    
    public int o_user_exp {
        get {
            return this.o_user_expField;
        }
        set {
            this.o_user_expField = value;
        }
    }
    
    public int o_money {
        get {
            return this.o_moneyField;
        }
        set {
            this.o_moneyField = value;
        }
    }
    
    public int o_high_score {
        get {
            return this.o_high_scoreField;
        }
        set {
            this.o_high_scoreField = value;
        }
    }
    
    public int o_cur_red_point {
        get {
            return this.o_cur_red_pointField;
        }
        set {
            this.o_cur_red_pointField = value;
        }
    }
    
    public int o_cur_green_point {
        get {
            return this.o_cur_green_pointField;
        }
        set {
            this.o_cur_green_pointField = value;
        }
    }
    
    public int o_cur_blue_point {
        get {
            return this.o_cur_blue_pointField;
        }
        set {
            this.o_cur_blue_pointField = value;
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
    
    public byte o_is_changed_score {
        get {
            return this.o_is_changed_scoreField;
        }
        set {
            this.o_is_changed_scoreField = value;
        }
    }
    
    public ulong o_cur_score {
        get {
            return this.o_cur_scoreField;
        }
        set {
            this.o_cur_scoreField = value;
        }
    }
    
    public ulong o_before_clan_score {
        get {
            return this.o_before_clan_scoreField;
        }
        set {
            this.o_before_clan_scoreField = value;
        }
    }
    
    public ulong o_after_clan_score {
        get {
            return this.o_after_clan_scoreField;
        }
        set {
            this.o_after_clan_scoreField = value;
        }
    }
    
    public uint o_cur_loyalty {
        get {
            return this.o_cur_loyaltyField;
        }
        set {
            this.o_cur_loyaltyField = value;
        }
    }
}
