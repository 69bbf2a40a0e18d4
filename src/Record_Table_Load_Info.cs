/*
 * Table record mapping a table name to the file it loads from.
 */
using GameKernel;

public class Record_Table_Load_Info : IRecord
{
    public readonly string TableName;
    public readonly string TableFileName;
}
