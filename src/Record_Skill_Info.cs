using GameKernel;
using UnityEngine;

/// <summary>
/// A skill: its actions in order, each with its effects, remotes and nested actions.
/// </summary>
public class Record_Skill_Info : Record
{
    public readonly SecureInt Index = 0;
    public readonly string NameKey = string.Empty;
    public readonly string DescriptionKey = string.Empty;
    public readonly string SpriteName = string.Empty;
    public readonly SecureInt RequireMp = 0;
    public readonly SecureFloat CoolTime = 0f;
    public readonly string CastingUI = string.Empty;
    public readonly bool isHealSkill;
    public readonly bool isRemoveEffectSkill;
    public Action_Info[] ActionList;

    public string Name { get { return LocaleString.Find(NameKey); } }
    public string Description { get { return LocaleString.Find(DescriptionKey); } }

    /// <summary>
    /// True when an effect of this skill removes the effects of group i_groupIndex.
    /// </summary>
    public bool IsRemoveSkillEffect(int i_groupIndex)
    {
        return hasRemoveEffect(ActionList, i_groupIndex);
    }

    private static bool hasRemoveEffect(Action_Info[] actions, int groupIndex)
    {
        if (actions == null)
            return false;
        foreach (Action_Info action in actions)
        {
            if (action.EffectList != null)
                foreach (Effect_Info effect in action.EffectList)
                    if (effect.Type == Effect_Info.eType.removebygroupindex && effect.GroupIndex == groupIndex)
                        return true;
            if (hasRemoveEffect(action.ActionList, groupIndex))
                return true;
            if (action.RemoteList != null)
                foreach (Remote_Info remote in action.RemoteList)
                    if (hasRemoveEffect(remote.ActionList, groupIndex))
                        return true;
        }
        return false;
    }
}

/// <summary>
/// One step of a skill: animation, movement, target selection and what it applies.
/// </summary>
public class Action_Info
{
    public enum eLookAt { none, caster, nearest, comboattacktarget, invtouchposition }
    public enum eGroup { none, self, party, enemy }
    public enum eDirection { forward, backward }
    public enum eSort { nearest, farthest, random }
    public enum eSelectType { none, sphere, sector }

    public readonly string AnimationName = string.Empty;
    public readonly float Length;
    // Nullable so that the callers' .Value reads them; boxed (StartAction's params) they are plain floats.
    public readonly float? ExitTime = 0f;
    public readonly float? MoveTime = 0f;
    public readonly float? MoveLength = 0f;
    public readonly eDirection MoveDirection = eDirection.forward;
    public readonly float? MoveFactor = 1f;
    public readonly bool MovePassUnit;
    public readonly bool ImmediatelyStartMove;
    public readonly eLookAt LookAt = eLookAt.none;
    public readonly eLookAt ActivateLookAt = eLookAt.none;
    public readonly float TargetSelectRadius;
    public readonly eGroup TargetSelectGroup = eGroup.none;
    public readonly eSelectType TargetSelectType = eSelectType.none;
    public readonly int TargetSelectCount;
    public readonly eSort TargetSelectSort = eSort.nearest;
    public readonly float TargetSelectAngle;
    public readonly string FxName = string.Empty;
    public readonly int HitSkillIndex;
    public readonly string HitSkillType = string.Empty;
    public readonly int DeadSkillIndex;
    public readonly bool IsHitLevelObject;
    public Effect_Info[] EffectList;
    public Remote_Info[] RemoteList;
    public Action_Info[] ActionList;
}

/// <summary>
/// A projectile or area object spawned by an action, running its own actions.
/// </summary>
public class Remote_Info
{
    public readonly string PrefabName = string.Empty;
    public readonly bool RelayRemote;
    public readonly bool IgnoreActivateEvent;
    public readonly int AttackSocketIndex;
    public Action_Info[] ActionList;
}

// Effect_Info's no tint, as the net effects name it
public static class HeroColor { public const Effect_Info.eColor NONE = Effect_Info.eColor.None; }

/// <summary>
/// A change applied to a target: SrcValue worked out from the source formula goes to DestValueName.
/// </summary>
public class Effect_Info
{
    public enum eType { active, passive, dot, stun, silence, metamorphosis, allimmune, physicalimmune, magicalimmune, physicalmagicalimmune, skillcooltimeadd, removebygroupindex, ignorebygroupindex }
    public enum eFormula { target, caster }
    public enum eColor { None, Red, Green, Blue, Yellow, Purple, White, none = None }	// none: None as the formula names it
    public static class eEffectColor { public const eColor None = eColor.None; }	// the metamorphosis effect's name for no tint

    public readonly SecureInt Index = 0;
    public eType Type = eType.active;
    public eFormula SrcFormula = eFormula.target;
    public Formula.eValue SrcValueName = Formula.eValue.srcvalue;
    public SecureFloat SrcValue = 0f;
    public SecureFloat SrcValue_Max_Rate = 1f;
    public SecureFloat SrcValue_Min_Rate = 1f;
    public eFormula DestFormula = eFormula.target;
    public Formula.eValue DestValueName = Formula.eValue.srcvalue;
    public readonly SecureFloat FailPercentage = 0f;
    public readonly int GroupIndex;
    public readonly float LifeTime;
    public readonly float ActivateTime;
    public readonly SecureInt SrcValueInt = 0;
    public readonly string DescKey = string.Empty;
    public readonly string SpriteName = string.Empty;
    public readonly float Length;
    public readonly string FxName = string.Empty;
    public readonly string LoopFxName = string.Empty;
    public readonly eColor Color = eColor.None;
    public readonly bool IsBuff;
    public readonly bool ShowHUD = true;
    public readonly string desc = string.Empty;
    public SecureInt NetworkSyncID = 0;

    public UnityEngine.Color effectColor
    {
        get
        {
            switch (Color)
            {
                case eColor.Red: return new UnityEngine.Color(1f, 0f, 0f);
                case eColor.Green: return new UnityEngine.Color(0f, 1f, 0f);
                case eColor.Blue: return new UnityEngine.Color(0f, 0f, 1f);
                case eColor.Yellow: return new UnityEngine.Color(1f, 1f, 0f);
                case eColor.Purple: return new UnityEngine.Color(0.5f, 0f, 1f);
                default: return new UnityEngine.Color(1f, 1f, 1f);
            }
        }
    }
}
