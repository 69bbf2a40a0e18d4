using GameKernel;

/// <summary>
/// AI 페이즈를 위한 몇번째 웨이브인지 구별
/// </summary>
public class AI_Phase_Info
{
	/// <summary>
	/// TwoSupportIndex and ThreeSupportIndex mark wave numbers used to tell AI phases apart.
	/// </summary>
	public readonly	SecureInt 	Index						= 0;
	public readonly	SecureInt 	TwoSupportIndex				= 0;
	public readonly	SecureInt 	ThreeSupportIndex			= 0;
}
