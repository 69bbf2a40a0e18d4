/*
 * Table row holding a Successive count and its Price under an Index.
 */
using GameKernel;


public class Record_ArenaKeepWinPrice : Record
{
	public readonly SecureInt Index = 0;
	public readonly SecureInt Successive = 0;
	public readonly SecureInt Price = 0;
}
