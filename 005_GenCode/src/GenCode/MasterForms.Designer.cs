namespace GenCode
{
    partial class MasterForms
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mnuProject = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCodeShow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCodes = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.lstProject = new System.Windows.Forms.ListBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblProject = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNameSpace = new System.Windows.Forms.TextBox();
            this.chkUseExt = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboDal = new System.Windows.Forms.ComboBox();
            this.txtDalName = new System.Windows.Forms.TextBox();
            this.btnNewDal = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lstFunction = new System.Windows.Forms.ListBox();
            this.btnNewFunction = new System.Windows.Forms.Button();
            this.btnEditFunction = new System.Windows.Forms.Button();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProject,
            this.mnuCode});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(520, 25);
            this.menuMain.TabIndex = 0;
            // 
            // mnuProject
            // 
            this.mnuProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNewProject,
            this.mnuExit});
            this.mnuProject.Name = "mnuProject";
            this.mnuProject.Text = "项目(&P)";
            // 
            // mnuNewProject
            // 
            this.mnuNewProject.Name = "mnuNewProject";
            this.mnuNewProject.Text = "新建项目";
            this.mnuNewProject.Click += new System.EventHandler(this.mnuNewProject_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "退出";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuCode
            // 
            this.mnuCode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCodeShow,
            this.mnuColumns,
            this.mnuCodes});
            this.mnuCode.Name = "mnuCode";
            this.mnuCode.Text = "代码(&C)";
            // 
            // mnuCodeShow
            // 
            this.mnuCodeShow.Name = "mnuCodeShow";
            this.mnuCodeShow.Text = "代码查看";
            this.mnuCodeShow.Click += new System.EventHandler(this.mnuCodeShow_Click);
            // 
            // mnuColumns
            // 
            this.mnuColumns.Name = "mnuColumns";
            this.mnuColumns.Text = "列设置";
            this.mnuColumns.Click += new System.EventHandler(this.mnuColumns_Click);
            // 
            // mnuCodes
            // 
            this.mnuCodes.Name = "mnuCodes";
            this.mnuCodes.Text = "单表生成";
            this.mnuCodes.Click += new System.EventHandler(this.mnuCodes_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "已有项目";
            // 
            // lstProject
            // 
            this.lstProject.FormattingEnabled = true;
            this.lstProject.ItemHeight = 12;
            this.lstProject.Location = new System.Drawing.Point(14, 54);
            this.lstProject.Name = "lstProject";
            this.lstProject.Size = new System.Drawing.Size(240, 208);
            this.lstProject.TabIndex = 2;
            this.lstProject.DoubleClick += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(14, 270);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 3;
            this.btnOpen.Text = "打开项目";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(272, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "当前项目";
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new System.Drawing.Point(340, 54);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(0, 12);
            this.lblProject.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(272, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "命名空间";
            // 
            // txtNameSpace
            // 
            this.txtNameSpace.Location = new System.Drawing.Point(340, 85);
            this.txtNameSpace.Name = "txtNameSpace";
            this.txtNameSpace.Size = new System.Drawing.Size(160, 21);
            this.txtNameSpace.TabIndex = 7;
            this.txtNameSpace.Text = "CYSAREX.GenCode";
            this.txtNameSpace.TextChanged += new System.EventHandler(this.txtNameSpace_TextChanged);
            // 
            // chkUseExt
            // 
            this.chkUseExt.AutoSize = true;
            this.chkUseExt.Checked = true;
            this.chkUseExt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseExt.Location = new System.Drawing.Point(274, 120);
            this.chkUseExt.Name = "chkUseExt";
            this.chkUseExt.Size = new System.Drawing.Size(108, 16);
            this.chkUseExt.TabIndex = 8;
            this.chkUseExt.Text = "使用可空类型";
            this.chkUseExt.UseVisualStyleBackColor = true;
            this.chkUseExt.CheckedChanged += new System.EventHandler(this.chkUseExt_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(272, 155);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "DAL类";
            // 
            // cboDal
            // 
            this.cboDal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDal.Location = new System.Drawing.Point(340, 152);
            this.cboDal.Name = "cboDal";
            this.cboDal.Size = new System.Drawing.Size(160, 20);
            this.cboDal.TabIndex = 10;
            this.cboDal.SelectedIndexChanged += new System.EventHandler(this.cboDal_SelectedIndexChanged);
            // 
            // txtDalName
            // 
            this.txtDalName.Location = new System.Drawing.Point(340, 180);
            this.txtDalName.Name = "txtDalName";
            this.txtDalName.Size = new System.Drawing.Size(84, 21);
            this.txtDalName.TabIndex = 11;
            // 
            // btnNewDal
            // 
            this.btnNewDal.Location = new System.Drawing.Point(430, 179);
            this.btnNewDal.Name = "btnNewDal";
            this.btnNewDal.Size = new System.Drawing.Size(70, 23);
            this.btnNewDal.TabIndex = 12;
            this.btnNewDal.Text = "新建DAL类";
            this.btnNewDal.UseVisualStyleBackColor = true;
            this.btnNewDal.Click += new System.EventHandler(this.btnNewDal_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(272, 212);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "函数";
            // 
            // lstFunction
            // 
            this.lstFunction.FormattingEnabled = true;
            this.lstFunction.ItemHeight = 12;
            this.lstFunction.Location = new System.Drawing.Point(340, 210);
            this.lstFunction.Name = "lstFunction";
            this.lstFunction.Size = new System.Drawing.Size(160, 64);
            this.lstFunction.TabIndex = 14;
            // 
            // btnNewFunction
            // 
            this.btnNewFunction.Location = new System.Drawing.Point(340, 280);
            this.btnNewFunction.Name = "btnNewFunction";
            this.btnNewFunction.Size = new System.Drawing.Size(75, 23);
            this.btnNewFunction.TabIndex = 15;
            this.btnNewFunction.Text = "添加函数";
            this.btnNewFunction.UseVisualStyleBackColor = true;
            this.btnNewFunction.Click += new System.EventHandler(this.btnNewFunction_Click);
            // 
            // btnEditFunction
            // 
            this.btnEditFunction.Location = new System.Drawing.Point(425, 280);
            this.btnEditFunction.Name = "btnEditFunction";
            this.btnEditFunction.Size = new System.Drawing.Size(75, 23);
            this.btnEditFunction.TabIndex = 16;
            this.btnEditFunction.Text = "修改函数";
            this.btnEditFunction.UseVisualStyleBackColor = true;
            this.btnEditFunction.Click += new System.EventHandler(this.btnEditFunction_Click);
            // 
            // MasterForms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 315);
            this.Controls.Add(this.btnEditFunction);
            this.Controls.Add(this.btnNewFunction);
            this.Controls.Add(this.lstFunction);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnNewDal);
            this.Controls.Add(this.txtDalName);
            this.Controls.Add(this.cboDal);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkUseExt);
            this.Controls.Add(this.txtNameSpace);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblProject);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lstProject);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "MasterForms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GenCode 代码生成器";
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuProject;
        private System.Windows.Forms.ToolStripMenuItem mnuNewProject;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuCode;
        private System.Windows.Forms.ToolStripMenuItem mnuCodeShow;
        private System.Windows.Forms.ToolStripMenuItem mnuColumns;
        private System.Windows.Forms.ToolStripMenuItem mnuCodes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstProject;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNameSpace;
        private System.Windows.Forms.CheckBox chkUseExt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboDal;
        private System.Windows.Forms.TextBox txtDalName;
        private System.Windows.Forms.Button btnNewDal;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox lstFunction;
        private System.Windows.Forms.Button btnNewFunction;
        private System.Windows.Forms.Button btnEditFunction;
    }
}
