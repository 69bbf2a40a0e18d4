    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class i_minor_arena_round_end_u {
        
        private long i_user_noField;
        
        private long i_arena_noField;
        
        private byte i_win_flagField;
        
        private int i_rank_pointField;
        
        private int i_honor_pointField;
        
        private long i_target_user_noField;
        
        private string i_pub_dataField;
        
        private string xhashField;
        
        private int i_play_real_secField;
        
        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        public long i_arena_no {
            get {
                return this.i_arena_noField;
            }
            set {
                this.i_arena_noField = value;
            }
        }
        
        public byte i_win_flag {
            get {
                return this.i_win_flagField;
            }
            set {
                this.i_win_flagField = value;
            }
        }
        
        public int i_rank_point {
            get {
                return this.i_rank_pointField;
            }
            set {
                this.i_rank_pointField = value;
            }
        }
        
        public int i_honor_point {
            get {
                return this.i_honor_pointField;
            }
            set {
                this.i_honor_pointField = value;
            }
        }
        
        public long i_target_user_no {
            get {
                return this.i_target_user_noField;
            }
            set {
                this.i_target_user_noField = value;
            }
        }
        
        public string i_pub_data {
            get {
                return this.i_pub_dataField;
            }
            set {
                this.i_pub_dataField = value;
            }
        }
        
        public string xhash {
            get {
                return this.xhashField;
            }
            set {
                this.xhashField = value;
            }
        }
        
        public int i_play_real_sec {
            get {
                return this.i_play_real_secField;
            }
            set {
                this.i_play_real_secField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    public class o_minor_arena_round_start_u {
        
        private int o_cur_honor_pointField;
        
        private int o_resultField;
        
        private System.DateTime o_game_start_timeField;
        
        public int o_cur_honor_point {
            get {
                return this.o_cur_honor_pointField;
            }
            set {
                this.o_cur_honor_pointField = value;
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
        
        public System.DateTime o_game_start_time {
            get {
                return this.o_game_start_timeField;
            }
            set {
                this.o_game_start_timeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class i_minor_arena_round_start_u {
        
        private long i_user_noField;
        
        private long i_arena_noField;
        
        private string xhashField;
        
        private long i_target_user_noField;
        
        private short i_target_user_levelField;
        
        private sbyte i_keep_winField;
        
        private int i_target_rmdField;
        
        private int i_user_rmdField;
        
        private used_char_info[] i_used_char_listField;
        
        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        public long i_arena_no {
            get {
                return this.i_arena_noField;
            }
            set {
                this.i_arena_noField = value;
            }
        }
        
        public string xhash {
            get {
                return this.xhashField;
            }
            set {
                this.xhashField = value;
            }
        }
        
        public long i_target_user_no {
            get {
                return this.i_target_user_noField;
            }
            set {
                this.i_target_user_noField = value;
            }
        }
        
        public short i_target_user_level {
            get {
                return this.i_target_user_levelField;
            }
            set {
                this.i_target_user_levelField = value;
            }
        }
        
        public sbyte i_keep_win {
            get {
                return this.i_keep_winField;
            }
            set {
                this.i_keep_winField = value;
            }
        }
        
        public int i_target_rmd {
            get {
                return this.i_target_rmdField;
            }
            set {
                this.i_target_rmdField = value;
            }
        }
        
        public int i_user_rmd {
            get {
                return this.i_user_rmdField;
            }
            set {
                this.i_user_rmdField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class minor_arena_character_info {
        
        private long char_noField;
        
        private int char_indexField;
        
        private int char_levelField;
        
        private int enchant_levelField;

        private byte enchant_level2Field;
        
        private byte slot_noField;
        
        private long rune_0Field;
        
        private long rune_1Field;
        
        private long rune_2Field;
        
        private long rune_3Field;
        
        private long rune_4Field;
        
        private long rune_5Field;
        
        private long rune_6Field;
        
        private long rune_7Field;
        
        private long rune_8Field;
        
        private long rune_9Field;
        
        private long rune_10Field;
        
        private long rune_11Field;
        
        private string ultimate_dataField;

        public long char_no {
            get {
                return this.char_noField;
            }
            set {
                this.char_noField = value;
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
        
        public int char_level {
            get {
                return this.char_levelField;
            }
            set {
                this.char_levelField = value;
            }
        }
        
        public int enchant_level {
            get {
                return this.enchant_levelField;
            }
            set {
                this.enchant_levelField = value;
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
        
        public byte slot_no {
            get {
                return this.slot_noField;
            }
            set {
                this.slot_noField = value;
            }
        }
        
        public long rune_0 {
            get {
                return this.rune_0Field;
            }
            set {
                this.rune_0Field = value;
            }
        }
        
        public long rune_1 {
            get {
                return this.rune_1Field;
            }
            set {
                this.rune_1Field = value;
            }
        }
        
        public long rune_2 {
            get {
                return this.rune_2Field;
            }
            set {
                this.rune_2Field = value;
            }
        }
        
        public long rune_3 {
            get {
                return this.rune_3Field;
            }
            set {
                this.rune_3Field = value;
            }
        }
        
        public long rune_4 {
            get {
                return this.rune_4Field;
            }
            set {
                this.rune_4Field = value;
            }
        }
        
        public long rune_5 {
            get {
                return this.rune_5Field;
            }
            set {
                this.rune_5Field = value;
            }
        }
        
        public long rune_6 {
            get {
                return this.rune_6Field;
            }
            set {
                this.rune_6Field = value;
            }
        }
        
        public long rune_7 {
            get {
                return this.rune_7Field;
            }
            set {
                this.rune_7Field = value;
            }
        }
        
        public long rune_8 {
            get {
                return this.rune_8Field;
            }
            set {
                this.rune_8Field = value;
            }
        }
        
        public long rune_9 {
            get {
                return this.rune_9Field;
            }
            set {
                this.rune_9Field = value;
            }
        }
        
        public long rune_10 {
            get {
                return this.rune_10Field;
            }
            set {
                this.rune_10Field = value;
            }
        }
        
        public long rune_11 {
            get {
                return this.rune_11Field;
            }
            set {
                this.rune_11Field = value;
            }
        }
        
        public string ultimate_data {
            get {
                return this.ultimate_dataField;
            }
            set {
                this.ultimate_dataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class o_minor_arena_battle_user_r {
        
        private minor_arena_character_info[] char_info_listField;
        
        private int o_cur_moneyField;
        
        private int o_cur_gemstoneField;
        
        private sbyte o_arena_start_flagField;
        
        private long o_target_user_noField;
        
        private short o_target_user_levelField;
        
        private int o_target_rank_pointField;
        
        private int o_target_win_cntField;
        
        private int o_target_defeat_cntField;
        
        private string o_target_nick_nameField;
        
        private string o_target_victory_messageField;
        
        private int o_target_rmdField;
        
        private int o_user_rmdField;
        
        private int o_R1Field;
        
        private int o_R2Field;
        
        private int o_R3Field;
        
        private int o_R4Field;
        
        private int o_G1Field;
        
        private int o_G2Field;
        
        private int o_G3Field;
        
        private int o_G4Field;
        
        private int o_B1Field;
        
        private int o_B2Field;
        
        private int o_B3Field;
        
        private int o_B4Field;
        
        private int o_resultField;

        public minor_arena_character_info[] char_info_list {
            get {
                return this.char_info_listField;
            }
            set {
                this.char_info_listField = value;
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
        
        public int o_cur_gemstone {
            get {
                return this.o_cur_gemstoneField;
            }
            set {
                this.o_cur_gemstoneField = value;
            }
        }
        
        public sbyte o_arena_start_flag {
            get {
                return this.o_arena_start_flagField;
            }
            set {
                this.o_arena_start_flagField = value;
            }
        }
        
        public long o_target_user_no {
            get {
                return this.o_target_user_noField;
            }
            set {
                this.o_target_user_noField = value;
            }
        }
        
        public short o_target_user_level {
            get {
                return this.o_target_user_levelField;
            }
            set {
                this.o_target_user_levelField = value;
            }
        }
        
        public int o_target_rank_point {
            get {
                return this.o_target_rank_pointField;
            }
            set {
                this.o_target_rank_pointField = value;
            }
        }
        
        public int o_target_win_cnt {
            get {
                return this.o_target_win_cntField;
            }
            set {
                this.o_target_win_cntField = value;
            }
        }
        
        public int o_target_defeat_cnt {
            get {
                return this.o_target_defeat_cntField;
            }
            set {
                this.o_target_defeat_cntField = value;
            }
        }
        
        public string o_target_nick_name {
            get {
                return this.o_target_nick_nameField;
            }
            set {
                this.o_target_nick_nameField = value;
            }
        }
        
        public string o_target_victory_message {
            get {
                return this.o_target_victory_messageField;
            }
            set {
                this.o_target_victory_messageField = value;
            }
        }
        
        public int o_target_rmd {
            get {
                return this.o_target_rmdField;
            }
            set {
                this.o_target_rmdField = value;
            }
        }
        
        public int o_user_rmd {
            get {
                return this.o_user_rmdField;
            }
            set {
                this.o_user_rmdField = value;
            }
        }
        
        public int o_R1 {
            get {
                return this.o_R1Field;
            }
            set {
                this.o_R1Field = value;
            }
        }
        
        public int o_R2 {
            get {
                return this.o_R2Field;
            }
            set {
                this.o_R2Field = value;
            }
        }
        
        public int o_R3 {
            get {
                return this.o_R3Field;
            }
            set {
                this.o_R3Field = value;
            }
        }
        
        public int o_R4 {
            get {
                return this.o_R4Field;
            }
            set {
                this.o_R4Field = value;
            }
        }
        
        public int o_G1 {
            get {
                return this.o_G1Field;
            }
            set {
                this.o_G1Field = value;
            }
        }
        
        public int o_G2 {
            get {
                return this.o_G2Field;
            }
            set {
                this.o_G2Field = value;
            }
        }
        
        public int o_G3 {
            get {
                return this.o_G3Field;
            }
            set {
                this.o_G3Field = value;
            }
        }
        
        public int o_G4 {
            get {
                return this.o_G4Field;
            }
            set {
                this.o_G4Field = value;
            }
        }
        
        public int o_B1 {
            get {
                return this.o_B1Field;
            }
            set {
                this.o_B1Field = value;
            }
        }
        
        public int o_B2 {
            get {
                return this.o_B2Field;
            }
            set {
                this.o_B2Field = value;
            }
        }
        
        public int o_B3 {
            get {
                return this.o_B3Field;
            }
            set {
                this.o_B3Field = value;
            }
        }
        
        public int o_B4 {
            get {
                return this.o_B4Field;
            }
            set {
                this.o_B4Field = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class i_minor_arena_battle_user_r {
        
        private long i_user_noField;

        private long i_arena_noField;

        private byte currency_typeField;
        
        private string xhashField;
        
        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        public long i_arena_no {
            get {
                return this.i_arena_noField;
            }
            set {
                this.i_arena_noField = value;
            }
        }
        
        public byte currency_type {
            get {
                return this.currency_typeField;
            }
            set {
                this.currency_typeField = value;
            }
        }
        
        public string xhash {
            get {
                return this.xhashField;
            }
            set {
                this.xhashField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class o_minor_arena_round_c {
        
        private long o_arena_noField;
        
        private short o_remain_play_coinField;
        
        private int o_passed_secField;
        
        private int o_resultField;
        
        private int o_cur_gemstoneField;
        
        private period_event[] o_active_eventsField;
        
        private member_buff[] o_active_buffsField;
        
        private clan_buff[] o_clan_buffsField;

        public long o_arena_no {
            get {
                return this.o_arena_noField;
            }
            set {
                this.o_arena_noField = value;
            }
        }
        
        public short o_remain_play_coin {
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
        
        public int o_result {
            get {
                return this.o_resultField;
            }
            set {
                this.o_resultField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class i_minor_arena_round_c {
        
        private long i_user_noField;
        
        private byte use_gemstoneField;

        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class o_arena_battle_record_reward_u {
        
        private int o_cur_honor_pointField;
        
        private int o_resultField;

        public int o_cur_honor_point {
            get {
                return this.o_cur_honor_pointField;
            }
            set {
                this.o_cur_honor_pointField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class i_arena_battle_record_reward_u {
        
        private long i_user_noField;
        
        private long i_seq_noField;

        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        public long i_seq_no {
            get {
                return this.i_seq_noField;
            }
            set {
                this.i_seq_noField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class o_arena_revenge_end_u {
        
        private int o_cur_honor_pointField;
        
        private int o_resultField;

        public int o_cur_honor_point {
            get {
                return this.o_cur_honor_pointField;
            }
            set {
                this.o_cur_honor_pointField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class i_arena_revenge_end_u {
        
        private long i_user_noField;
        
        private long i_seq_noField;
        
        private sbyte i_win_flagField;
        
        private int i_honor_point_sField;
        
        private int i_play_real_secField;
        
        private sbyte i_auto_battle_cntField;

        private sbyte i_auto_skill_cntField;

        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        public long i_seq_no {
            get {
                return this.i_seq_noField;
            }
            set {
                this.i_seq_noField = value;
            }
        }
        
        public sbyte i_win_flag {
            get {
                return this.i_win_flagField;
            }
            set {
                this.i_win_flagField = value;
            }
        }
        
        public int i_honor_point_s {
            get {
                return this.i_honor_point_sField;
            }
            set {
                this.i_honor_point_sField = value;
            }
        }
        
        public int i_play_real_sec {
            get {
                return this.i_play_real_secField;
            }
            set {
                this.i_play_real_secField = value;
            }
        }
        
        public sbyte i_auto_battle_cnt {
            get {
                return this.i_auto_battle_cntField;
            }
            set {
                this.i_auto_battle_cntField = value;
            }
        }
        
        public sbyte i_auto_skill_cnt {
            get {
                return this.i_auto_skill_cntField;
            }
            set {
                this.i_auto_skill_cntField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class o_arena_revenge_start_u {
        
        private current_party_char_info[] char_infosField;
        
        private string o_target_victory_msgField;
        
        private int o_R1Field;
        
        private int o_R2Field;
        
        private int o_R3Field;
        
        private int o_R4Field;
        
        private int o_G1Field;
        
        private int o_G2Field;
        
        private int o_G3Field;
        
        private int o_G4Field;
        
        private int o_B1Field;
        
        private int o_B2Field;
        
        private int o_B3Field;
        
        private int o_B4Field;
        
        private int o_resultField;

        public current_party_char_info[] char_infos {
            get {
                return this.char_infosField;
            }
            set {
                this.char_infosField = value;
            }
        }
        
        public string o_target_victory_msg {
            get {
                return this.o_target_victory_msgField;
            }
            set {
                this.o_target_victory_msgField = value;
            }
        }
        
        public int o_R1 {
            get {
                return this.o_R1Field;
            }
            set {
                this.o_R1Field = value;
            }
        }
        
        public int o_R2 {
            get {
                return this.o_R2Field;
            }
            set {
                this.o_R2Field = value;
            }
        }
        
        public int o_R3 {
            get {
                return this.o_R3Field;
            }
            set {
                this.o_R3Field = value;
            }
        }
        
        public int o_R4 {
            get {
                return this.o_R4Field;
            }
            set {
                this.o_R4Field = value;
            }
        }
        
        public int o_G1 {
            get {
                return this.o_G1Field;
            }
            set {
                this.o_G1Field = value;
            }
        }
        
        public int o_G2 {
            get {
                return this.o_G2Field;
            }
            set {
                this.o_G2Field = value;
            }
        }
        
        public int o_G3 {
            get {
                return this.o_G3Field;
            }
            set {
                this.o_G3Field = value;
            }
        }
        
        public int o_G4 {
            get {
                return this.o_G4Field;
            }
            set {
                this.o_G4Field = value;
            }
        }
        
        public int o_B1 {
            get {
                return this.o_B1Field;
            }
            set {
                this.o_B1Field = value;
            }
        }
        
        public int o_B2 {
            get {
                return this.o_B2Field;
            }
            set {
                this.o_B2Field = value;
            }
        }
        
        public int o_B3 {
            get {
                return this.o_B3Field;
            }
            set {
                this.o_B3Field = value;
            }
        }
        
        public int o_B4 {
            get {
                return this.o_B4Field;
            }
            set {
                this.o_B4Field = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class i_arena_revenge_start_u {
        
        private long i_user_noField;
        
        private long i_seq_noField;
        
        private int i_honor_point_sField;

        private long i_target_user_noField;
        
        private short i_target_user_levelField;
        
        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        public long i_seq_no {
            get {
                return this.i_seq_noField;
            }
            set {
                this.i_seq_noField = value;
            }
        }
        
        public int i_honor_point_s {
            get {
                return this.i_honor_point_sField;
            }
            set {
                this.i_honor_point_sField = value;
            }
        }
        
        public long i_target_user_no {
            get {
                return this.i_target_user_noField;
            }
            set {
                this.i_target_user_noField = value;
            }
        }
        
        public short i_target_user_level {
            get {
                return this.i_target_user_levelField;
            }
            set {
                this.i_target_user_levelField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class arena_battle_record {
        
        private long seq_noField;
        
        private long attack_user_noField;
        
        private sbyte defeat_flagField;
        
        private short user_levelField;
        
        private string pub_dataField;
        
        private System.DateTime ipt_timeField;

        public long seq_no {
            get {
                return this.seq_noField;
            }
            set {
                this.seq_noField = value;
            }
        }
        
        public long attack_user_no {
            get {
                return this.attack_user_noField;
            }
            set {
                this.attack_user_noField = value;
            }
        }
        
        public sbyte defeat_flag {
            get {
                return this.defeat_flagField;
            }
            set {
                this.defeat_flagField = value;
            }
        }
        
        public short user_level {
            get {
                return this.user_levelField;
            }
            set {
                this.user_levelField = value;
            }
        }
        
        public string pub_data {
            get {
                return this.pub_dataField;
            }
            set {
                this.pub_dataField = value;
            }
        }
        
        public System.DateTime ipt_time {
            get {
                return this.ipt_timeField;
            }
            set {
                this.ipt_timeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    public class o_arena_battle_record_r {
        
        private arena_battle_record[] recordsField;
        
        private int o_resultField;

        public arena_battle_record[] records {
            get {
                return this.recordsField;
            }
            set {
                this.recordsField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class i_arena_battle_record_r {
        
        private long i_user_noField;

        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class o_arena_victory_message_u {
        
        private int o_resultField;

        public int o_result {
            get {
                return this.o_resultField;
            }
            set {
                this.o_resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class i_arena_victory_message_u {
        
        private long i_user_noField;

        private string i_victory_messageField;

        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        public string i_victory_message {
            get {
                return this.i_victory_messageField;
            }
            set {
                this.i_victory_messageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class o_arena_round_keepwin_u {
        
        private short o_win_cnt_accField;
        
        private int o_cur_gemstoneField;
        
        private int o_cur_honor_pointField;
        
        private int o_resultField;
        
        private System.DateTime o_game_start_timeField;

        public short o_win_cnt_acc {
            get {
                return this.o_win_cnt_accField;
            }
            set {
                this.o_win_cnt_accField = value;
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
        
        public int o_cur_honor_point {
            get {
                return this.o_cur_honor_pointField;
            }
            set {
                this.o_cur_honor_pointField = value;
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
        
        public System.DateTime o_game_start_time {
            get {
                return this.o_game_start_timeField;
            }
            set {
                this.o_game_start_timeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameservice.example:7069")]
    [System.Serializable()]
    public class i_arena_round_keepwin_u {
        
        private long i_user_noField;
        
        private long i_arena_noField;
        
        private short i_prev_win_cnt_accField;

        private int i_use_gemstoneField;

        public long i_user_no {
            get {
                return this.i_user_noField;
            }
            set {
                this.i_user_noField = value;
            }
        }
        
        public long i_arena_no {
            get {
                return this.i_arena_noField;
            }
            set {
                this.i_arena_noField = value;
            }
        }
        
        public short i_prev_win_cnt_acc {
            get {
                return this.i_prev_win_cnt_accField;
            }
            set {
                this.i_prev_win_cnt_accField = value;
            }
        }
        
        public int i_use_gemstone {
            get {
                return this.i_use_gemstoneField;
            }
            set {
                this.i_use_gemstoneField = value;
            }
        }
    }
