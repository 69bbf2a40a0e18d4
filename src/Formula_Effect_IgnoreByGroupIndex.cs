/*
 * A passive effect whose activation only spawns an optional Fx and changes no stats; it always
 * reports itself as immunity text in yellow. Its ignored group index is read from the data's
 * SrcValue.
 */
using UnityEngine;
public class Formula_Effect_IgnoreByGroupIndex : Formula_Effect_Passive
{
	public Formula_Effect_IgnoreByGroupIndex( Formula i_formula, Effect_Info i_effectInfo, int i_iDeadSkillIndex, Avatar i_avatarCaster, bool i_isShowHUD)
		:base( i_formula, i_effectInfo, i_iDeadSkillIndex, i_avatarCaster, i_isShowHUD ){
	}
	
	
	/// <summary>
	/// Truncates the source value to int, so 3.9 gives 3.
	/// </summary>
	public int ignoreGroupIndex{ get{ return (int)(float)effectInfo.SrcValue; }}

	protected override void Activate()
	{		
		if( false == string.IsNullOrEmpty( this.effectInfo.FxName ) )
			m_gameObjectFx = FxManager.instance.CreateFx( effectInfo.FxName, this.formula.avatar.transform, Vector3.zero );
	}
	
	/// <summary>
	/// Only removes the Fx; nothing was applied, so nothing is negated.
	/// </summary>
	protected override void Deactivate()
	{		
		if (null != m_gameObjectFx)
        {
            GameObject.Destroy(m_gameObjectFx);
            m_gameObjectFx = null;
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
	
	public override string GetHUDString()
	{
		return LocaleString.Find("Level.FormulaStatus.Immunity");
	}
	
	public override string GetDescString ()
    {
        // desc 직접입력된 경우 반환
        string returnString = effectInfo.desc;
        if (false == string.IsNullOrEmpty(returnString))
            return returnString;

		return LocaleString.Find("Level.FormulaStatus.Immunity");
	}
}
