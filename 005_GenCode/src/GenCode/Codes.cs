/*
 * Windows form that drives a code generator through four tabs. Connecting stores credentials in
 * the static GlobeDB, lists databases and keeps a DBsetting in MySetting. Choosing a database
 * loads its tables, and choosing a table loads its column metadata into the grid. Setting names
 * copies the checked rows into dblist and fills ncInfo, which every generator button then reads to
 * show output in rtbCodes. Steps must run in that order: MySetting is only built on connect, and
 * dblist stays empty until the naming step runs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using CYSAREX.GenCode.CenterControl.Interface;
using CYSAREX.GenCode.CenterControl.Rule;
using CYSAREX.GenCode.CenterControl.Gen;
using CYSAREX.GenCode.Model;

namespace GenCode
{
    public class Codes : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ComboBox ddlServer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.ComboBox cboTable;
        private System.Windows.Forms.ComboBox cboDataBase;
        private System.Windows.Forms.Button btnConn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPassWord;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnReSet;
        private System.Windows.Forms.Button btnSetName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtClassName;
        private System.Windows.Forms.TextBox txtNameSpace;
        private System.Windows.Forms.DataGridView dgvColumnS;
        private System.Windows.Forms.DataGridViewCheckBoxColumn beshow;
        private System.Windows.Forms.DataGridViewTextBoxColumn showname;
        private System.Windows.Forms.DataGridViewComboBoxColumn UItype;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tablename2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ckNum;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ckEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn Colid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Identity;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CanNull;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Precision;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnPClsCode;
        private System.Windows.Forms.Button btnPclsAdd;
        private System.Windows.Forms.Button btnPEdit;
        private System.Windows.Forms.Button btnFaceAdd;
        private System.Windows.Forms.Button btnFaceAll;
        private System.Windows.Forms.Button btnBLL;
        private System.Windows.Forms.Button btnFactory;
        private System.Windows.Forms.Button btnSQLServerDAL;
        private System.Windows.Forms.Button btnIDAL;
        private System.Windows.Forms.Button btnUtoO;
        private System.Windows.Forms.Button btnToUi;
        private System.Windows.Forms.Button btnNback;
        private System.Windows.Forms.Button btnModel;
        private System.Windows.Forms.RichTextBox rtbCodes;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button btnClearPro;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnBModel;
        private System.Windows.Forms.Button btnFilepath;
        private System.Windows.Forms.TextBox txtFilePath;
        /// <summary>
        /// Built by btnConn_Click from the entered credentials, with empty database and table
        /// names; the selection handlers later fill Strcurrentdb and Strcurrenttable so the
        /// metadata queries know what to read.
        /// </summary>
        public DBsetting MySetting;
        protected string selectTable;
        protected string selectDataBase;

        /// <summary>
        /// Namespace and class name handed to every generator; filled only by btnSetName_Click.
        /// </summary>
        private NameContorl ncInfo = new NameContorl();
        /// <summary>
        /// Columns chosen in the grid for generation; cleared and refilled on each naming step, and
        /// read by every generate button.
        /// </summary>
        private IList<DBInfo> dblist = new List<DBInfo>();
        /// <summary>
        /// 构造函数
        /// </summary>
        public Codes()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        #region 构造窗体
        /// <summary>
        /// 设计器生成的代码
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ddlServer = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.cboTable = new System.Windows.Forms.ComboBox();
            this.cboDataBase = new System.Windows.Forms.ComboBox();
            this.btnConn = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPassWord = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnReSet = new System.Windows.Forms.Button();
            this.btnSetName = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtClassName = new System.Windows.Forms.TextBox();
            this.txtNameSpace = new System.Windows.Forms.TextBox();
            this.dgvColumnS = new System.Windows.Forms.DataGridView();
            this.beshow = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.showname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UItype = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Tablename2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ckNum = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ckEmail = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Colid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Identity = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CanNull = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Precision = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnPClsCode = new System.Windows.Forms.Button();
            this.btnPclsAdd = new System.Windows.Forms.Button();
            this.btnPEdit = new System.Windows.Forms.Button();
            this.btnFaceAdd = new System.Windows.Forms.Button();
            this.btnFaceAll = new System.Windows.Forms.Button();
            this.btnBLL = new System.Windows.Forms.Button();
            this.btnFactory = new System.Windows.Forms.Button();
            this.btnSQLServerDAL = new System.Windows.Forms.Button();
            this.btnIDAL = new System.Windows.Forms.Button();
            this.btnUtoO = new System.Windows.Forms.Button();
            this.btnToUi = new System.Windows.Forms.Button();
            this.btnNback = new System.Windows.Forms.Button();
            this.btnModel = new System.Windows.Forms.Button();
            this.rtbCodes = new System.Windows.Forms.RichTextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.btnClearPro = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnBModel = new System.Windows.Forms.Button();
            this.btnFilepath = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.tabControlMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumnS)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlMain.Controls.Add(this.tabPage1);
            this.tabControlMain.Controls.Add(this.tabPage2);
            this.tabControlMain.Controls.Add(this.tabPage3);
            this.tabControlMain.Controls.Add(this.tabPage4);
            this.tabControlMain.Location = new System.Drawing.Point(7, 8);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(737, 366);
            this.tabControlMain.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ddlServer);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.btnSetting);
            this.tabPage1.Controls.Add(this.cboTable);
            this.tabPage1.Controls.Add(this.cboDataBase);
            this.tabPage1.Controls.Add(this.btnConn);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.txtPassWord);
            this.tabPage1.Controls.Add(this.txtUser);
            this.tabPage1.Controls.Add(this.txtServer);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(729, 341);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "数据库设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // ddlServer
            // 
            this.ddlServer.FormattingEnabled = true;
            this.ddlServer.Items.AddRange(new object[] {
            "2000",
            "2005"});
            this.ddlServer.Location = new System.Drawing.Point(94, 24);
            this.ddlServer.Name = "ddlServer";
            this.ddlServer.Size = new System.Drawing.Size(100, 20);
            this.ddlServer.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(47, 181);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "表";
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(498, 274);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(57, 23);
            this.btnSetting.TabIndex = 6;
            this.btnSetting.Text = "设置";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // cboTable
            // 
            this.cboTable.FormattingEnabled = true;
            this.cboTable.Location = new System.Drawing.Point(94, 178);
            this.cboTable.Name = "cboTable";
            this.cboTable.Size = new System.Drawing.Size(206, 20);
            this.cboTable.TabIndex = 5;
            // 
            // cboDataBase
            // 
            this.cboDataBase.FormattingEnabled = true;
            this.cboDataBase.Location = new System.Drawing.Point(94, 121);
            this.cboDataBase.Name = "cboDataBase";
            this.cboDataBase.Size = new System.Drawing.Size(206, 20);
            this.cboDataBase.TabIndex = 3;
            this.cboDataBase.SelectedIndexChanged += new System.EventHandler(this.cboDataBase_SelectedIndexChanged);
            // 
            // btnConn
            // 
            this.btnConn.Location = new System.Drawing.Point(526, 62);
            this.btnConn.Name = "btnConn";
            this.btnConn.Size = new System.Drawing.Size(57, 23);
            this.btnConn.TabIndex = 2;
            this.btnConn.Text = "连接";
            this.btnConn.UseVisualStyleBackColor = true;
            this.btnConn.Click += new System.EventHandler(this.btnConn_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(364, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "密码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(207, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "用户名";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(47, 124);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "数据库";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(47, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "服务器类型";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "服务器";
            // 
            // txtPassWord
            // 
            this.txtPassWord.Location = new System.Drawing.Point(411, 64);
            this.txtPassWord.Name = "txtPassWord";
            this.txtPassWord.PasswordChar = '*';
            this.txtPassWord.Size = new System.Drawing.Size(100, 21);
            this.txtPassWord.TabIndex = 0;
            this.txtPassWord.Text = "YOUR_PASSWORD";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(254, 64);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(100, 21);
            this.txtUser.TabIndex = 0;
            this.txtUser.Text = "sa";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(94, 64);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(100, 21);
            this.txtServer.TabIndex = 0;
            this.txtServer.Text = "192.168.1.1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnReSet);
            this.tabPage2.Controls.Add(this.btnSetName);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.txtClassName);
            this.tabPage2.Controls.Add(this.txtNameSpace);
            this.tabPage2.Controls.Add(this.dgvColumnS);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(729, 341);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "制定字段";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(26, 261);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(122, 23);
            this.btnReSet.TabIndex = 6;
            this.btnReSet.Text = "置为默认设置";
            this.btnReSet.UseVisualStyleBackColor = true;
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnSetName
            // 
            this.btnSetName.Location = new System.Drawing.Point(545, 265);
            this.btnSetName.Name = "btnSetName";
            this.btnSetName.Size = new System.Drawing.Size(75, 23);
            this.btnSetName.TabIndex = 5;
            this.btnSetName.Text = "设定";
            this.btnSetName.UseVisualStyleBackColor = true;
            this.btnSetName.Click += new System.EventHandler(this.btnSetName_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(352, 265);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 4;
            this.label8.Text = "类名";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(174, 266);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "命名空间";
            // 
            // txtClassName
            // 
            this.txtClassName.Location = new System.Drawing.Point(399, 262);
            this.txtClassName.Name = "txtClassName";
            this.txtClassName.Size = new System.Drawing.Size(100, 21);
            this.txtClassName.TabIndex = 3;
            // 
            // txtNameSpace
            // 
            this.txtNameSpace.Location = new System.Drawing.Point(227, 262);
            this.txtNameSpace.Name = "txtNameSpace";
            this.txtNameSpace.Size = new System.Drawing.Size(100, 21);
            this.txtNameSpace.TabIndex = 2;
            // 
            // dgvColumnS
            // 
            this.dgvColumnS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvColumnS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.beshow,
            this.showname,
            this.UItype,
            this.Tablename2,
            this.ckNum,
            this.ckEmail,
            this.Column,
            this.Colid,
            this.Column2,
            this.Identity,
            this.Column1,
            this.CanNull,
            this.Column3,
            this.Precision,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Description});
            this.dgvColumnS.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvColumnS.Location = new System.Drawing.Point(3, 3);
            this.dgvColumnS.Name = "dgvColumnS";
            this.dgvColumnS.RowTemplate.Height = 23;
            this.dgvColumnS.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvColumnS.Size = new System.Drawing.Size(723, 227);
            this.dgvColumnS.TabIndex = 1;
            // 
            // beshow
            // 
            this.beshow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.beshow.DataPropertyName = "IsShow";
            this.beshow.FalseValue = "false";
            this.beshow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.beshow.HeaderText = "产生";
            this.beshow.Name = "beshow";
            this.beshow.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.beshow.TrueValue = "true";
            this.beshow.Width = 21;
            // 
            // showname
            // 
            this.showname.DataPropertyName = "ShowName";
            this.showname.HeaderText = "显示";
            this.showname.Name = "showname";
            // 
            // UItype
            // 
            this.UItype.DataPropertyName = "UItype";
            this.UItype.HeaderText = "UI类型";
            this.UItype.Items.AddRange(new object[] {
            "TextBox",
            "DropDownList",
            "Label",
            "PassWord",
            "TextArea",
            "CheckBox",
            "InputCalendar",
            "HiddenField",
            "FreeTextBox"});
            this.UItype.Name = "UItype";
            this.UItype.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.UItype.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Tablename2
            // 
            this.Tablename2.DataPropertyName = "Tablename";
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.Tablename2.DefaultCellStyle = dataGridViewCellStyle7;
            this.Tablename2.HeaderText = "表名";
            this.Tablename2.Name = "Tablename2";
            this.Tablename2.Visible = false;
            this.Tablename2.Width = 50;
            // 
            // ckNum
            // 
            this.ckNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.ckNum.DataPropertyName = "CkNum";
            this.ckNum.HeaderText = "数字";
            this.ckNum.Name = "ckNum";
            this.ckNum.Width = 21;
            // 
            // ckEmail
            // 
            this.ckEmail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            this.ckEmail.DataPropertyName = "CkEmail";
            this.ckEmail.HeaderText = "邮箱";
            this.ckEmail.Name = "ckEmail";
            this.ckEmail.Width = 21;
            // 
            // Column
            // 
            this.Column.DataPropertyName = "Column";
            this.Column.HeaderText = "列名";
            this.Column.Name = "Column";
            this.Column.ReadOnly = true;
            // 
            // Colid
            // 
            this.Colid.DataPropertyName = "Colid";
            this.Colid.HeaderText = "列序号";
            this.Colid.Name = "Colid";
            this.Colid.ReadOnly = true;
            this.Colid.Width = 30;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Type";
            this.Column2.HeaderText = "类型";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 50;
            // 
            // Identity
            // 
            this.Identity.DataPropertyName = "Identity";
            this.Identity.HeaderText = "索引";
            this.Identity.Name = "Identity";
            this.Identity.ReadOnly = true;
            this.Identity.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Identity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Identity.Width = 21;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "PrimaryKey";
            this.Column1.HeaderText = "主键";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column1.Width = 21;
            // 
            // CanNull
            // 
            this.CanNull.DataPropertyName = "CanNull";
            this.CanNull.FalseValue = "0";
            this.CanNull.HeaderText = "可空";
            this.CanNull.Name = "CanNull";
            this.CanNull.ReadOnly = true;
            this.CanNull.TrueValue = "1";
            this.CanNull.Width = 21;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Lenth";
            this.Column3.HeaderText = "长度";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 30;
            // 
            // Precision
            // 
            this.Precision.DataPropertyName = "Precision";
            this.Precision.HeaderText = "精度";
            this.Precision.Name = "Precision";
            this.Precision.ReadOnly = true;
            this.Precision.Width = 21;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "Decimal_digits";
            this.Column4.HeaderText = "位数";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 30;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "DefaultValue";
            this.Column5.HeaderText = "默认值";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 21;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "ForeignKey";
            this.Column6.HeaderText = "外键";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 21;
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            this.Description.HeaderText = "描述";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnPClsCode);
            this.tabPage3.Controls.Add(this.btnPclsAdd);
            this.tabPage3.Controls.Add(this.btnPEdit);
            this.tabPage3.Controls.Add(this.btnFaceAdd);
            this.tabPage3.Controls.Add(this.btnFaceAll);
            this.tabPage3.Controls.Add(this.btnBLL);
            this.tabPage3.Controls.Add(this.btnFactory);
            this.tabPage3.Controls.Add(this.btnSQLServerDAL);
            this.tabPage3.Controls.Add(this.btnIDAL);
            this.tabPage3.Controls.Add(this.btnUtoO);
            this.tabPage3.Controls.Add(this.btnToUi);
            this.tabPage3.Controls.Add(this.btnNback);
            this.tabPage3.Controls.Add(this.btnModel);
            this.tabPage3.Controls.Add(this.rtbCodes);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(729, 341);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "基类生成";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnPClsCode
            // 
            this.btnPClsCode.Location = new System.Drawing.Point(135, 67);
            this.btnPClsCode.Name = "btnPClsCode";
            this.btnPClsCode.Size = new System.Drawing.Size(75, 23);
            this.btnPClsCode.TabIndex = 2;
            this.btnPClsCode.Text = "编辑页代码";
            this.btnPClsCode.UseVisualStyleBackColor = true;
            // 
            // btnPclsAdd
            // 
            this.btnPclsAdd.Location = new System.Drawing.Point(522, 4);
            this.btnPclsAdd.Name = "btnPclsAdd";
            this.btnPclsAdd.Size = new System.Drawing.Size(75, 23);
            this.btnPclsAdd.TabIndex = 2;
            this.btnPclsAdd.Text = "插入页代码";
            this.btnPclsAdd.UseVisualStyleBackColor = true;
            this.btnPclsAdd.Click += new System.EventHandler(this.btnPclsAdd_Click);
            // 
            // btnPEdit
            // 
            this.btnPEdit.Location = new System.Drawing.Point(36, 67);
            this.btnPEdit.Name = "btnPEdit";
            this.btnPEdit.Size = new System.Drawing.Size(75, 23);
            this.btnPEdit.TabIndex = 2;
            this.btnPEdit.Text = "编辑页面";
            this.btnPEdit.UseVisualStyleBackColor = true;
            // 
            // btnFaceAdd
            // 
            this.btnFaceAdd.Location = new System.Drawing.Point(432, 3);
            this.btnFaceAdd.Name = "btnFaceAdd";
            this.btnFaceAdd.Size = new System.Drawing.Size(75, 23);
            this.btnFaceAdd.TabIndex = 2;
            this.btnFaceAdd.Text = "FaceAdd";
            this.btnFaceAdd.UseVisualStyleBackColor = true;
            // 
            // btnFaceAll
            // 
            this.btnFaceAll.Location = new System.Drawing.Point(333, 4);
            this.btnFaceAll.Name = "btnFaceAll";
            this.btnFaceAll.Size = new System.Drawing.Size(75, 23);
            this.btnFaceAll.TabIndex = 2;
            this.btnFaceAll.Text = "FaceAll";
            this.btnFaceAll.UseVisualStyleBackColor = true;
            // 
            // btnBLL
            // 
            this.btnBLL.Location = new System.Drawing.Point(432, 28);
            this.btnBLL.Name = "btnBLL";
            this.btnBLL.Size = new System.Drawing.Size(75, 23);
            this.btnBLL.TabIndex = 1;
            this.btnBLL.Text = "*BLL.cs";
            this.btnBLL.UseVisualStyleBackColor = true;
            this.btnBLL.Click += new System.EventHandler(this.btnBLL_Click);
            // 
            // btnFactory
            // 
            this.btnFactory.Location = new System.Drawing.Point(333, 28);
            this.btnFactory.Name = "btnFactory";
            this.btnFactory.Size = new System.Drawing.Size(75, 23);
            this.btnFactory.TabIndex = 1;
            this.btnFactory.Text = "*Factory.cs";
            this.btnFactory.UseVisualStyleBackColor = true;
            // 
            // btnSQLServerDAL
            // 
            this.btnSQLServerDAL.Location = new System.Drawing.Point(234, 28);
            this.btnSQLServerDAL.Name = "btnSQLServerDAL";
            this.btnSQLServerDAL.Size = new System.Drawing.Size(75, 23);
            this.btnSQLServerDAL.TabIndex = 1;
            this.btnSQLServerDAL.Text = "*SQLServerDAL.cs";
            this.btnSQLServerDAL.UseVisualStyleBackColor = true;
            this.btnSQLServerDAL.Click += new System.EventHandler(this.btnSQLServerDAL_Click);
            // 
            // btnIDAL
            // 
            this.btnIDAL.Location = new System.Drawing.Point(135, 28);
            this.btnIDAL.Name = "btnIDAL";
            this.btnIDAL.Size = new System.Drawing.Size(75, 23);
            this.btnIDAL.TabIndex = 1;
            this.btnIDAL.Text = "*IDAL.cs";
            this.btnIDAL.UseVisualStyleBackColor = true;
            this.btnIDAL.Click += new System.EventHandler(this.btnIDAL_Click);
            // 
            // btnUtoO
            // 
            this.btnUtoO.Location = new System.Drawing.Point(234, 3);
            this.btnUtoO.Name = "btnUtoO";
            this.btnUtoO.Size = new System.Drawing.Size(75, 23);
            this.btnUtoO.TabIndex = 1;
            this.btnUtoO.Text = "UItoObj";
            this.btnUtoO.UseVisualStyleBackColor = true;
            // 
            // btnToUi
            // 
            this.btnToUi.Location = new System.Drawing.Point(135, 3);
            this.btnToUi.Name = "btnToUi";
            this.btnToUi.Size = new System.Drawing.Size(75, 23);
            this.btnToUi.TabIndex = 1;
            this.btnToUi.Text = "ToUI";
            this.btnToUi.UseVisualStyleBackColor = true;
            // 
            // btnNback
            // 
            this.btnNback.Location = new System.Drawing.Point(36, 3);
            this.btnNback.Name = "btnNback";
            this.btnNback.Size = new System.Drawing.Size(75, 23);
            this.btnNback.TabIndex = 1;
            this.btnNback.Text = "新网站后台";
            this.btnNback.UseVisualStyleBackColor = true;
            this.btnNback.Click += new System.EventHandler(this.btnNback_Click);
            // 
            // btnModel
            // 
            this.btnModel.Location = new System.Drawing.Point(36, 28);
            this.btnModel.Name = "btnModel";
            this.btnModel.Size = new System.Drawing.Size(75, 23);
            this.btnModel.TabIndex = 1;
            this.btnModel.Text = "*Model.cs";
            this.btnModel.UseVisualStyleBackColor = true;
            this.btnModel.Click += new System.EventHandler(this.btnModel_Click);
            // 
            // rtbCodes
            // 
            this.rtbCodes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbCodes.Location = new System.Drawing.Point(3, 113);
            this.rtbCodes.Name = "rtbCodes";
            this.rtbCodes.Size = new System.Drawing.Size(723, 225);
            this.rtbCodes.TabIndex = 0;
            this.rtbCodes.Text = "";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.btnClearPro);
            this.tabPage4.Controls.Add(this.progressBar1);
            this.tabPage4.Controls.Add(this.btnBModel);
            this.tabPage4.Controls.Add(this.btnFilepath);
            this.tabPage4.Controls.Add(this.txtFilePath);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(729, 341);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "模板";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // btnClearPro
            // 
            this.btnClearPro.Location = new System.Drawing.Point(268, 88);
            this.btnClearPro.Name = "btnClearPro";
            this.btnClearPro.Size = new System.Drawing.Size(75, 23);
            this.btnClearPro.TabIndex = 4;
            this.btnClearPro.Text = "清空项目";
            this.btnClearPro.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(49, 268);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(565, 23);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 3;
            // 
            // btnBModel
            // 
            this.btnBModel.Location = new System.Drawing.Point(115, 87);
            this.btnBModel.Name = "btnBModel";
            this.btnBModel.Size = new System.Drawing.Size(109, 23);
            this.btnBModel.TabIndex = 2;
            this.btnBModel.Text = "生成后台模板";
            this.btnBModel.UseVisualStyleBackColor = true;
            // 
            // btnFilepath
            // 
            this.btnFilepath.Location = new System.Drawing.Point(363, 34);
            this.btnFilepath.Name = "btnFilepath";
            this.btnFilepath.Size = new System.Drawing.Size(75, 23);
            this.btnFilepath.TabIndex = 1;
            this.btnFilepath.Text = "生成路径";
            this.btnFilepath.UseVisualStyleBackColor = true;
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(61, 36);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(284, 21);
            this.txtFilePath.TabIndex = 0;
            this.txtFilePath.Text = "C:\\Temp";
            // 
            // Codes
            // 
            this.ClientSize = new System.Drawing.Size(751, 382);
            this.Controls.Add(this.tabControlMain);
            this.Name = "Codes";
            this.tabControlMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvColumnS)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 查询并配置数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConn_Click(object sender, System.EventArgs e)
        {        
            // The three values are written to the shared GlobeDB before CreateUnSafeConnection is
            // called, and the DBsetting built on success reads them back from there.
            CYSAREX.GenCode.DBControl.GlobeDB.User = txtUser.Text;
            CYSAREX.GenCode.DBControl.GlobeDB.Pwd = txtPassWord.Text;
            CYSAREX.GenCode.DBControl.GlobeDB.Host = txtServer.Text;

            if (CYSAREX.GenCode.DBControl.GlobeDB.CreateUnSafeConnection())
            {
                // Database and table names start empty; cboDataBase_SelectedIndexChanged and
                // btnSetting_Click supply them later.
                DBsetting db = new DBsetting(CYSAREX.GenCode.DBControl.GlobeDB.Host, CYSAREX.GenCode.DBControl.GlobeDB.User, CYSAREX.GenCode.DBControl.GlobeDB.Pwd, "", "");
                cboDataBase.DataSource = CYSAREX.GenCode.DBControl.GlobeDB.GetAllDBS(db);
                // With both members set to "name", SelectedValue later yields the database name
                // itself, which the other handlers convert to a string.
                cboDataBase.DisplayMember = "name";
                cboDataBase.ValueMember = "name";

                MessageBox.Show("连接成功!");
                MySetting = db;
            }
            else
            {
                MessageBox.Show("连接失败,请重新连接");
            }
        }

        /// <summary>
        /// 表制定字段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when no table has been picked, so nothing is queried.
            if (cboTable.SelectedIndex == -1)
            {
                MessageBox.Show("您应该先选择表");
            }
            else
            {
                // The same table name goes to MySetting for the metadata query, to selectTable,
                // and below to the class name box as its default.
                MySetting.Strcurrenttable = cboTable.SelectedValue.ToString();
                selectTable = cboTable.SelectedValue.ToString();
                selectDataBase = cboDataBase.SelectedValue.ToString();
                IList<DBInfo> datalist;
                try
                {
                    
                   // The factory is chosen by the server type text in ddlServer ("2000" or
                   // "2005"). Any exception, including one from an empty server type selection,
                   // shows the message and returns with the grid unchanged.
                   datalist=CYSAREX.GenCode.DBControl.DBControlFactory.CreateNewDBC(ddlServer.SelectedItem.ToString()).GetAllDBInfos(MySetting);
                }
                catch
                {
                    MessageBox.Show("请确认您选择正确的数据库");
                    return;
                }
                // Turning off auto-generation keeps only the designer columns, each bound to a
                // DBInfo property through its DataPropertyName.
                dgvColumnS.AutoGenerateColumns = false;
                dgvColumnS.DataSource = datalist;
                // Index 1 is the field tab, where the user ticks columns and names the class.
                tabControlMain.SelectedIndex = 1;
                MessageBox.Show("设置成功");
                txtClassName.Text = cboTable.SelectedValue.ToString();
            }
        }

        /// <summary>
        /// 命名空间设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetName_Click(object sender, System.EventArgs e)
        {
            // Taken from the text boxes at click time, so edits made after this click are not seen
            // until it is pressed again.
            ncInfo.Project_Model = txtClassName.Text;
            ncInfo.Project_Namespace = txtNameSpace.Text;
            IList<DBInfo> datalist = (IList<DBInfo>)dgvColumnS.DataSource;
            // Cleared first so a repeated click replaces the selection rather than appending
            // duplicates.
            dblist.Clear();
            for (int i = 0; i < dgvColumnS.Rows.Count; i++)
            {
                // Row i is matched to datalist[i], relying on the grid rows following the bound
                // list's order.
                if ((bool)dgvColumnS.Rows[i].Cells["beshow"].Value)
                {
                    dblist.Add(datalist[i]);
                }
            }
            MessageBox.Show("命名空间设置成功");
            // Index 2 is the tab holding the generate buttons and the output box.
            tabControlMain.SelectedIndex = 2;
            rtbCodes.Clear();
        }

        /// <summary>
        /// 联动加载表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboDataBase_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboDataBase.SelectedIndex != 0)
            {
                // Stores the chosen database so GetAllTables here and GetAllDBInfos in
                // btnSetting_Click both query it.
                MySetting.Strcurrentdb = cboDataBase.SelectedValue.ToString();
                cboTable.DataSource = CYSAREX.GenCode.DBControl.GlobeDB.GetAllTables(MySetting);
                cboTable.DisplayMember = "name";
                cboTable.ValueMember = "name";
            }
        }

        /// <summary>
        /// 重置默认属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReSet_Click(object sender, System.EventArgs e)
        {

            // The data source is null until btnSetting_Click has bound column metadata, so the
            // reset does nothing before then.
            IList<DBInfo> datalist = (IList<DBInfo>)dgvColumnS.DataSource;
            if (datalist == null)
                return;

            foreach (DBInfo db in datalist)
            {
                // Identity columns always become HiddenField and skip the type rules below.
                if (db.Identity)
                {
                    db.UIType = "HiddenField";
                    continue;
                }

                // Type names are matched exactly. For example an "int" column only gets CkNum set
                // and keeps its UI type, while "nvarchar" falls to default and is left unchanged.
                switch (db.Type)
                {
                    case "datetime":
                    case "shortdatetime":
                        db.UIType = "InputCalendar";
                        break;
                    case "ntext":
                    case "text":
                        db.UIType = "TextArea";
                        break;
                    case "int":
                    case "bigint":
                        db.CkNum = true;
                        break;
                    default:
                        break;
                }
            }
            // The DBInfo objects were changed directly, so the grid is repainted to show the new
            // values.
            dgvColumnS.Refresh();
        }

        /// <summary>
        /// 生成Model层代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnModel_Click(object sender, System.EventArgs e)
        {
            // Makethefile runs first; the text shown is whatever Readthefile returns for this file
            // name, which has no folder.
            string oldfile = "genmodel.txt";
            Output outmodel = new GenModel(dblist, ncInfo);
            outmodel.Makethefile();
            rtbCodes.Text = outmodel.Readthefile(oldfile);
        }

        /// <summary>
        /// 生成SQLServerDAL层代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSQLServerDAL_Click(object sender, System.EventArgs e)
        {
            // The path is built from the class name box, e.g. class name "Orders" gives
            // "C:\Orders.cs"; the same path goes to the GenDAL constructor and to Readthefile.
            string oldfile = "C:\\" + txtClassName.Text + ".cs";
            Output outdal = new CYSAREX.GenCode.CenterControl.Gen.GenDAL(ncInfo, dblist, oldfile);
            outdal.Makethefile();
            rtbCodes.Text = outdal.Readthefile(oldfile);
        }

        private void btnNback_Click(object sender, EventArgs e)
        {


        }

        private void btnPclsAdd_Click(object sender, EventArgs e)
        {
            // One line of UI markup per selected column, in dblist order; an empty dblist leaves
            // the output box empty.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (DBInfo db in dblist)
            {
                sb.AppendLine(CYSAREX.GenCode.Dom.UIControl.ToUIString(db));
            }
            rtbCodes.Text = sb.ToString();
        }


        private void btnIDAL_Click(object sender, EventArgs e)
        {
            // The path is built as in btnSQLServerDAL_Click but is only passed to Readthefile, not
            // to the generator's constructor.
            string oldfile = "C:\\" + txtClassName.Text + ".cs";
            Output outIdal = new GenIDAL(dblist,ncInfo);
            outIdal.Makethefile();
            rtbCodes.Text = outIdal.Readthefile(oldfile);
        }


        private void btnBLL_Click(object sender, EventArgs e)
        {
             // Same pattern as btnIDAL_Click: generate from dblist and ncInfo, then display the
             // file read from the class-name path.
             string oldfile = "C:\\" + txtClassName.Text + ".cs";
             Output outBll = new GenBll(dblist, ncInfo);
             outBll.Makethefile();
             rtbCodes.Text = outBll.Readthefile(oldfile);
        }

        /// <summary>
        /// Only forwards to the base form's disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        
    }
}
