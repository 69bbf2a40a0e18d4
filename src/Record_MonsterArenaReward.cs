/*
 * Row pairing a Successive count with an HonorPoint value under an Index.
 */
using GameKernel;


public class Record_MonsterArenaReward : Record
{
    public readonly SecureInt Index = 0;
    public readonly SecureInt Successive = 0;
    public readonly SecureInt HonorPoint = 0;
}
