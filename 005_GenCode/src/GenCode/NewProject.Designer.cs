namespace GenCode
{
    partial class NewProject
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Lab_Head = new System.Windows.Forms.Label();
            this.TxtConninfo = new System.Windows.Forms.TextBox();
            this.GrbBasicinfo = new System.Windows.Forms.GroupBox();
            this.groupBoxDataBase = new System.Windows.Forms.GroupBox();
            this.BtnAddTable = new System.Windows.Forms.Button();
            this.BtnRemoveTable = new System.Windows.Forms.Button();
            this.Lab_DBTable = new System.Windows.Forms.Label();
            this.LstDBTable = new System.Windows.Forms.ListBox();
            this.Lab_MakeTable = new System.Windows.Forms.Label();
            this.LstMakeTable = new System.Windows.Forms.ListBox();
            this.TxtProjectContent = new System.Windows.Forms.TextBox();
            this.TxtProjectName = new System.Windows.Forms.TextBox();
            this.Lab_Content = new System.Windows.Forms.Label();
            this.Lab_ProjectName = new System.Windows.Forms.Label();
            this.BtnSelectDB = new System.Windows.Forms.Button();
            this.Lab_Db = new System.Windows.Forms.Label();
            this.BtnCreateProject = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.GrbBasicinfo.SuspendLayout();
            this.groupBoxDataBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // Lab_Head
            // 
            this.Lab_Head.AutoSize = true;
            this.Lab_Head.Font = new System.Drawing.Font("隶书", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lab_Head.Location = new System.Drawing.Point(215, 16);
            this.Lab_Head.Name = "Lab_Head";
            this.Lab_Head.Size = new System.Drawing.Size(142, 24);
            this.Lab_Head.TabIndex = 0;
            this.Lab_Head.Text = "新 建 项 目";
            // 
            // TxtConninfo
            // 
            this.TxtConninfo.Location = new System.Drawing.Point(132, 92);
            this.TxtConninfo.Name = "TxtConninfo";
            this.TxtConninfo.Size = new System.Drawing.Size(321, 21);
            this.TxtConninfo.TabIndex = 1;
            // 
            // GrbBasicinfo
            // 
            this.GrbBasicinfo.Controls.Add(this.groupBoxDataBase);
            this.GrbBasicinfo.Controls.Add(this.TxtProjectContent);
            this.GrbBasicinfo.Controls.Add(this.TxtProjectName);
            this.GrbBasicinfo.Controls.Add(this.Lab_Content);
            this.GrbBasicinfo.Controls.Add(this.Lab_ProjectName);
            this.GrbBasicinfo.Controls.Add(this.BtnSelectDB);
            this.GrbBasicinfo.Controls.Add(this.Lab_Db);
            this.GrbBasicinfo.Controls.Add(this.TxtConninfo);
            this.GrbBasicinfo.Location = new System.Drawing.Point(21, 55);
            this.GrbBasicinfo.Name = "GrbBasicinfo";
            this.GrbBasicinfo.Size = new System.Drawing.Size(523, 391);
            this.GrbBasicinfo.TabIndex = 3;
            this.GrbBasicinfo.TabStop = false;
            this.GrbBasicinfo.Text = "基本信息";
            // 
            // groupBoxDataBase
            // 
            this.groupBoxDataBase.Controls.Add(this.BtnAddTable);
            this.groupBoxDataBase.Controls.Add(this.BtnRemoveTable);
            this.groupBoxDataBase.Controls.Add(this.Lab_DBTable);
            this.groupBoxDataBase.Controls.Add(this.LstDBTable);
            this.groupBoxDataBase.Controls.Add(this.Lab_MakeTable);
            this.groupBoxDataBase.Controls.Add(this.LstMakeTable);
            this.groupBoxDataBase.Location = new System.Drawing.Point(21, 137);
            this.groupBoxDataBase.Name = "groupBoxDataBase";
            this.groupBoxDataBase.Size = new System.Drawing.Size(483, 243);
            this.groupBoxDataBase.TabIndex = 15;
            this.groupBoxDataBase.TabStop = false;
            this.groupBoxDataBase.Text = "数据表信息";
            // 
            // BtnAddTable
            // 
            this.BtnAddTable.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.BtnAddTable.Location = new System.Drawing.Point(209, 103);
            this.BtnAddTable.Name = "BtnAddTable";
            this.BtnAddTable.Size = new System.Drawing.Size(60, 23);
            this.BtnAddTable.TabIndex = 7;
            this.BtnAddTable.Text = ">>";
            this.BtnAddTable.UseVisualStyleBackColor = true;
            this.BtnAddTable.Click += new System.EventHandler(this.BtnAddTable_Click);
            // 
            // BtnRemoveTable
            // 
            this.BtnRemoveTable.Font = new System.Drawing.Font("Symbol", 9F, System.Drawing.FontStyle.Bold);
            this.BtnRemoveTable.Location = new System.Drawing.Point(209, 148);
            this.BtnRemoveTable.Name = "BtnRemoveTable";
            this.BtnRemoveTable.Size = new System.Drawing.Size(60, 23);
            this.BtnRemoveTable.TabIndex = 8;
            this.BtnRemoveTable.Text = "<<";
            this.BtnRemoveTable.UseVisualStyleBackColor = true;
            this.BtnRemoveTable.Click += new System.EventHandler(this.BtnRemoveTable_Click);
            // 
            // Lab_DBTable
            // 
            this.Lab_DBTable.AutoSize = true;
            this.Lab_DBTable.Location = new System.Drawing.Point(26, 26);
            this.Lab_DBTable.Name = "Lab_DBTable";
            this.Lab_DBTable.Size = new System.Drawing.Size(89, 12);
            this.Lab_DBTable.TabIndex = 9;
            this.Lab_DBTable.Text = "数据库所有表：";
            // 
            // LstDBTable
            // 
            this.LstDBTable.FormattingEnabled = true;
            this.LstDBTable.ItemHeight = 12;
            this.LstDBTable.Location = new System.Drawing.Point(24, 52);
            this.LstDBTable.Name = "LstDBTable";
            this.LstDBTable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.LstDBTable.Size = new System.Drawing.Size(154, 172);
            this.LstDBTable.TabIndex = 5;
            // 
            // Lab_MakeTable
            // 
            this.Lab_MakeTable.AutoSize = true;
            this.Lab_MakeTable.Location = new System.Drawing.Point(301, 26);
            this.Lab_MakeTable.Name = "Lab_MakeTable";
            this.Lab_MakeTable.Size = new System.Drawing.Size(53, 12);
            this.Lab_MakeTable.TabIndex = 10;
            this.Lab_MakeTable.Text = "生成表：";
            // 
            // LstMakeTable
            // 
            this.LstMakeTable.FormattingEnabled = true;
            this.LstMakeTable.ItemHeight = 12;
            this.LstMakeTable.Location = new System.Drawing.Point(300, 52);
            this.LstMakeTable.Name = "LstMakeTable";
            this.LstMakeTable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.LstMakeTable.Size = new System.Drawing.Size(154, 172);
            this.LstMakeTable.TabIndex = 6;
            // 
            // TxtProjectContent
            // 
            this.TxtProjectContent.Location = new System.Drawing.Point(132, 59);
            this.TxtProjectContent.Name = "TxtProjectContent";
            this.TxtProjectContent.Size = new System.Drawing.Size(352, 21);
            this.TxtProjectContent.TabIndex = 14;
            // 
            // TxtProjectName
            // 
            this.TxtProjectName.Location = new System.Drawing.Point(132, 26);
            this.TxtProjectName.Name = "TxtProjectName";
            this.TxtProjectName.Size = new System.Drawing.Size(352, 21);
            this.TxtProjectName.TabIndex = 13;
            // 
            // Lab_Content
            // 
            this.Lab_Content.AutoSize = true;
            this.Lab_Content.Location = new System.Drawing.Point(61, 63);
            this.Lab_Content.Name = "Lab_Content";
            this.Lab_Content.Size = new System.Drawing.Size(65, 12);
            this.Lab_Content.TabIndex = 12;
            this.Lab_Content.Text = "项目描述：";
            // 
            // Lab_ProjectName
            // 
            this.Lab_ProjectName.AutoSize = true;
            this.Lab_ProjectName.Location = new System.Drawing.Point(61, 30);
            this.Lab_ProjectName.Name = "Lab_ProjectName";
            this.Lab_ProjectName.Size = new System.Drawing.Size(65, 12);
            this.Lab_ProjectName.TabIndex = 11;
            this.Lab_ProjectName.Text = "项目名称：";
            // 
            // BtnSelectDB
            // 
            this.BtnSelectDB.Location = new System.Drawing.Point(456, 91);
            this.BtnSelectDB.Name = "BtnSelectDB";
            this.BtnSelectDB.Size = new System.Drawing.Size(28, 25);
            this.BtnSelectDB.TabIndex = 3;
            this.BtnSelectDB.Text = "…";
            this.BtnSelectDB.UseVisualStyleBackColor = true;
            this.BtnSelectDB.Click += new System.EventHandler(this.BtnSelectDB_Click);
            // 
            // Lab_Db
            // 
            this.Lab_Db.AutoSize = true;
            this.Lab_Db.Location = new System.Drawing.Point(25, 96);
            this.Lab_Db.Name = "Lab_Db";
            this.Lab_Db.Size = new System.Drawing.Size(101, 12);
            this.Lab_Db.TabIndex = 2;
            this.Lab_Db.Text = "设计模式数据库：";
            // 
            // BtnCreateProject
            // 
            this.BtnCreateProject.Location = new System.Drawing.Point(378, 460);
            this.BtnCreateProject.Name = "BtnCreateProject";
            this.BtnCreateProject.Size = new System.Drawing.Size(75, 23);
            this.BtnCreateProject.TabIndex = 11;
            this.BtnCreateProject.Text = "生 成";
            this.BtnCreateProject.UseVisualStyleBackColor = true;
            this.BtnCreateProject.Click += new System.EventHandler(this.BtnCreateProject_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(469, 460);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 12;
            this.BtnCancel.Text = "取消";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // NewProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 502);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnCreateProject);
            this.Controls.Add(this.GrbBasicinfo);
            this.Controls.Add(this.Lab_Head);
            this.Name = "NewProject";
            this.Text = "新建项目";
            this.GrbBasicinfo.ResumeLayout(false);
            this.GrbBasicinfo.PerformLayout();
            this.groupBoxDataBase.ResumeLayout(false);
            this.groupBoxDataBase.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Lab_Head;
        private System.Windows.Forms.TextBox TxtConninfo;
        private System.Windows.Forms.GroupBox GrbBasicinfo;
        private System.Windows.Forms.Button BtnSelectDB;
        private System.Windows.Forms.Label Lab_Db;
        private System.Windows.Forms.Button BtnRemoveTable;
        private System.Windows.Forms.Button BtnAddTable;
        private System.Windows.Forms.ListBox LstMakeTable;
        private System.Windows.Forms.ListBox LstDBTable;
        private System.Windows.Forms.Label Lab_MakeTable;
        private System.Windows.Forms.Label Lab_DBTable;
        private System.Windows.Forms.Button BtnCreateProject;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.TextBox TxtProjectContent;
        private System.Windows.Forms.TextBox TxtProjectName;
        private System.Windows.Forms.Label Lab_Content;
        private System.Windows.Forms.Label Lab_ProjectName;
        private System.Windows.Forms.GroupBox groupBoxDataBase;
    }
}
