/*
 * Wave completion reward row whose fields are writable, with type defaulting to Rune (3).
 */
using GameKernel;

public class Record_WaveCompleteReward : Record 
{
	public enum eRewardType : int
	{
		Gold	= 1,
		Hero	= 2,
		Rune	= 3,
	}

	public SecureInt			 Index		= 0;
	public eRewardType			 type		= eRewardType.Rune;
	public SecureInt			 value		= 0;
}
