/*
 * Lets the user load table columns through the SelectTable dialog into a grid, tick which columns
 * are input or output parameters, and produce a SQL statement of the kind chosen with GetSqlType.
 * One list, currentdbs, backs the grid and is indexed by grid row, so row i of dgvTable must
 * describe currentdbs[i]. The generate button writes the statement into TxtSQL and, when a handler
 * is attached to mysenddate, sends it the ticked input columns converted to parameter info.
 * ProcInputPara, ProcOutputPara and SqlText give the same selections and text to callers
 * afterwards.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.CenterControl;
using CYSAREX.GenCode.CenterControl.Gen;

namespace GenCode.Contorl
{
    /// <summary>
    /// sql 语句生成
    /// </summary>
    public partial class SQLColumns : UserControl
    {
        public event SendData mysenddate;

        /// <summary>
        /// Starts as Insert, so the generate button builds an insert statement until GetSqlType
        /// picks another kind.
        /// </summary>
        ProcType currentproctype = ProcType.Insert;
        /// <summary>
        /// Starts empty, matching the empty grid, and is replaced whole each time a table is
        /// picked.
        /// </summary>
        IList<DBInfo> currentdbs = new List<DBInfo>();
        public SQLColumns()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 添加数据库表
        /// </summary>
        private void BtnNewTab_Click(object sender, EventArgs e)
        {
            SelectTable mySelectcr = new SelectTable();
            mySelectcr.ShowDialog();
            // The grid and currentdbs get the same list, which keeps row index and list index
            // aligned for the parameter loops below.
            dgvTable.DataSource = mySelectcr.SelectColumns;
            currentdbs = mySelectcr.SelectColumns;
            mySelectcr.Dispose();
        }

        private void SQLColumns_Load(object sender, EventArgs e)
        {
            // Keeps only the designer's columns; bound values reach them through each column's
            // DataPropertyName, while the input and output check columns are unbound and hold only
            // what the user ticks.
            dgvTable.AutoGenerateColumns = false;
        }

        /// <summary>
        /// 生成SQL语句
        /// </summary>
        private void BtnSQL_Click(object sender, EventArgs e)
        {
            GenCodeDal dal = new GenCodeDal();
            string sqltext = "";
            // Seleteall and SelectTop share one builder; any other ProcType value yields a fixed
            // placeholder text instead of SQL.
            switch (currentproctype)
            {
                case CYSAREX.GenCode.Model.ProcType.Seleteall: //生成查询的语句
                case CYSAREX.GenCode.Model.ProcType.SelectTop:
                    sqltext = SqlMaker.Sql_of_select(currentdbs);
                    break;
                case CYSAREX.GenCode.Model.ProcType.SelectByParam:
                    sqltext = SqlMaker.Sql_of_select_by_pk(currentdbs);
                    break;
                case CYSAREX.GenCode.Model.ProcType.Insert:
                    sqltext = SqlMaker.Sql_of_insert(currentdbs);
                    break;
                case CYSAREX.GenCode.Model.ProcType.Delete:
                    sqltext = SqlMaker.Sql_of_delete(currentdbs);
                    break;
                case CYSAREX.GenCode.Model.ProcType.Update:
                    sqltext = SqlMaker.Sql_of_update(currentdbs);
                    break;
                default:
                    sqltext = "out of service!";
                    break;
            }
            TxtSQL.Text = sqltext;
            if (mysenddate != null)    //引发初始化参数事情
            {
                IList<DBInfo> DBinto = new List<DBInfo>();
                for (int i = 0; i < dgvTable.Rows.Count; i++)
                {
                    // Cell 4 is the Input check column; EditedFormattedValue also counts a tick
                    // not yet committed, such as a box the user has just clicked.
                    if ((bool)dgvTable.Rows[i].Cells[4].EditedFormattedValue)//是输入参数
                    {
                        DBInfo mydbinfo = currentdbs[i];
                        DBinto.Add(mydbinfo);
                    }
                }
                mysenddate(ModelConvert.ConvertToParamterInfo(DBinto));
            }
        }

        /// <summary>
        /// 获得存储过程的输入参数
        /// </summary>
        public IList<ParamterInfo> ProcInputPara
        {
            get
            {
                IList<ParamterInfo> rightlist = new List<ParamterInfo>();
                IList<DBInfo> DBinto = new List<DBInfo>();
                for (int i = 0; i < dgvTable.Rows.Count; i++)
                {
                    if ((bool)dgvTable.Rows[i].Cells[4].EditedFormattedValue)//是输入参数
                    {
                        DBInfo mydbinfo = currentdbs[i];
                        DBinto.Add(mydbinfo);
                    }
                }
                rightlist = ModelConvert.ConvertToParamterInfo(DBinto);
                return rightlist;
            }
        }

        public IList<DBInfo> ProcOutputPara
        {
            get
            {
                IList<DBInfo> result = new List<DBInfo>();
                for (int i = 0; i < dgvTable.Rows.Count; i++)
                {
                    // Cell 5 is the output check column; unlike the input list, these rows are
                    // returned as DBInfo without conversion.
                    if ((bool)dgvTable.Rows[i].Cells[5].EditedFormattedValue)//是输出参数
                    {
                        DBInfo mydbinfo = currentdbs[i];
                        result.Add(mydbinfo);
                    }
                }
                return result;
            }
        }

        public void GetSqlType(ProcType myproctype)
        {
            currentproctype = myproctype;
        }

        public string SqlText
        {
            get
            {
                return TxtSQL.Text;
            }
        }
    }
}
