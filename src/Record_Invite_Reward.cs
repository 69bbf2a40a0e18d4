/*
 * Invite reward row with an attached-item type, an item index and an amount. Type has no
 * initializer.
 */
using GameKernel;

public class Record_Invite_Reward : Record
{
    public readonly SecureInt Index = 0;
    public readonly AttachedItemJson.E_Type Type;
    public readonly SecureInt ItemIndex = 0;
    public readonly SecureInt Amount = 0;
}
