[System.Serializable]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.Diagnostics.DebuggerStepThroughAttribute]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class i_arena_round_c {
    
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
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class o_arena_pvp_league_round_end {
    
    private int o_win_cntField;
    
    private int o_lose_cntField;
    
    private int o_draw_cntField;
    
    private int o_cur_rank_pointField;
    
    private int o_cur_honor_pointField;
    
    private byte o_is_changed_scoreField;
    
    private ulong o_cur_scoreField;
    
    private ulong o_before_clan_scoreField;
    
    private ulong o_after_clan_scoreField;
    
    private uint o_cur_loyaltyField;
    
    private int o_resultField;
    
    private int o_cur_monthField;

    private int o_add_rank_pointField;

    public int o_win_cnt {
        get {
            return this.o_win_cntField;
        }
        set {
            this.o_win_cntField = value;
        }
    }
    
    public int o_lose_cnt {
        get {
            return this.o_lose_cntField;
        }
        set {
            this.o_lose_cntField = value;
        }
    }
    
    public int o_draw_cnt {
        get {
            return this.o_draw_cntField;
        }
        set {
            this.o_draw_cntField = value;
        }
    }
    
    public int o_cur_rank_point {
        get {
            return this.o_cur_rank_pointField;
        }
        set {
            this.o_cur_rank_pointField = value;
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
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }

    public int o_cur_month {
        get {
            return this.o_cur_monthField;
        }
        set {
            this.o_cur_monthField = value;
        }
    }

    public int o_add_rank_point {
        get {
            return this.o_add_rank_pointField;
        }
        set {
            this.o_add_rank_pointField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class i_arena_pvp_league_round_end {
    
    private long i_user_noField;
    
    private long i_game_noField;
    
    private byte i_win_flagField;
    
    private string xhashField;
    
    private sbyte i_auto_battle_cntField;
    
    private sbyte i_auto_skill_cntField;
    
    private int i_play_real_secField;
    
    private short i_remain_play_coinField;
    
    private string i_pub_dataField;

    private int i_rank_month_when_match_startField;

    private int i_rank_point_when_match_startField;

    private int i_target_user_rank_monthField;

    private int i_target_user_rank_pointField;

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
    
    public byte i_win_flag {
        get {
            return this.i_win_flagField;
        }
        set {
            this.i_win_flagField = value;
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
    
    public int i_play_real_sec {
        get {
            return this.i_play_real_secField;
        }
        set {
            this.i_play_real_secField = value;
        }
    }
    
    public short i_remain_play_coin {
        get {
            return this.i_remain_play_coinField;
        }
        set {
            this.i_remain_play_coinField = value;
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

    public int i_rank_month_when_match_start {
        get {
            return this.i_rank_month_when_match_startField;
        }
        set {
            this.i_rank_month_when_match_startField = value;
        }
    }

    public int i_rank_point_when_match_start {
        get {
            return this.i_rank_point_when_match_startField;
        }
        set {
            this.i_rank_point_when_match_startField = value;
        }
    }

    public int i_target_user_rank_month {
        get {
            return this.i_target_user_rank_monthField;
        }
        set {
            this.i_target_user_rank_monthField = value;
        }
    }

    public int i_target_user_rank_point {
        get {
            return this.i_target_user_rank_pointField;
        }
        set {
            this.i_target_user_rank_pointField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class o_arena_pvp_league_round_start_u {
    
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
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class i_arena_pvp_league_round_start_u {
    
    private long i_user_noField;
    
    private long i_game_noField;
    
    private long i_target_user_game_noField;
    
    private System.DateTime i_game_starttimeField;
    
    private used_char_info[] i_used_char_listField;
    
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
    
    public long i_target_user_game_no {
        get {
            return this.i_target_user_game_noField;
        }
        set {
            this.i_target_user_game_noField = value;
        }
    }
    
    public System.DateTime i_game_starttime {
        get {
            return this.i_game_starttimeField;
        }
        set {
            this.i_game_starttimeField = value;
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
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class o_arena_pvp_league_round_start {
    
    private long o_game_noField;
    
    private int o_win_cntField;
    
    private int o_lose_cntField;
    
    private int o_draw_cntField;

    private int o_cur_rank_pointField;

    private short o_remain_play_coinField;
    
    private int o_passed_secField;
    
    private int o_cur_gemstoneField;
    
    private int o_resultField;
    
    private System.DateTime o_game_start_timeField;

    private int o_cur_monthField;

    public long o_game_no {
        get {
            return this.o_game_noField;
        }
        set {
            this.o_game_noField = value;
        }
    }
    
    public int o_win_cnt {
        get {
            return this.o_win_cntField;
        }
        set {
            this.o_win_cntField = value;
        }
    }
    
    public int o_lose_cnt {
        get {
            return this.o_lose_cntField;
        }
        set {
            this.o_lose_cntField = value;
        }
    }
    
    public int o_draw_cnt {
        get {
            return this.o_draw_cntField;
        }
        set {
            this.o_draw_cntField = value;
        }
    }

    public int o_cur_rank_point {
        get {
            return this.o_cur_rank_pointField;
        }
        set {
            this.o_cur_rank_pointField = value;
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
    
    public System.DateTime o_game_start_time {
        get {
            return this.o_game_start_timeField;
        }
        set {
            this.o_game_start_timeField = value;
        }
    }

    public int o_cur_month {
        get {
            return this.o_cur_monthField;
        }
        set {
            this.o_cur_monthField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class i_arena_pvp_league_round_start {
    
    private long i_user_noField;
    
    private byte use_gemstoneField;
    
    private string xhashField;
    
    private long i_target_user_noField;
    
    private short i_target_user_levelField;

    private string i_pub_dataField;

    private int i_target_user_rank_monthField;

    private int i_target_user_rank_pointField;

    private int i_rank_month_when_match_startField;

    private int i_rank_point_when_match_startField;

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

    public string i_pub_data {
        get {
            return this.i_pub_dataField;
        }
        set {
            this.i_pub_dataField = value;
        }
    }

    public int i_target_user_rank_month {
        get {
            return this.i_target_user_rank_monthField;
        }
        set {
            this.i_target_user_rank_monthField = value;
        }
    }

    public int i_target_user_rank_point {
        get {
            return this.i_target_user_rank_pointField;
        }
        set {
            this.i_target_user_rank_pointField = value;
        }
    }

    public int i_rank_month_when_match_start {
        get {
            return this.i_rank_month_when_match_startField;
        }
        set {
            this.i_rank_month_when_match_startField = value;
        }
    }

    public int i_rank_point_when_match_start {
        get {
            return this.i_rank_point_when_match_startField;
        }
        set {
            this.i_rank_point_when_match_startField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class o_arena_pvp_reward_u {
    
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
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class i_arena_pvp_reward_u {
    
    private long i_user_noField;
    
    private int i_pvp_win_cntField;
    
    private int i_reward_win_cntField;
    
    private int i_pvp_weekField;
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public int i_pvp_win_cnt {
        get {
            return this.i_pvp_win_cntField;
        }
        set {
            this.i_pvp_win_cntField = value;
        }
    }
    
    public int i_reward_win_cnt {
        get {
            return this.i_reward_win_cntField;
        }
        set {
            this.i_reward_win_cntField = value;
        }
    }
    
    public int i_pvp_week {
        get {
            return this.i_pvp_weekField;
        }
        set {
            this.i_pvp_weekField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class o_arena_pvp_round_end {
    
    private int o_win_cntField;
    
    private int o_lose_cntField;
    
    private int o_draw_cntField;
    
    private int o_total_win_cntField;
    
    private int o_total_lose_cntField;
    
    private int o_total_draw_cntField;

    private int o_cur_honor_pointField;

    private byte o_is_changed_scoreField;
    
    private ulong o_cur_scoreField;
    
    private ulong o_before_clan_scoreField;
    
    private ulong o_after_clan_scoreField;
    
    private uint o_cur_loyaltyField;
    
    private int o_resultField;
    
    private int o_cur_weekField;
    
    public int o_win_cnt {
        get {
            return this.o_win_cntField;
        }
        set {
            this.o_win_cntField = value;
        }
    }
    
    public int o_lose_cnt {
        get {
            return this.o_lose_cntField;
        }
        set {
            this.o_lose_cntField = value;
        }
    }
    
    public int o_draw_cnt {
        get {
            return this.o_draw_cntField;
        }
        set {
            this.o_draw_cntField = value;
        }
    }
    
    public int o_total_win_cnt {
        get {
            return this.o_total_win_cntField;
        }
        set {
            this.o_total_win_cntField = value;
        }
    }
    
    public int o_total_lose_cnt {
        get {
            return this.o_total_lose_cntField;
        }
        set {
            this.o_total_lose_cntField = value;
        }
    }
    
    public int o_total_draw_cnt {
        get {
            return this.o_total_draw_cntField;
        }
        set {
            this.o_total_draw_cntField = value;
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
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public int o_cur_week {
        get {
            return this.o_cur_weekField;
        }
        set {
            this.o_cur_weekField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class i_arena_pvp_round_end {
    
    private long i_user_noField;
    
    private long i_game_noField;
    
    private byte i_win_flagField;
    
    private string xhashField;
    
    private sbyte i_auto_battle_cntField;
    
    private sbyte i_auto_skill_cntField;
    
    private int i_play_real_secField;
    
    private short i_remain_play_coinField;
    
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
    
    public byte i_win_flag {
        get {
            return this.i_win_flagField;
        }
        set {
            this.i_win_flagField = value;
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
    
    public int i_play_real_sec {
        get {
            return this.i_play_real_secField;
        }
        set {
            this.i_play_real_secField = value;
        }
    }
    
    public short i_remain_play_coin {
        get {
            return this.i_remain_play_coinField;
        }
        set {
            this.i_remain_play_coinField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class o_arena_pvp_round_start_u {
    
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
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class i_arena_pvp_round_start_u {
    
    private long i_user_noField;
    
    private long i_game_noField;
    
    private long i_target_user_game_noField;
    
    private System.DateTime i_game_starttimeField;
    
    private used_char_info[] i_used_char_listField;
    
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
    
    public long i_target_user_game_no {
        get {
            return this.i_target_user_game_noField;
        }
        set {
            this.i_target_user_game_noField = value;
        }
    }
    
    public System.DateTime i_game_starttime {
        get {
            return this.i_game_starttimeField;
        }
        set {
            this.i_game_starttimeField = value;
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
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class o_arena_pvp_round_start {
    
    private long o_game_noField;
    
    private int o_win_cntField;
    
    private int o_lose_cntField;
    
    private int o_draw_cntField;
    
    private int o_total_win_cntField;
    
    private int o_total_lose_cntField;
    
    private int o_total_draw_cntField;
    
    private short o_remain_play_coinField;
    
    private int o_passed_secField;
    
    private int o_cur_gemstoneField;
    
    private int o_resultField;
    
    private System.DateTime o_game_start_timeField;

    private int o_cur_weekField;

    public long o_game_no {
        get {
            return this.o_game_noField;
        }
        set {
            this.o_game_noField = value;
        }
    }
    
    public int o_win_cnt {
        get {
            return this.o_win_cntField;
        }
        set {
            this.o_win_cntField = value;
        }
    }
    
    public int o_lose_cnt {
        get {
            return this.o_lose_cntField;
        }
        set {
            this.o_lose_cntField = value;
        }
    }
    
    public int o_draw_cnt {
        get {
            return this.o_draw_cntField;
        }
        set {
            this.o_draw_cntField = value;
        }
    }
    
    public int o_total_win_cnt {
        get {
            return this.o_total_win_cntField;
        }
        set {
            this.o_total_win_cntField = value;
        }
    }
    
    public int o_total_lose_cnt {
        get {
            return this.o_total_lose_cntField;
        }
        set {
            this.o_total_lose_cntField = value;
        }
    }
    
    public int o_total_draw_cnt {
        get {
            return this.o_total_draw_cntField;
        }
        set {
            this.o_total_draw_cntField = value;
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
    
    public System.DateTime o_game_start_time {
        get {
            return this.o_game_start_timeField;
        }
        set {
            this.o_game_start_timeField = value;
        }
    }

    public int o_cur_week {
        get {
            return this.o_cur_weekField;
        }
        set {
            this.o_cur_weekField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class i_arena_pvp_round_start {
    
    private long i_user_noField;
    
    private byte use_gemstoneField;
    
    private string xhashField;
    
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
    
    public byte use_gemstone {
        get {
            return this.use_gemstoneField;
        }
        set {
            this.use_gemstoneField = value;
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
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class o_get_pvp_ip {
    
    private string ipField;
    
    private ushort portField;
    
    private int o_resultField;
    
    public string ip {
        get {
            return this.ipField;
        }
        set {
            this.ipField = value;
        }
    }
    
    public ushort port {
        get {
            return this.portField;
        }
        set {
            this.portField = value;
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
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class i_get_pvp_ip {
    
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
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class o_arena_pvp_record_reset_u {
    
    private int o_win_cntField;
    
    private int o_lose_cntField;
    
    private int o_draw_cntField;
    
    private int o_resultField;
    
    private int o_pvp_weekField;
    
    public int o_win_cnt {
        get {
            return this.o_win_cntField;
        }
        set {
            this.o_win_cntField = value;
        }
    }
    
    public int o_lose_cnt {
        get {
            return this.o_lose_cntField;
        }
        set {
            this.o_lose_cntField = value;
        }
    }
    
    public int o_draw_cnt {
        get {
            return this.o_draw_cntField;
        }
        set {
            this.o_draw_cntField = value;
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
    
    public int o_pvp_week {
        get {
            return this.o_pvp_weekField;
        }
        set {
            this.o_pvp_weekField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class i_arena_pvp_record_reset_u {
    
    private long i_user_noField;
    
    private int i_pvp_weekField;
    
    public long i_user_no {
        get {
            return this.i_user_noField;
        }
        set {
            this.i_user_noField = value;
        }
    }
    
    public int i_pvp_week {
        get {
            return this.i_pvp_weekField;
        }
        set {
            this.i_pvp_weekField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class o_get_pvp_block_char_info {
    
    private int o_resultField;
    
    private int[] o_char_infosField;
    
    public int o_result {
        get {
            return this.o_resultField;
        }
        set {
            this.o_resultField = value;
        }
    }
    
    public int[] o_char_infos {
        get {
            return this.o_char_infosField;
        }
        set {
            this.o_char_infosField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class i_get_pvp_block_char_info {
    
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
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.gameserver.example:7069")]
public class o_minor_arena_round_end_u {
    
    private int o_cur_rank_pointField;
    
    private int o_cur_honor_pointField;
    
    private int o_win_cntField;
    
    private int o_defeat_cntField;
    
    private int o_resultField;
    
    public int o_cur_rank_point {
        get {
            return this.o_cur_rank_pointField;
        }
        set {
            this.o_cur_rank_pointField = value;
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
    
    public int o_win_cnt {
        get {
            return this.o_win_cntField;
        }
        set {
            this.o_win_cntField = value;
        }
    }
    
    public int o_defeat_cnt {
        get {
            return this.o_defeat_cntField;
        }
        set {
            this.o_defeat_cntField = value;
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
