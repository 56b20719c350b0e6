/*
 * Describes one generated function: its signature parts, the kind of statement it runs, and its
 * parameter lists. D_id ties it to its owning DAL class, whose DalInfo.Functions list holds
 * objects of this type, and each ParamterInfo in the input or function lists points back through
 * its own F_id. The nine-argument constructor fills only the signature fields. The parameter type
 * codes, the SqlHelper text and all three lists stay at 0 or null until their setters are called,
 * so code reading ParaInput, ParaOutput or ParaFunction has to handle null.
 */
using System;
using System.Collections.Generic;
namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///模型函数信息对象
    ///</summary>
    [Serializable]
    public class FunctionInfo
    {
        int _f_id;
        /// <summary>
        /// Access modifier text for the generated function, kept as a string.
        /// </summary>
        string _f_level;
        bool _f_state;
        string _f_name;
        /// <summary>
        /// F_type, F_proctype and the two parameter type codes are plain ints, so nothing here
        /// checks them against an enum or a range.
        /// </summary>
        int _f_type;
        string _f_define;
        string _f_returntype;
        /// <summary>
        /// Key of the owning DalInfo, matching its D_id.
        /// </summary>
        int _d_id;
        int _f_proctype;

        ///<summary>
        ///输入参数类型
        ///</summary>
        int _f_inparatype;

        ///<summary>
        ///输出参数类型
        ///</summary>
        int _f_outparatype;

        ///<summary>
        ///定制调用数据库语句
        ///</summary>
        string _f_sqlhelper;

        ///<summary>
        ///输入参数信息
        ///</summary>
        private System.Collections.Generic.IList<ParamterInfo> lsparain;

        ///<summary>
        ///输出参数信息
        ///</summary>
        private System.Collections.Generic.IList<DBInfo> lsparaout;

        ///<summary>
        ///函数参数信息
        ///</summary>
        private System.Collections.Generic.IList<ParamterInfo> lsParaFunction;

        ///<summary>
        ///默认函数信息
        ///</summary>
        public FunctionInfo()
        {
        }

        ///<summary>
        ///生成函数实体
        ///</summary>
        ///<param name="m_f_id">函数主键</param>
        ///<param name="m_f_level">函数属性修饰符</param>
        ///<param name="m_f_state">是否为static属性</param>
        ///<param name="m_f_name">函数名称</param>
        ///<param name="m_f_type">函数类型</param>
        ///<param name="m_f_define">函数定义</param>
        ///<param name="m_f_returntype">函数返回类型</param>
        ///<param name="m_d_id">所属DAL类的 ID</param>
        ///<param name="m_f_proctype">函数存储过程类型</param>
        public FunctionInfo(int m_f_id, string m_f_level, bool m_f_state, string m_f_name, int m_f_type, string m_f_define, string m_f_returntype, int m_d_id, int m_f_proctype)
        {
            _f_id = m_f_id;
            _f_level = m_f_level;
            _f_state = m_f_state;
            _f_name = m_f_name;
            _f_type = m_f_type;
            _f_define = m_f_define;
            _f_returntype = m_f_returntype;
            _d_id = m_d_id;
            // After this line the remaining fields keep their defaults: 0 for the input and output
            // parameter type codes, and null for F_SqlHelper and the three lists.
            _f_proctype = m_f_proctype;
        }

        ///<summary>
        ///函数输入参数列表
        ///</summary>
        public System.Collections.Generic.IList<ParamterInfo> ParaInput
        {
            // Returns the list held by this object itself, so changes made through it show on this
            // function; the value is null until assigned.
            get { return (this.lsparain); }
            set { this.lsparain = value; }
        }

        ///<summary>
        ///函数输出参数列表
        ///</summary>
        public System.Collections.Generic.IList<DBInfo> ParaOutput
        {
            // Output parameters are column objects of type DBInfo rather than ParamterInfo, so
            // each carries table column details such as type, length and nullability.
            get { return (this.lsparaout); }
            set { this.lsparaout = value; }
        }

        ///<summary>
        ///函数参数列表
        ///</summary>
        public System.Collections.Generic.IList<ParamterInfo> ParaFunction
        {
            get { return (this.lsParaFunction); }
            set { this.lsParaFunction = value; }
        }

        ///<summary>
        ///实体函数主键
        ///</summary>
        public int F_id
        {
            get { return (this._f_id); }
            set { this._f_id = value; }
        }

        ///<summary>
        ///函数属性修饰符
        ///</summary>
        public string F_Level
        {
            get { return (this._f_level); }
            set { this._f_level = value; }
        }

        ///<summary>
        ///是否为静态函数
        ///</summary>
        public bool F_state
        {
            get { return (this._f_state); }
            set { this._f_state = value; }
        }
        
        ///<summary>
        ///函数名称
        ///</summary>
        public string F_name
        {
            get { return (this._f_name); }
            set { this._f_name = value; }
        }

        ///<summary>
        ///函数类型
        ///</summary>
        public int F_type
        {
            get { return (this._f_type); }
            set { this._f_type = value; }
        }

        ///<summary>
        ///函数语句定义
        ///</summary>
        public string F_define
        {
            get { return (this._f_define); }
            set { this._f_define = value; }
        }

        ///<summary>
        ///函数返回类型
        ///</summary>
        public string F_returntype
        {
            get { return (this._f_returntype); }
            set { this._f_returntype = value; }
        }

        ///<summary>
        ///函数所属DAL类的主键
        ///</summary>
        public int D_id
        {
            get { return (this._d_id); }
            set { this._d_id = value; }
        }

        ///<summary>
        ///函数对应存储过程类型
        ///</summary>
        public int F_proctype
        {
            get { return (this._f_proctype); }
            set { this._f_proctype = value; }
        }

        ///<summary>
        ///函数输入参数类型
        ///</summary>
        public int F_InParaType
        {
            get { return (this._f_inparatype); }
            set { this._f_inparatype = value; }
        }

        ///<summary>
        ///函数输出参数类型
        ///</summary>
        public int F_OutParaType
        {
            get { return (this._f_outparatype); }
            set { this._f_outparatype = value; }
        }

        ///<summary>
        ///函数SqlHelper具体语句
        ///</summary>
        public string F_SqlHelper
        {
            // Holds the call text for a customised database statement; null unless set.
            get { return (this._f_sqlhelper); }
            set { this._f_sqlhelper = value; }
        }
    }
}
