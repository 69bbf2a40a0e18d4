/*
 * Maps a progress value through an easing shape. CreateCurve picks a CurveFactor subclass from a
 * CurveType, and callers then pass values to GetValue on the returned object. DoubleCurveFactor is
 * the only subclass that holds state (its two exponents), so each returned instance can be reused
 * across calls.
 */
using UnityEngine;

public abstract class CurveFactor
{
	protected CurveFactor() {}
	
	public abstract float GetValue(float factor);
	
	/// <summary>
	/// Any CurveType not matched by a case below falls through to LinearCurveFactor, so this never
	/// returns null.
	/// </summary>
	public static CurveFactor CreateCurve(CurveType curveType)
	{
		switch(curveType)
		{
		case CurveType.Power3:
			return new Power3CurveFactor();
		case CurveType.Power2:
			return new Power2CurveFactor();
		case CurveType.PowerHalf:
			return new PowerHalfFactor();
		case CurveType.PowerOneThird:
			return new PowerOneThirdFactor();
		case CurveType.Sine:
			return new SineCurveFactor();
		case CurveType.DoubleCurve:
			return new DoubleCurveFactor();
		}
		
		return new LinearCurveFactor();
	}
}

public class LinearCurveFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		return factor;
	}
}

public class Power3CurveFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		// For input 0.5 this gives 0.125; because the exponent is whole, negative inputs stay
		// negative.
		return Mathf.Pow(factor, 3);
	}
}

public class Power2CurveFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		return Mathf.Pow(factor, 2);
	}
}

public class PowerHalfFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		// An exponent of 0.5 is a square root, so 0.25 maps to 0.5.
		return Mathf.Pow(factor, 0.5f);
	}
}

public class PowerOneThirdFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		return Mathf.Pow(factor, 0.33f);
	}
}

public class SineCurveFactor : CurveFactor
{
	public override float GetValue(float factor)
	{
		return Mathf.Pow(factor, 0.33f);
	}
}

public class DoubleCurveFactor : CurveFactor
{
	/// <summary>
	/// Exponents for the lower and upper half in GetValue. Values above 1 make that half start
	/// slowly; values below 1 make it start quickly.
	/// </summary>
	float acceleration = 1.5f;
	float deceleration = 0.8f;
	
	public DoubleCurveFactor() {}
	
	public DoubleCurveFactor(float factor, float accel, float decel) {
		acceleration = accel;
		deceleration = decel;
	}
	
	/// <summary>
	/// Splits the range at 0.5. The lower half rises from 0 to 0.5 with exponent acceleration, and
	/// the upper half rises from 0.5 to 1 with exponent deceleration, so the halves meet at 0.5.
	/// With the defaults, 0.25 gives 0.5^1.5 * 0.5 ≈ 0.177, and 0.75 gives 0.5^0.8 * 0.5 + 0.5 ≈
	/// 0.787.
	/// </summary>
	public override float GetValue(float factor)
	{
		if( factor < 0.5f )
		{
			return Mathf.Clamp( Mathf.Pow(factor * 2.0f, acceleration) * 0.5f, 0, 1);
		}
		else
		{
			return Mathf.Clamp( Mathf.Pow( (factor - 0.5f) * 2.0f, deceleration) * 0.5f + 0.5f, 0, 1 );
		}
	}
}
