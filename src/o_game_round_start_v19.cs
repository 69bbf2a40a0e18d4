[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class o_game_round_start_v19 {
    private int o_remain_play_coinField;
    private int o_passed_secField;
    private int o_user_levelField;
    private int o_cur_moneyField;
    private int o_cur_honor_pointField;
    private int o_cur_gemstoneField;
    private long o_game_noField;
    private int o_resultField;
    private period_event[] o_active_eventsField;
    private member_buff[] o_active_buffsField;
    private clan_buff[] o_clan_buffsField;
    private System.DateTime o_game_start_timeField;
    
    public o_game_round_start_v19() {
    }
    
    public int o_remain_play_coin {
        get {
            return this.o_remain_play_coinField;
        }
        set {
            this.o_remain_play_coinField = value;
        }
    }
    
    public int o_passed_sec {
        get {
            return this.o_passed_secField;
        }
        set {
            this.o_passed_secField = value;
        }
    }
    
    public int o_user_level {
        get {
            return this.o_user_levelField;
        }
        set {
            this.o_user_levelField = value;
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
    
    public int o_cur_honor_point {
        get {
            return this.o_cur_honor_pointField;
        }
        set {
            this.o_cur_honor_pointField = value;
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
    
    public long o_game_no {
        get {
            return this.o_game_noField;
        }
        set {
            this.o_game_noField = value;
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
    
    public period_event[] o_active_events {
        get {
            return this.o_active_eventsField;
        }
        set {
            this.o_active_eventsField = value;
        }
    }
    
    public member_buff[] o_active_buffs {
        get {
            return this.o_active_buffsField;
        }
        set {
            this.o_active_buffsField = value;
        }
    }
    
    public clan_buff[] o_clan_buffs {
        get {
            return this.o_clan_buffsField;
        }
        set {
            this.o_clan_buffsField = value;
        }
    }
    
    public System.DateTime o_game_start_time {
        get {
            return this.o_game_start_timeField;
        }
        set {
            this.o_game_start_timeField = value;
        }
    }
}
