/*
 * Empty base record type implementing IRecord, which Record_Hero_Info derives from.
 */
using GameKernel;

public class Record : IRecord
{
}
