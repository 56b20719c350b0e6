namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///该模型中函数对应要实现的存储过程类型
    ///</summary>
    public enum ProcType
    {
        ///<summary>
        ///设定为查询是单值的
        ///</summary>
        SelectScalar=1,

        ///<summary>
        ///设定为查询单行记录
        ///</summary>
        SelectOneRow=2,
        
        ///<summary>
        ///设定为查询多行记录
        ///</summary>
        SelectMore=3,
       
        ///<summary>
        ///设定为Instert
        ///</summary>       
        Insert=4,
        
        ///<summary>
        ///为更新
        ///</summary>
        Update=5,
        
        ///<summary>
        ///为删除
        ///</summary>
        Delete=6,

        ///<summary>
        ///SqlHelper执行:ExecuteNonQuery
        ///</summary>
        ExecuteNonquery=7,

        ///<summary>
        ///SqlHelper执行:ExecuteScalar
        ///</summary>
        ExecuteScalar=8,

        ///<summary>
        ///SqlHelper执行:ExecuteReader
        ///</summary>
        ExecuteReader=9,

        ///<summary>
        ///SqlHelper执行:ExecuteDataset
        ///</summary>
        ExecuteDataset=10,

        ///<summary>
        ///SqlDataAdapter填充
        ///</summary>
        SqlDataAdapterFill=11,

        ///<summary>
        ///其它执行方式
        ///</summary>
        Other=12,

        ///<summary>
        ///执行,同ExecuteNonquery
        ///</summary>
        EXECUTE=7,

        ///<summary>
        ///SQL语句:查询全部
        ///</summary>
        Seleteall=13,

        ///<summary>
        ///SQL语句:查询前几行
        ///</summary>
        SelectTop=14,

        ///<summary>
        ///SQL语句:按参数查询
        ///</summary>
        SelectByParam=15,
    }
}
