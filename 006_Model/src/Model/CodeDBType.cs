namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///创建模型时数据库类型
    ///</summary>
    public enum CodeDBType
    {
        DB2005 = 0,
        DB2000 = 1,
        ACCESS = 2,
    }
}
