/*
 * Numbers the two kinds of statement a generated function can run, starting at 1, so a default
 * value of 0 matches neither.
 */
namespace CYSAREX.GenCode.CenterControl.Rule
{
    ///<summary>
    ///生成代码时SQL语句的定义
    ///</summary>
    public static class SQLDefine
    {
        ///<summary>
        ///函数执行的语句类型,与NameManage.sqlproc一致
        ///</summary>
        public enum SQLType
        {
            Text = 1,
            StoredProcedure = 2,
        }
    }
}
