/*
 * Turns the points put into one user-level extension stat into a percentage rate or a flat value,
 * scaling the record's per-point ValueRate or Value by the regular and bonus point counts.
 */
using UnityEngine;
using System;
using GameKernel;

#region Class UserLvExtension_Info
public class UserLvExtension_Info
{
	public Record_UserLv_Extension_Info recordUserLvExtensionInfo;

	public int currentStatusCount	= 0;
	public int currentAddStatusCount= 0;

	public int TotalStatusCount
	{
		get
		{
			return 0
				+ currentStatusCount
				+ currentAddStatusCount
				;
		}
	}
	public float TotalStatusRate
	{
		get
		{
			if( ( double )( recordUserLvExtensionInfo.ValueRate ) != 0.0d )
			{
				float _value = 0.0f
					+ ( ( float )( recordUserLvExtensionInfo.ValueRate ) * ( float )( currentStatusCount ) )
					+ ( ( float )( recordUserLvExtensionInfo.ValueRate ) * ( float )( currentAddStatusCount ) )
					;
				// Example: ValueRate 0.01 with 3 regular and 2 bonus points gives 0.05, shown as
				// 5.0 after ×100 and rounding to one decimal.
				float _totalStatusRate = ( float )Math.Round( Math.Abs(_value) * 100.0f , 1);
				return _totalStatusRate;
			}
			return 0.0f;
		}
	}

	public int TotalStatus
	{
		get
		{
			if( ( int )( recordUserLvExtensionInfo.Value ) != 0 )
			{

				// Example: Value 10 with 3 and 2 points gives 30 + 20 = 50. A record Value of 0
				// returns 0.
				int _value1 = ( ( int )( recordUserLvExtensionInfo.Value ) * ( int )( currentStatusCount ) );
				int _value2 = ( ( int )( recordUserLvExtensionInfo.Value ) * ( int )( currentAddStatusCount ) );
				return _value1 + _value2;
			}
			return 0;
		}
	}
}
#endregion
