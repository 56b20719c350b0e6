/*
 * Writes generated C# source to a file with automatic indentation. The depth lives in a
 * StringBuilder holding one four-space unit per open block, and spaceString caches its text to
 * prefix each indented write. Opening calls write a line and "{" and deepen the indent;
 * WriteFinishFunction reduces it and writes the closer. Opens and closes must balance for the
 * output to nest correctly. Output is buffered until Flush or Close, and after Close the writer
 * takes no more writes.
 */
using System.Text;
using System.IO;

namespace CYSAREX.GenCode.CenterControl.IO
{   
    public class ClassWriter
    {

        private System.Text.Encoding cwencoding;
        private StreamWriter sw;
        private string indentChars = "    ";
        private string spaceString = string.Empty;
        private System.Text.StringBuilder sbspaceString = new System.Text.StringBuilder();
        public ClassWriter(string filename)
        {
            cwencoding = System.Text.Encoding.UTF8;
            // The file is truncated and written as UTF-8.
            sw = new StreamWriter(filename, false, cwencoding);
        }

        public ClassWriter(string filename, bool IsAppending, Encoding code)
        {
            cwencoding = code;
            sw = new StreamWriter(filename, IsAppending, code);
        }

        #region 缩进相关
        /// <summary>
        /// Gets or sets the current indent prefix, not the four-space unit. A value that is set
        /// lasts only until the next indent change, which rebuilds the prefix from the
        /// StringBuilder.
        /// </summary>
        public string IndentChars
        {
            get
            {
                return this.spaceString;
            }
            set
            {
               this.spaceString = value;
            }
        }
        #endregion

        #region 编写代码行

        private void _write(string strfunction)
        {
            sw.Write(strfunction);
        }

        private void _writeln(string strfunction)
        {
            sw.Write(spaceString);
            sw.WriteLine(strfunction);
        }

        #endregion

        #region 显示缓冲区
        public void Flush()
        {
            sw.Flush();
        }
        #endregion

        #region 关闭写入流
        public void Close()
        {
            sw.Close();
        }
        #endregion
        #region


        public static ClassWriter Create(string filename)
        {
            ClassWriter cw = new ClassWriter(filename);        
            return cw;
        }
        #endregion

        #region 输出操作

        #region 函数控制

        #region 输出
        /// <summary>
        /// 写一个函数的开始到大括号 输出
        /// </summary>
        public void WriteStartFunction(string strfunction)
        {

            WriteFullLine(strfunction);
            WriteFullLine("{");
            // The brace is written at the outer depth, and only the lines after it are indented.
            Indent_Increase();
        }
        /// <summary>
        /// 写函数开始
        /// </summary>
        public void WriteStartFunction_Begin(string exp)
        {
            // Writes the indent and the expression with no line ending, which leaves the line open
            // for Write or AppendExpression. WriteStartFunction_End then ends the line and opens
            // the block.
            WriteBegin(exp);
        }
        /// <summary>
        /// 结束函数开始行并写入大括号
        /// </summary>
        public void WriteStartFunction_End()
        {          
            WriteFullLine();       
            WriteFullLine("{");
            Indent_Increase();
        }
        public void WriteStartFunction_End(string exp)
        {
            Write(exp);
            WriteFullLine();
            WriteFullLine("{");
            Indent_Increase();
        }
        /// <summary>
        /// 写入成员函数的结束大括号
        /// </summary>
        public void WriteFinishFunction()
        {
            // The indent drops before the brace is written, so the closer lines up with its
            // opener.
            Indent_Decrease();
            WriteFullLine("}");
        }
        /// <summary>
        /// 写入成员函数的结束部分
        /// </summary>
        public void WriteFinishFunction(string exp)
        {
            // Like the closer above, but writes any text, such as "};" to end an array
            // initializer.
            Indent_Decrease();  
            WriteFullLine(exp);
        }
        #endregion
        #region 缩进控制
        /// <summary>
        /// 将代码缩进
        /// </summary>
        private void Indent_Increase()
        {
            // Each level appends one unit, so depth 2 gives eight spaces.
            spaceString = this.sbspaceString.Append(indentChars).ToString();
        }
        /// <summary>
        /// 将代码的缩进减小
        /// </summary>
        private void Indent_Decrease()
        {
            // At zero depth the call does nothing, so an extra closer stays at the left margin
            // instead of throwing.
            if (this.sbspaceString.Length > 0)
                spaceString = this.sbspaceString.Remove(sbspaceString.Length - indentChars.Length, indentChars.Length).ToString();
           
        }

        
        #endregion

        #endregion


        #region 语法块

        #region 整行语法块
        public void WriteFullLine(string exp)
        {
            sw.Write(spaceString);
            sw.WriteLine(exp);
        }

        public void WriteFullLine()
        {
            // Blank lines carry no indentation.
            sw.WriteLine();
        }
        /// <summary>
        /// 输出语法表达式的头上的空格缩进 
        /// </summary>
        public void WriteBegin()
        {
            sw.Write(spaceString);
          
        }

        public void WriteBegin(string exp)
        {
            sw.Write(spaceString);
            sw.Write(exp);
        }

        /// <summary>
        /// 语法表达式的结束分号";"
        /// </summary>
        public void WriteExpressionEnd()
        {
            // Ends the current line with a semicolon. It writes no indent, so it follows
            // WriteBegin or other partial writes.
            sw.WriteLine(';');
        }
        /// <summary>
        /// 语法表达式的追加
        /// </summary>
        public void AppendExpression(string exp)
        {
           AppendExpression(exp, true);
        }
        /// <summary>
        /// 语法表达式的追加
        /// </summary>
        public void AppendExpression(string exp, bool sep)
        {
            // With sep true a space separates the new piece from what is already on the line, e.g.
            // "int" then "x" gives "int x".
            if (sep)
                sw.Write(' ');       
            sw.Write(exp);
        }
        /// <summary>
        /// 输出语句的注释
        /// </summary>
        public void AppendComment(string exp)
        {
            sw.Write(spaceString);
            // The comment marker goes directly before the text, with no space between.
            sw.Write("//");
          
            sw.WriteLine(exp);
        }
        #endregion
        #region 组合语块块

        /// <summary>
        /// 写入语法表达式
        /// </summary>
        public void Write(string exp)
        {
            sw.Write(exp);
        }

        /// <summary>
        /// 语法表达式的开始字符
        /// </summary>
        public void BlockBegin()
        {
            sw.Write('(');            
        }
        /// <summary>
        ///  语法表达式的结束字符
        /// </summary>
        public void BlockEnd()
        {
            sw.Write(')');
        }
        #endregion
        #endregion
        #endregion

    }
}
