namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///创建模型时定义在添加SqlHelper函数的语句类型
    ///</summary>
    public enum CommandKind
    {
        /// <summary>
        /// SQL and PROC below reuse these values, so they compare equal to SQLText and
        /// StoredProcedure.
        /// </summary>
        SQLText = 1,
        StoredProcedure = 2,

        ///<summary>
        ///SQL语句,同SQLText
        ///</summary>
        SQL = 1,

        ///<summary>
        ///存储过程,同StoredProcedure
        ///</summary>
        PROC = 2,
    }
}
