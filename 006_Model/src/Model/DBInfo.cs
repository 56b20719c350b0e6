/*
 * Holds one table column's schema, read for a model, together with the input control and
 * validation settings used when generating code. Three flags (identity, primary key and
 * nullability) are kept as ints but exposed as bool properties, so raw 0/1 values from a query can
 * go straight into the constructors while callers work with bool. The two filling constructors
 * differ only in whether they also set the model column key C_ID and the model table key T_ID.
 * Both start UIType as TextBox, while the parameterless constructor leaves it null.
 */
using System;

namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///数据表字段对象
    ///</summary>
    [Serializable]
    public class DBInfo
    {
        /// <summary>
        /// Model column key; stays 0 unless the fifteen-argument constructor or the C_ID setter
        /// fills it.
        /// </summary>
        int _C_ID;
        string _tablename;
        int _colid;
        string _column;
        /// <summary>
        /// _identity, _primaryKey and _canNull hold the raw int flags passed to the constructors;
        /// only the value 1 counts as true in the matching bool properties.
        /// </summary>
        int _identity;
        int _primaryKey;
        string _type;

        ///<summary>
        ///字符长度
        ///</summary>
        int _lenth;

        ///<summary>
        ///精度
        ///</summary>
        int _precision;
        int _decimal_digits;
        int _canNull;

        ///<summary>
        ///默认值
        ///</summary>
        string _defaultValue;
        string _description;
        string _foreignKey;
        string _uitype;
        /// <summary>
        /// Columns show in lists unless IsShow is set false; the three validation flags below start
        /// false, which is also their default value.
        /// </summary>
        bool isshow = true;
        string _showname;
        bool _ckNum = false;
        bool _ckEmail = false;
        bool _ckEmpty = false;
        /// <summary>
        /// Model table key; stays 0 when the thirteen-argument constructor is used.
        /// </summary>
        int _T_ID;

        ///<summary>
        ///数据表字段带参构造函数
        ///</summary>
        public DBInfo(string _tablename, int _colid, string _column, int _identity, int _primaryKey, string _type, int _lenth, int _precision, int _decimal_digits, int _canNull, string _defaultValue, string _description, string _foreignKey)
        {
            this._tablename = _tablename;
            this._colid = _colid;
            this._column = _column;
            this._identity = _identity;
            this._primaryKey = _primaryKey;
            this._type = _type;
            this._lenth = _lenth;
            this._precision = _precision;
            this._decimal_digits = _decimal_digits;
            this._canNull = _canNull;
            this._defaultValue = _defaultValue;
            this._description = _description;
            this._foreignKey = _foreignKey;
            // Every column built this way starts with a TextBox input; the parameterless
            // constructor skips this step, so UIType is null there until it is set.
            _uitype = "TextBox";
        }

        ///<summary>
        ///带模型字段主键和模型表记录主键的构造函数
        ///</summary>
        public DBInfo(int _C_ID, string _tablename, int _colid, string _column, int _identity, int _primaryKey, string _type, int _lenth, int _precision, int _decimal_digits, int _canNull, string _defaultValue, string _description, string _foreignKey,int _T_ID)
        {
            this._C_ID = _C_ID;
            this._tablename = _tablename;
            this._colid = _colid;
            this._column = _column;
            this._identity = _identity;
            this._primaryKey = _primaryKey;
            this._type = _type;
            this._lenth = _lenth;
            this._precision = _precision;
            this._decimal_digits = _decimal_digits;
            this._canNull = _canNull;
            this._defaultValue = _defaultValue;
            this._description = _description;
            this._foreignKey = _foreignKey;
            _uitype = "TextBox";
            this._T_ID = _T_ID;
        }
        ///<summary>
        ///默认构造函数
        ///</summary>
        public DBInfo()
        {
        }

        ///<summary>
        ///模型字段主键
        ///</summary>
        public int C_ID
        {
            get { return (this._C_ID); }
            set { this._C_ID = value; }
        }

        ///<summary>
        ///模型表记录主键
        ///</summary>
        public int T_ID
        {
            get { return (this._T_ID); }
            set { this._T_ID = value; }
        }

        ///<summary>
        ///函数参数验证为不为空
        ///</summary>
        public bool CkEmpty
        {
            get { return (this._ckEmpty); }
            set { this._ckEmpty = value; }
        }

        ///<summary>
        ///函数参数验证为不为E-mail
        ///</summary>
        public bool CkEmail
        {
            get { return (this._ckEmail); }
            set { this._ckEmail = value; }
        }

        ///<summary>
        ///函数参数验证为数字
        ///</summary>
        public bool CkNum
        {
            get { return (this._ckNum); }
            set { this._ckNum = value; }
        }

        ///<summary>
        ///数据表名字
        ///</summary>
        public string Tablename
        {
            get { return (this._tablename); }
            set { this._tablename = value; }
        }

        ///<summary>
        ///字段ID
        ///</summary>
        public int Colid
        {
            get { return (this._colid); }
            set { this._colid = value; }
        }

        ///<summary>
        ///字段名
        ///</summary>
        public string Column
        {
            get { return (this._column); }
            set { this._column = value; }
        }

        ///<summary>
        ///是不是自增
        ///</summary>
        public bool Identity
        {
            // Example: a constructor value of 1 reads as true, 0 reads as false, and any other int
            // such as 2 or -1 also reads as false.
            get { return (this._identity == 1); }
            // The setter normalizes the stored int to 1 or 0, so a read after a write always
            // returns what was written.
            set { this._identity = (value ? 1 : 0); }
        }

        ///<summary>
        ///是不是主键
        ///</summary>
        public bool PrimaryKey
        {
            // Same int-to-bool rule as Identity: only a stored 1 marks the column as a primary
            // key.
            get { return (this._primaryKey == 1); }
            set { this._primaryKey = (value ? 1 : 0); }
        }

        ///<summary>
        ///字段类型
        ///</summary>
        public string Type
        {
            get { return (this._type); }
            set { this._type = value; }
        }

        ///<summary>
        ///字段长度
        ///</summary>
        public int Lenth
        {
            get { return (this._lenth); }
            set { this._lenth = value; }
        }

        ///<summary>
        ///字段精度
        ///</summary>
        public int Precision
        {
            get { return (this._precision); }
            set { this._precision = value; }
        }

        ///<summary>
        ///精度位数
        ///</summary>
        public int Decimal_digits
        {
            get { return (this._decimal_digits); }
            set { this._decimal_digits = value; }
        }
        
        ///<summary>
        ///能不能为空
        ///</summary>
        public bool CanNull
        {
            // Same rule again: only a stored 1 means the column accepts null.
            get { return (this._canNull == 1); }
            set { this._canNull = (value ? 1 : 0); }
        }

        ///<summary>
        ///默认值设定
        ///</summary>
        public string DefaultValue
        {
            get { return (this._defaultValue); }
            set { this._defaultValue = value; }
        }

        ///<summary>
        ///字段说明
        ///</summary>
        public string Description
        {
            get { return (this._description); }
            set { this._description = value; }
        }

        ///<summary>
        ///外键
        ///</summary>
        public string ForeignKey
        {
            get { return (this._foreignKey); }
            set { this._foreignKey = value; }
        }

        ///<summary>
        ///Web前台输入界面类型
        ///</summary>
        public string UIType
        {
            get { return (this._uitype); }
            // Holds free text; nothing here checks it against a fixed set of control names.
            set { this._uitype = value; }
        }

        ///<summary>
        ///是不是显示在列表中
        ///</summary>
        public bool IsShow
        {
            get { return (this.isshow); }
            set { this.isshow = value; }
        }

        ///<summary>
        ///列表修改显示名字
        ///</summary>
        public string ShowName
        {
            get { return (this._showname); }
            // May be null; no fallback to Column is applied here.
            set { this._showname = value; }
        }
     
    }
}
