namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///创建模型时数据库类型
    ///</summary>
    public enum CodeDBType
    {
        /// <summary>
        /// DB2005, DB2000 and ACCESS hold values 0 to 2; Access below is a separate member with
        /// value 5.
        /// </summary>
        DB2005 = 0,
        DB2000 = 1,
        ACCESS = 2,

        ///<summary>
        ///SQL Server数据库，版本见ConnDB.DBType
        ///</summary>
        MsSql = 3,

        ///<summary>
        ///MySql数据库
        ///</summary>
        MySql = 4,

        ///<summary>
        ///Access数据库文件
        ///</summary>
        Access = 5,

        ///<summary>
        ///MsDataCenter数据库
        ///</summary>
        MsDataCenter = 6,
    }
}
