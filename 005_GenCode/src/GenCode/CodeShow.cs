/*
 * Builds two navigation trees for the current project and fills code-generation panels from the
 * selected node. On load, trvDatabase lists the project's tables under the first of three root
 * nodes, and trvData lists saved models and DALs under its two roots. Each child node carries a
 * TwoID tag whose Flag tells the select handlers what kind of ID it holds. Selecting a table picks
 * a SQL Server or Access generator set from the project's database type and feeds one column list
 * and one naming object to all six panels. Selecting a saved model or DAL loads it by ID and shows
 * it on the Relation side, while the two outer tab controls are kept on the same page index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using CYSAREX.GenCode.Model;
using CYSAREX.GenCode.CenterControl;
using CYSAREX.GenCode.CenterControl.Rule;
namespace GenCode
{
    public partial class CodeShow : Form
    {
        /// <summary>
        /// Shared data-access helpers: CodeDal supplies tables, columns and models, GenDal the
        /// project's saved DAL rows.
        /// </summary>
        CYSAREX.GenCode.DAL.GenCodeDal CodeDal = new CYSAREX.GenCode.DAL.GenCodeDal();
        CYSAREX.GenCode.DAL.GenDalDal GenDal = new CYSAREX.GenCode.DAL.GenDalDal();
        public CodeShow()
        {
            InitializeComponent();
        }
        private void CodeShow_Load(object sender, EventArgs e)
        {
            //加载数据
            trvDatabase.Nodes.Add("表");
            trvDatabase.Nodes.Add("视图");
            trvDatabase.Nodes.Add("存储过程");
            //把表名称绑定到左侧树
            IList<TableInfo> Tables = CodeDal.GetTableByPID(MasterForms.MyProjectInfo.PID);
            TreeNode node;
            TwoID two;
            foreach (TableInfo tableinfo in Tables)
            {
                node = new TreeNode();
                node = trvDatabase.Nodes[0].Nodes.Add(tableinfo.T_name);
                two = new TwoID(1, tableinfo.T_id);
                node.Tag = two;//记录下该table的ID
            }
            trvDatabase.ExpandAll();////展开列表
            //建立关联代码节点
            trvData.Nodes.Add("Model");
            trvData.Nodes.Add("Dal");
            //把已经成功生成的代码生成关联 根据ModelID查找出来名称 添加进去
            IList<ModelInfo> Models = CodeDal.GetModelByPID(MasterForms.MyProjectInfo.PID);//获取该项目下的所有的Model
            DataView dv = GenDal.GetAllDalByProject(MasterForms.MyProjectInfo);//获取该项目下的所有的DAL
            foreach (ModelInfo info in Models)
            {
                node = new TreeNode();
                node = trvData.Nodes[0].Nodes.Add(info.ModelName);
                two = new TwoID(1, info.M_ID);
                node.Tag = two;
            }
            foreach (DataRowView info in dv)
            {
                node = new TreeNode();
                // The DAL view is read by position: column 1 becomes the node text and column 0 is
                // converted to the integer ID, so the column order returned by GetAllDalByProject
                // matters here.
                node.Text = info[1].ToString();
                two = new TwoID(2, Convert.ToInt32(info[0]));
                node.Tag = two;
                trvData.Nodes[1].Nodes.Add(node);
            }
            trvData.ExpandAll();//展开关联代码节点

        }
        private void trvDatabase_AfterSelect(object sender, TreeViewEventArgs e)
        {
            #region 先清空
            // Root nodes are recognised by their text because their Tag is null, and unboxing a
            // null Tag to TwoID would throw; a table named exactly like a root is skipped as well.
            if (trvDatabase.SelectedNode.Text != "表" && trvDatabase.SelectedNode.Text != "视图" && trvDatabase.SelectedNode.Text != "存储过程")
            {
                if (((TwoID)trvDatabase.SelectedNode.Tag).Flag == 1)//单表
                {
                    // The database type is matched case-insensitively against the enum names;
                    // MsSql and MsDataCenter share the SQL Server generators, and any other type
                    // leaves the panels unchanged.
                    if (MasterForms.MyProjectInfo.P_DBType.ToLower() == CodeDBType.MsSql.ToString().ToLower() ||
                        MasterForms.MyProjectInfo.P_DBType.ToLower() == CodeDBType.MsDataCenter.ToString().ToLower())
                    {
                        int T_id = ((TwoID)trvDatabase.SelectedNode.Tag).ID;
                        //生成Model层代码
                        IList<DBInfo> dbinfo = CodeDal.GetColumnsByTID(T_id);
                        //生成动态名称
                        NameContorl nctr = new NameContorl();
                        nctr.Project_Model = trvDatabase.SelectedNode.Text;//表名
                        nctr.Project_Namespace = MasterForms.MyNameSpace;//命名空间
                        nctr.IsExt = MasterForms.UseExt;
                        // All six panels receive the same dbinfo list and nctr object, so every
                        // tab shows code for the same table and naming settings.
                        modelS.GenSqlServerModelCode(dbinfo, nctr);

                        dalS.GenSqlserverDal(dbinfo, nctr);
                        idal1.GenSqlServerIDAL(dbinfo, nctr);
                        factory1.GenSqlServerFactory(dbinfo, nctr);
                        bll1.GenSqlServerBLL(dbinfo, nctr);
                        uSqlMaker1.GenSqlServerSQL(dbinfo, nctr);
                    }
                    else if (MasterForms.MyProjectInfo.P_DBType.ToLower() == CodeDBType.Access.ToString().ToLower())
                    {
                        //生成Model层代码
                        int T_id = ((TwoID)trvDatabase.SelectedNode.Tag).ID;
                        IList<DBInfo> dbinfo = CodeDal.GetColumnsByTID(T_id);
                        //生成动态名称
                        NameContorl nctr = new NameContorl();
                        nctr.Project_Model = trvDatabase.SelectedNode.Text;//表名
                        nctr.Project_Namespace = MasterForms.MyNameSpace;//命名空间
                        nctr.IsExt = MasterForms.UseExt;

                        modelS.GenAccessModelCode(dbinfo, nctr);

                        dalS.GenAccessDal(dbinfo, nctr);
                        idal1.GenAccessIDAL(dbinfo, nctr);
                        factory1.GenAccessFactory(dbinfo, nctr);
                        bll1.GenAccessBLL(dbinfo, nctr);
                        uSqlMaker1.GenAccessSQL(dbinfo, nctr);
                    }
                }
            }
            #endregion

        }
        /// <summary>
        /// 使用这个结构来传递节点的类型
        /// </summary>
        public struct TwoID
        {
            /// <summary>
            /// Flag is 1 for table and model nodes and 2 for DAL nodes; ID is the table, model or
            /// DAL key that matches the flag.
            /// </summary>
            public int Flag;
            public int ID;
            public TwoID(int f, int i)
            {
                Flag = f;
                ID = i;
            }
        }
        private void trvData_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The two root nodes are skipped by text, as in trvDatabase_AfterSelect, since only
            // their children carry a TwoID tag.
            if (trvData.SelectedNode.Text != "Model")
            {
                if (trvData.SelectedNode.Text != "Dal")
                {
                    TwoID t = (TwoID)trvData.SelectedNode.Tag;
                    if (t.Flag == 1)//是Model就赋值
                    {
                        ModelInfo model = CYSAREX.GenCode.DAL.GenModelDal.GetFullModelbyID(((TwoID)trvData.SelectedNode.Tag).ID);//得到选中节点的对象/包括表结构
                        // Page 0 of tabTopS holds modelR and page 1 holds dalR, so each branch
                        // brings its panel forward before filling it.
                        tabTopS.SelectedIndex = 0;//显示控件中的第几个TabPage
                        modelR.GenModeCode(model);
                    }
                    else if (t.Flag == 2)//是DAL
                    {
                        tabTopR.SelectedIndex = 2;
                        DalInfo dal = CYSAREX.GenCode.DAL.GenDalDal.GetFullDalByPK(((TwoID)trvData.SelectedNode.Tag).ID);
                        tabTopS.SelectedIndex = 1;
                        dalR.GenDal(dal);
                    }
                }
            }
        }

        private void tabTree_SelectedIndexChanged(object sender, EventArgs e)
        {
            // tabTree and tabBottom both have a Single and a Relation page in the same order, so
            // copying the index keeps the chosen tree and its output panels together; the handler
            // below mirrors this the other way.
            tabBottom.SelectedIndex = tabTree.SelectedIndex;
        }

        private void tabBottom_SelectedIndexChanged(object sender, EventArgs e)
        {
            tabTree.SelectedIndex = tabBottom.SelectedIndex;
        }
    }
}
