/*
 * Generates SQL Server stored-procedure scripts (insert, update, select-all, select-by-key and
 * delete) for one table, and writes them in that order into a single output file. Init picks the
 * table name and the first primary-key column. Each Make_ method appends one "CREATE PROCEDURE
 * P_<table>_<ACTION>" block ending in "GO". Each block builds its parameter, column and WHERE
 * lists in a single pass over the columns. sqpara turns one column into a typed parameter
 * declaration. Make_Delete is skipped when no primary key is found, and the other four blocks are
 * skipped only when the column list is empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYSAREX.GenCode.CenterControl.Interface;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.CenterControl.IO;
using CYSAREX.GenCode.CenterControl.Rule;
using System.Data;
using CYSAREX.GenCode.CenterControl.Tools;

namespace CYSAREX.GenCode.CenterControl.Gen
{
    public class GenServerSQL : Output
    {
        DBInfo mainDBinfo = null;
        NameContorl nc;
        IList<DBInfo> DBInfos;
        ClassWriter cw;
        /// <summary>
        /// Single file that receives all five procedures. Readthefile falls back to it when it is
        /// given an empty name.
        /// </summary>
        string _filename = "GenServerSQL_MyFileName.lxf";
        IList<DBInfo> _dbinfos;
        DataTable dtgender;

        string maintable = string.Empty, maintype = string.Empty, maincolumn = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbinfos">数据库列表信息</param>
        /// <param name="nc">名称管理器，对类名进行管理</param>
        public GenServerSQL (IList<DBInfo> dbinfos,NameContorl nc)
        {
            this._dbinfos=dbinfos;  
            this.nc=nc;//构造
            DBInfos=dbinfos;
            Init();
            cw=new ClassWriter (this._filename);//初始化类文件
        }
        private void Init()
        {
            dtgender = GenReader.GetGenTable();
            mainDBinfo = new DBInfo();
            // Unlike the model generators, this defaults the table name to the first column's
            // table, so procedure names still carry a table when no column is a primary key.
            maintable = _dbinfos.Count > 0 ? _dbinfos[0].Tablename : string.Empty;
            maintype = string.Empty;
            maincolumn = string.Empty;
            foreach (DBInfo info in _dbinfos )
            {
                // The first flagged column wins. Later key columns still reach the WHERE clauses,
                // because those are built from every PrimaryKey column and not from maincolumn.
                if (info.PrimaryKey)
                {
                    maintable = info.Tablename;
                    maintype = info.Type;
                    maincolumn = info.Column;
                    mainDBinfo = info;
                    break;
                }

            }

        }
        /// <summary>
        /// 生成存储过程
        /// </summary>
        public void Makethefile()
        {
            // Every procedure is appended to the same writer. The file is saved only by the Flush
            // and Close that follow, both of which run once, after the last block.
            Make_Insert();
            Make_Update();
            Make_Select_ALL();
            Make_Select_By_PK();
            Make_Delete();
            cw.Flush();//保存文件
            cw.Close();//关闭文件保存
        }
        public string Readthefile(string filename)
        {
            // An empty string selects the default output file. A null filename throws on .Length.
            ClassReader cr = new ClassReader(filename.Length == 0 ? _filename : filename);
            return cr.ReadAll();
        }
        void Make_Delete()
        {
            // Without a primary key there would be nothing to put after "WHERE", so the delete
            // procedure is left out entirely.
            if (_dbinfos.Count == 0 || maincolumn == string.Empty) return;
            cw.WriteFullLine();
            cw.WriteFullLine("-----***************************************-----");
            cw.WriteFullLine("--- 中文名称：删除列表信息");
            cw.WriteFullLine("--- 功能描述：删除列表信息");
            cw.WriteFullLine("--- 创建人：王明");
            cw.WriteFullLine("--- 创建时间：" + DateTime.Now.ToShortDateString() + "");
            cw.WriteFullLine("-----***************************************-----");
            cw.WriteFullLine("CREATE PROCEDURE P_" + maintable + "_DELETE"  );
            String sqlpk = "DELETE FROM " + maintable + " WHERE ";
            // Collects one "col = @col" condition per primary-key column. With keys Id and Code
            // this gives "Id = @Id AND Code = @Code".
            ListSeparator liswherepk = new ListSeparator(" AND ");
            ListSeparator lispara = new ListSeparator(",\n");

            for (int i = 0; i < _dbinfos.Count; i++)
            {

                if (_dbinfos[i].PrimaryKey)
                {
                    // Only key columns become parameters, because the delete needs nothing else.
                    lispara.Add(sqpara(_dbinfos[i]));
                    liswherepk.Add(_dbinfos[i].Column + " = @" + _dbinfos[i].Column);
                }
            }
            cw.WriteFullLine(lispara.ToString());
            cw.WriteFullLine("AS");
            cw.WriteFullLine(sqlpk + liswherepk.ToString());
            cw.WriteFullLine("GO");
            cw.WriteFullLine();
        }

        void Make_Select_By_PK()
        {
            // Unlike Make_Delete, this still runs without a primary key. In that case it has no
            // parameters and no WHERE clause.
            if (_dbinfos.Count == 0) return;
            cw.WriteFullLine();
            cw.WriteFullLine("-----***************************************-----");
            cw.WriteFullLine("--- 中文名称：根据主键查询信息");
            cw.WriteFullLine("--- 功能描述：根据主键查询信息");
            cw.WriteFullLine("--- 创建人：王明");
            cw.WriteFullLine("--- 创建时间：" + DateTime.Now.ToShortDateString() + "");
            cw.WriteFullLine("-----***************************************-----");
            cw.WriteFullLine("CREATE PROCEDURE P_" + maintable + "_SELECT_BY_PK");
            ListSeparator lis = new ListSeparator();
            ListSeparator liswherepk = new ListSeparator(" AND ");
            ListSeparator lispara = new ListSeparator(",\n");
            #region 查询列
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                lis.Add(_dbinfos[i].Column);
                // Every column is selected, but only key columns become parameters and conditions.
                if (_dbinfos[i].PrimaryKey)
                {
                    lispara.Add(sqpara(_dbinfos[i]));
                    liswherepk.Add(_dbinfos[i].Column + "=@" + _dbinfos[i].Column);
                }
            }
            #endregion
            cw.WriteFullLine(lispara.ToString ());
            cw.WriteFullLine("AS");
            cw.Write("SELECT  ");
            cw.AppendExpression(lis.ToString());
            cw.WriteFullLine();
            
            cw.Write(" FROM ");
            // FROM uses the table name of the first column, not maintable.
            cw.WriteFullLine( _dbinfos[0].Tablename);
            // The WHERE line is written only when at least one key condition exists.
            if (liswherepk.Count > 0)
            {
                cw.AppendExpression(" WHERE ");
                cw.WriteFullLine(liswherepk.ToString());
            }
            cw.WriteFullLine("GO");
            cw.WriteFullLine();
        }

        void Make_Select_ALL()
        {
            if (_dbinfos.Count == 0) return;
            cw.WriteFullLine();
            cw.WriteFullLine("-----***************************************-----");
            cw.WriteFullLine("--- 中文名称：查询所有信息");
            cw.WriteFullLine("--- 功能描述：查询所有信息");
            cw.WriteFullLine("--- 创建人：王明");
            cw.WriteFullLine("--- 创建时间：" + DateTime.Now.ToShortDateString() + "");
            cw.WriteFullLine("-----***************************************-----");
            // Takes no parameters and selects every column in list order.
            cw.WriteFullLine("CREATE PROCEDURE P_" + maintable + "_SELECT_ALL");
            cw.WriteFullLine("AS");
            cw.Write("SELECT  ");
            ListSeparator lis = new ListSeparator();
            ListSeparator liswherepk = new ListSeparator(" AND ");
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                lis.Add(_dbinfos[i].Column);
                if (_dbinfos[i].PrimaryKey)
                    liswherepk.Add(_dbinfos[i].Column + "=@" + _dbinfos[i].Column);
            }
            cw.AppendExpression(lis.ToString());
            cw.WriteFullLine();
            cw.Write(" FROM ");
            cw.WriteFullLine(_dbinfos[0].Tablename);
            cw.WriteFullLine("GO");
            cw.WriteFullLine();
        }

        void Make_Update()
        {
            if (_dbinfos.Count == 0) return;
            cw.WriteFullLine();
            cw.WriteFullLine("-----***************************************-----");
            cw.WriteFullLine("--- 中文名称：更新信息");
            cw.WriteFullLine("--- 功能描述：更新信息");
            cw.WriteFullLine("--- 创建人：王明");
            cw.WriteFullLine("--- 创建时间：" + DateTime.Now.ToShortDateString() + "");
            cw.WriteFullLine("-----***************************************-----");
            cw.WriteFullLine("CREATE PROCEDURE P_" + maintable + "_UPDATE");
            StringBuilder sbupdate = new StringBuilder();
            ListSeparator lissetwhere = new ListSeparator(",\n\t");
            ListSeparator liswherepk = new ListSeparator(" AND ");
            ListSeparator lispara = new ListSeparator(",\n");
            #region 添加添加主键属性
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                if (_dbinfos[i].PrimaryKey)
                {
                    liswherepk.Add(_dbinfos[i].Column + "=@" + _dbinfos[i].Column);
                }
                // SQL Server does not allow an identity column to be assigned in an UPDATE, so
                // such columns stay out of the SET list.
                if (!_dbinfos[i].Identity)
                    lissetwhere.Add(_dbinfos[i].Column + "=@" + _dbinfos[i].Column);
                lispara.Add(sqpara(_dbinfos[i]));
            }
            #endregion
            cw.WriteFullLine(lispara.ToString());
            cw.WriteFullLine("AS");
            cw.Write("UPDATE ");
            cw.WriteFullLine(_dbinfos[0].Tablename );
            cw.WriteFullLine("SET ");
            cw.Write("\t");
            cw.WriteFullLine(lissetwhere.ToString());
            sbupdate.Append (lissetwhere.ToString());
            // The WHERE clause is added only when key conditions exist. Without one, the procedure
            // updates every row.
            if (liswherepk.Count > 0)
            {
                cw.AppendExpression("\tWHERE ");
                cw.WriteFullLine(liswherepk.ToString());
            }
            cw.WriteFullLine("GO");
            cw.WriteFullLine();


        }

        /// <summary>
        /// Identity columns are excluded from the parameters, the column list and the values,
        /// because SQL Server generates their values.
        /// </summary>
        void Make_Insert()
        {
            if (_dbinfos.Count == 0) return;
            cw.WriteFullLine();
            cw.WriteFullLine("-----***************************************-----");
            cw.WriteFullLine("--- 中文名称：插入信息");
            cw.WriteFullLine("--- 功能描述：插入信息");
            cw.WriteFullLine("--- 创建人：王明");
            cw.WriteFullLine("--- 创建时间：" + DateTime.Now.ToShortDateString() + "");
            cw.WriteFullLine("-----***************************************-----");
            cw.WriteFullLine("CREATE PROCEDURE P_" + maintable +"_INSERT");
            System.Text.StringBuilder sbinsert = new StringBuilder();
            ListSeparator liscolumn = new ListSeparator();
            ListSeparator lispara = new ListSeparator();
            ListSeparator lissql = new ListSeparator(",\n");
            #region 添加属性
            for (int i = 0; i < _dbinfos.Count; i++)
            {
                if (_dbinfos[i].Identity) continue;
                liscolumn.Add(_dbinfos[i].Column);
                // Prefixing a char to a string concatenates them, so column Name gives "@Name".
                lispara.Add('@' + _dbinfos[i].Column);
                lissql.Add(sqpara(_dbinfos[i]));
            }
            #endregion
            #region 插入主信息
            cw.WriteFullLine(lissql.ToString());
            cw.WriteFullLine("AS");
            cw.Write("Insert Into");
            cw.AppendExpression(_dbinfos[0].Tablename);
            cw.AppendExpression("(");
            cw.AppendExpression(liscolumn.ToString());
            cw.WriteFullLine(")");

            cw.Write(" values(");
            cw.AppendExpression(lispara.ToString());
            cw.AppendExpression(")");
            #endregion
            cw.WriteFullLine();
            cw.WriteFullLine("GO");
            cw.WriteFullLine();

        }

        #region 得到参数
        string sqpara(DBInfo db)
        {
            string back = "@" + db.Column + " " + db.Type;

            // Types not listed here match no case and are returned without a suffix, the same as
            // the listed types that simply break.
            switch (db.Type)
            {
                case "image":
                case "text":
                case "ntext":
                    break;
                case "char":
                case "varchar":
                case "nchar":
                case "nvarchar":
                    back += "(" + db.Lenth + ")";
                    break;
                case "tinyint":
                case "smallint":
                case "int":
                case "bigint":
                    break;
                case "smalldatetime":
                case "datetime":
                    break;
                case "real":
                    break;
                case "decimal":
                case "numeric":
                    back += "(" + db.Precision + "," + db.Decimal_digits + ")";
                    break;
                case "money":
                case "smallmoney":
                    break;
                case "float":
                    break;
                case "bit":
                    break;
            }
            return back;
        }
        #endregion
    }
}
