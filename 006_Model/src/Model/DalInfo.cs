using System.Collections.Generic;
namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///用于操作模型的类
    ///</summary>
    public class DalInfo
    {
        /// <summary>
        /// The two-argument-free constructor leaves D_id and P_id at 0 and D_name null.
        /// </summary>
        int _d_id;
        string _d_name;
        int _p_id;
        /// <summary>
        /// Neither constructor creates this list, so Functions is null until assigned and callers
        /// must check before enumerating.
        /// </summary>
        System.Collections.Generic.IList<FunctionInfo> _functions;

        ///<summary>
        ///默认对象
        ///</summary>
        public DalInfo()
        {
        }

        ///<summary>
        ///传递必要参数创建新对象
        ///</summary>
        ///<param name="m_d_id">DAL类的 D_ID 属性</param>
        ///<param name="m_d_name">DAL类的 D_name 属性</param>
        ///<param name="m_p_id">DAL类的 P_id 属性</param>
        public DalInfo(int m_d_id, string m_d_name, int m_p_id)
        {
            _d_id = m_d_id;
            _d_name = m_d_name;
            _p_id = m_p_id;
        }

        ///<summary>
        ///DAL类的 D_ID 属性
        ///</summary>
        public int D_id
        {
            get { return (this._d_id); }
            set { this._d_id = value; }
        }

        ///<summary>
        ///DAL类的 D_name 属性
        ///</summary>
        public string D_name
        {
            get { return (this._d_name); }
            set { this._d_name = value; }
        }

        ///<summary>
        ///DAL类的 P_id 属性
        ///</summary>
        public int P_id
        {
            get { return (this._p_id); }
            set { this._p_id = value; }
        }

        ///<summary>
        ///模型中的函数对象集合
        ///</summary>
        public System.Collections.Generic.IList<FunctionInfo> Functions
        {
            get { return _functions; }
            set { _functions = value; }
        }
    }
}
