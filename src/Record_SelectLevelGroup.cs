/*
 * Level-selection row that implements IRecord directly instead of deriving from Record. It holds a
 * group index, a name key, a position and a prefab path.
 */
using GameKernel;

public class Record_SelectLevelGroup : IRecord
{
    public readonly SecureInt Index = 0;

    public readonly SecureInt GroupIndex = 0;

    public readonly string NameKey = string.Empty;

    public readonly SecureInt PosX = 0;

    public readonly SecureInt PosY = 0;

    public readonly string PrefabPath = string.Empty;
}
