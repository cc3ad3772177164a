namespace HR.Qianka
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DBType
    {
        Access,
        MSSQL
    }
}
