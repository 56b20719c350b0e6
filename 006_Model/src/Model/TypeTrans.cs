using System;

namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///数据库返回类型对应的方法中类型分析
    ///</summary>
    public enum TypeTrans
    {
        ///<summary>
        ///执行sql返回无类型 如insert等
        ///总体实考虑其中数据库执行有错的关闭数据库连接
        ///</summary>
        Void = 0,

        ///<summary>
        ///单值类型 如SqlDataReader
        ///</summary>
        SingleSystemType=1,
        
        ///<summary>
        ///多值类型
        ///</summary> 
        MultiSystemType=2,
        
        ///<summary>
        ///自定义类类型
        ///</summary>
        Model=3,
        
        ///<summary>
        ///装载自定义类型的泛型
        ///</summary>
        IListModel=4,

        ///<summary>
        ///无返回值,同Void
        ///</summary>
        NoResult = 0,

        ///<summary>
        ///单值,同SingleSystemType
        ///</summary>
        SingleValue = 1,

        ///<summary>
        ///多值,同MultiSystemType
        ///</summary>
        MultiValue = 2,

        ///<summary>
        ///返回SqlDataReader
        ///</summary>
        DataReader = 5,
    }
}
