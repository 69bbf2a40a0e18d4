/*
 * A passive effect that marks its target immune to certain kinds of damage, with the kind chosen
 * from the effect type at construction. IsImmune reports whether a given destination value name is
 * blocked. Activation only spawns an optional Fx and changes no stats. The HUD and description
 * texts name the immunity kind, and the HUD text is always yellow and of text type.
 */
using UnityEngine;

public class Formula_Effect_Immune : Formula_Effect_Passive
{
    /// <summary>
    /// Selects which hp-damage value names IsImmune blocks.
    /// </summary>
    public enum ImmuneType
    {
        All_Immunity,
        Physical_Immunity,
        Magical_Immunity, 
        Physical_Magical_Immunity,
    };

    /// <summary>
    /// Set once in the constructor.
    /// </summary>
    protected ImmuneType immuneType;

    public Formula_Effect_Immune(Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD, Effect_Info.eType i_eEffectType )
        : base(i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD)
    {
        // Unrecognized effect types fall back to full immunity.
        switch (i_eEffectType)
        {
            case Effect_Info.eType.allimmune:
                immuneType = ImmuneType.All_Immunity;
                break;

            case Effect_Info.eType.physicalimmune:
                immuneType = ImmuneType.Physical_Immunity;
                break;

            case Effect_Info.eType.magicalimmune:
                immuneType = ImmuneType.Magical_Immunity;
                break;

            case Effect_Info.eType.physicalmagicalimmune:
                immuneType = ImmuneType.Physical_Magical_Immunity;
                break;

            default:
                immuneType = ImmuneType.All_Immunity;
                break;
        }
    }

    /// <summary>
    /// Changes no stats, so there is no applied value to reverse later.
    /// </summary>
    protected override void Activate()
    {
        if( false == string.IsNullOrEmpty( this.effectInfo.FxName ) )
            m_gameObjectFx = FxManager.instance.CreateFx( effectInfo.FxName, this.formula.avatar.transform, Vector3.zero );
    }

    /// <summary>
    /// Only the Fx is removed; nothing was applied that needs undoing.
    /// </summary>
    protected override void Deactivate()
    {
        if (null != m_gameObjectFx)
        {
            GameObject.Destroy(m_gameObjectFx);
        }
    }

    public override Color GetHUDColor()
    {
        return Color.yellow;
    }

    public override eHUDType GetHUDType()
    {
        return eHUDType.text;
    }

    /// <summary>
    /// One locale key per immunity kind; unknown kinds use the general immunity text.
    /// </summary>
    public override string GetHUDString()
    {
        switch(immuneType)
        {
            case ImmuneType.All_Immunity:
                return LocaleString.Find("Level.FormulaStatus.Immunity");

            case ImmuneType.Physical_Immunity:
                return LocaleString.Find("Level.FormulaStatus.PhysicalImmunity");

            case ImmuneType.Magical_Immunity:
                return LocaleString.Find("Level.FormulaStatus.MagicalImmunity");

            case ImmuneType.Physical_Magical_Immunity:
                return LocaleString.Find("Level.FormulaStatus.PhysicalMagicalImmunity");

            default:
                return LocaleString.Find("Level.FormulaStatus.Immunity");
        }
    }

    /// <summary>
    /// Same texts as the HUD; unlike other effects it ignores any hand-written desc from the data.
    /// </summary>
    public override string GetDescString ()
    {
        switch (immuneType)
        {
            case ImmuneType.All_Immunity:
                return LocaleString.Find("Level.FormulaStatus.Immunity");

            case ImmuneType.Physical_Immunity:
                return LocaleString.Find("Level.FormulaStatus.PhysicalImmunity");

            case ImmuneType.Magical_Immunity:
                return LocaleString.Find("Level.FormulaStatus.MagicalImmunity");

            case ImmuneType.Physical_Magical_Immunity:
                return LocaleString.Find("Level.FormulaStatus.PhysicalMagicalImmunity");

            default:
                return LocaleString.Find("Level.FormulaStatus.Immunity");
        }
	}

    /// <summary>
    /// All_Immunity blocks the three defended or reflected hp names (hp_attackdefensivepower,
    /// hp_magicdefensivepower, hp_damagereflection) but not plain hp. Physical blocks only the
    /// attack-defense name, Magical only the magic-defense name, and the combined kind blocks both.
    /// Any other name, including hp heals and stat modifiers, returns false.
    /// </summary>
    public bool IsImmune(Formula.eValue destValue)
    {
        switch (immuneType)
        {
            case ImmuneType.All_Immunity:
                {
                    switch (destValue)
                    {
                        case Formula.eValue.hp_attackdefensivepower:
                        case Formula.eValue.hp_magicdefensivepower:
                        case Formula.eValue.hp_damagereflection:
                            return true;
                    }
                }
                break;

            case ImmuneType.Physical_Immunity:
                {
                    switch (destValue)
                    {
                        case Formula.eValue.hp_attackdefensivepower:
                            return true;
                    }
                }
                break;

            case ImmuneType.Magical_Immunity:
                {
                    switch (destValue)
                    {
                        case Formula.eValue.hp_magicdefensivepower:
                            return true;
                    }
                }
                break;

            case ImmuneType.Physical_Magical_Immunity:
                {
                    switch (destValue)
                    {
                        case Formula.eValue.hp_attackdefensivepower:
                        case Formula.eValue.hp_magicdefensivepower:
                            return true;
                    }
                }
                break;
        }

        return false;
    }
}
