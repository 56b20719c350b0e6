/*
 * Pairs a numeric key with a type name for a constant type record; both constructors only store
 * values, so a default instance has key 0 and a null name.
 */
namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///常量信息,存放类型对应的数据表
    ///</summary>
    public class TypeInfo
    {
        int st_id;
        string st_name;

        ///<summary>
        ///新加载的类型实例
        ///</summary>
        public TypeInfo()
        {
        }

        ///<summary>
        ///带参的默认类型实例
        ///</summary>
        public TypeInfo(int st_id, string st_name)
        {
            this.st_id = st_id;
            this.st_name = st_name;
        }

        ///<summary>
        ///常量信息主键
        ///</summary>
        public int St_ID
        {
            get { return (this.st_id); }
            set { this.st_id = value; }
        }

        ///<summary>
        ///常量信息类型
        ///</summary>
        public string St_Name
        {
            get { return (this.st_name); }
            set { this.st_name = value; }
        }
    }
}
