namespace CYSAREX.GenCode.Model
{
    ///<summary>
    ///列表项对象,包含显示文本和值
    ///</summary>
    public class ListItem
    {
        string strItemValue;
        string strItemText;

        ///<summary>
        ///无参构造函数
        ///</summary>
        public ListItem()
        {

        }

        ///<summary>
        ///带参的构造函数
        ///</summary>
        ///<param name="strText">前台显示</param>
        ///<param name="strValue">值类型</param>
        public ListItem(string strText, string strValue)
        {
            // Arguments are text first, value second; both are strings, so swapping them at a call
            // site compiles and silently swaps display and value.
            strItemValue = strValue;
            strItemText = strText;
        }

        ///<summary>
        ///值类
        ///</summary>
        public string ItemValue
        {
            get { return (this.strItemValue); }
            set { this.strItemValue = value; }
        }

        ///<summary>
        ///前台显示
        ///</summary>
        public string ItemText
        {
            get { return (this.strItemText); }
            set { this.strItemText = value; }
        }

        ///<summary>
        ///返回前台显示内容
        ///</summary>
        public override string ToString()
        {
            // List controls show this text; it is null when the parameterless constructor is used
            // and ItemText is never set.
            return ItemText;
        }
    }
}
