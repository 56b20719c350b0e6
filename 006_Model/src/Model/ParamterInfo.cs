/*
 * Describes one parameter of a generated function, linked to that function through F_id. The three
 * constructors fill different subsets. The first sets the key, type, name and function key. The
 * second sets name, type, length and model, but leaves P_id and F_id at 0. The third sets all six
 * fields. Strings that are not set stay null, and ints stay 0.
 */
using System;

namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///参数列表对象
    ///</summary>
    [Serializable]
    public class ParamterInfo
    {
        int _p_id;
        string _p_type;
        string _p_name;
        string _p_Model;
        int _length;
        /// <summary>
        /// Key of the owning FunctionInfo, matching its F_id.
        /// </summary>
        int _f_id;
        /// <summary>
        /// 新建默认构造函数
        /// </summary>
        public ParamterInfo()
        {
        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        /// <param name="m_p_id">参数主键</param>
        /// <param name="m_p_type">参数类型</param>
        /// <param name="m_p_name">参数名字</param>
        /// <param name="m_f_id">参数的外健函数ID</param>
        public ParamterInfo(int m_p_id, string m_p_type, string m_p_name, int m_f_id)
        {
            _p_id = m_p_id;
            _p_type = m_p_type;
            _p_name = m_p_name;
            _f_id = m_f_id;
        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        /// <param name="m_p_name">参数名字</param>
        /// <param name="m_p_type">参数类型</param>
        /// <param name="_length">参数长度限制</param>
        /// <param name="_model">参数模型</param>
        public ParamterInfo(string m_p_name, string m_p_type,int _length,string _model)
        {

            // Name comes first in this overload while type comes first in the other two, so
            // argument order differs between constructors.
            _p_name = m_p_name;
            _p_type = m_p_type;
            this._length = _length;
            _p_Model = _model;

        }
        ///<summary>
        ///带全部参数的构造函数
        ///</summary>
        public ParamterInfo(int m_p_id, string m_p_type, string m_p_name, int m_f_id,string _p_Model,int _length)
        {
            _p_id = m_p_id;
            _p_type = m_p_type;
            _p_name = m_p_name;
            _f_id = m_f_id;
            this._p_Model = _p_Model;
            this._length = _length;
        }

        ///<summary>
        ///参数主键
        ///</summary>
        public int P_id
        {
            get { return (this._p_id); }
            set { this._p_id = value; }
        }

        ///<summary>
        ///参数类型
        ///</summary>
        public string P_type
        {
            get { return (this._p_type); }
            set { this._p_type = value; }
        }

        ///<summary>
        ///参数模型.一般为数据库模型，若是代码内插入则为NULL
        ///</summary>
        public string P_Model
        {
            get { return (this._p_Model); }
            set { this._p_Model = value; }
        }

        ///<summary>
        ///参数长度限制
        ///</summary>
        public int P_Length
        {
            // Stays 0 when the object is built through the first constructor, since that one never
            // sets the length.
            get { return (this._length); }
            set { this._length = value; }
        }

        ///<summary>
        ///参数名字.添加代码内参数必须不同名字
        ///</summary>
        public string P_name
        {
            get { return (this._p_name); }
            set { this._p_name = value; }
        }

        ///<summary>
        ///存储过程参数所属函数
        ///</summary>
        public int F_id
        {
            get { return (this._f_id); }
            set { this._f_id = value; }
        }
    }
}
