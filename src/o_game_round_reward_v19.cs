[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class o_game_round_reward_v19 {
    private int o_resultField;
    private DBResult o_dbField;
    private MissionRewardResult o_mission_rewardField;
    
    public o_game_round_reward_v19() {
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
    
    public MissionRewardResult o_mission_reward {
        get {
            return this.o_mission_rewardField;
        }
        set {
            this.o_mission_rewardField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class UserResult {
    private int probField;
    private int indexField;
    private int typeField;
    private int valueField;
    private int value_bField;
    
    public UserResult() {
    }
    
    public int Prob {
        get {
            return this.probField;
        }
        set {
            this.probField = value;
        }
    }
    
    public int index {
        get {
            return this.indexField;
        }
        set {
            this.indexField = value;
        }
    }
    
    public int type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    public int value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
    
    public int value_b {
        get {
            return this.value_bField;
        }
        set {
            this.value_bField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dev.roundservice.example:7069")]
public class MissionRewardResult {
    private UserResult[] candidate_listField;
    private UserResult[] rewarded_listField;
    
    public MissionRewardResult() {
    }
    
    public UserResult[] candidate_list {
        get {
            return this.candidate_listField;
        }
        set {
            this.candidate_listField = value;
        }
    }
    
    public UserResult[] rewarded_list {
        get {
            return this.rewarded_listField;
        }
        set {
            this.rewarded_listField = value;
        }
    }
}
