namespace GenCode.Contorl
{
    partial class SQLColumns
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvTable = new System.Windows.Forms.DataGridView();
            this.BtnNewTab = new System.Windows.Forms.Button();
            this.TxtSQL = new System.Windows.Forms.TextBox();
            this.BtnSQL = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Input = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvTable
            // 
            this.dgvTable.AllowUserToAddRows = false;
            this.dgvTable.AllowUserToDeleteRows = false;
            this.dgvTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column3,
            this.Column1,
            this.Column2,
            this.Column5,
            this.Input,
            this.Column4});
            this.dgvTable.Location = new System.Drawing.Point(6, 20);
            this.dgvTable.Name = "dgvTable";
            this.dgvTable.RowTemplate.Height = 23;
            this.dgvTable.Size = new System.Drawing.Size(453, 150);
            this.dgvTable.TabIndex = 0;
            // 
            // BtnNewTab
            // 
            this.BtnNewTab.Location = new System.Drawing.Point(407, 197);
            this.BtnNewTab.Name = "BtnNewTab";
            this.BtnNewTab.Size = new System.Drawing.Size(75, 23);
            this.BtnNewTab.TabIndex = 1;
            this.BtnNewTab.Text = "添加新表";
            this.BtnNewTab.UseVisualStyleBackColor = true;
            this.BtnNewTab.Click += new System.EventHandler(this.BtnNewTab_Click);
            // 
            // TxtSQL
            // 
            this.TxtSQL.Location = new System.Drawing.Point(6, 20);
            this.TxtSQL.Multiline = true;
            this.TxtSQL.Name = "TxtSQL";
            this.TxtSQL.Size = new System.Drawing.Size(453, 112);
            this.TxtSQL.TabIndex = 2;
            // 
            // BtnSQL
            // 
            this.BtnSQL.Location = new System.Drawing.Point(326, 197);
            this.BtnSQL.Name = "BtnSQL";
            this.BtnSQL.Size = new System.Drawing.Size(75, 23);
            this.BtnSQL.TabIndex = 3;
            this.BtnSQL.Text = "生成SQL";
            this.BtnSQL.UseVisualStyleBackColor = true;
            this.BtnSQL.Click += new System.EventHandler(this.BtnSQL_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TxtSQL);
            this.groupBox1.Location = new System.Drawing.Point(23, 226);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(465, 144);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SQL语句";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvTable);
            this.groupBox2.Location = new System.Drawing.Point(23, 15);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(465, 176);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "表信息";
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "C_ID";
            this.Column3.HeaderText = "编号";
            this.Column3.Name = "Column3";
            this.Column3.Visible = false;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column1.DataPropertyName = "Tablename";
            this.Column1.HeaderText = "表";
            this.Column1.Name = "Column1";
            this.Column1.Width = 42;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Column";
            this.Column2.HeaderText = "列名";
            this.Column2.Name = "Column2";
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Column5.DataPropertyName = "PrimaryKey";
            this.Column5.HeaderText = "主键";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column5.Width = 54;
            // 
            // Input
            // 
            this.Input.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Input.HeaderText = "输入参数";
            this.Input.Name = "Input";
            this.Input.Width = 59;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Column4.HeaderText = "输出参数";
            this.Column4.Name = "Column4";
            this.Column4.Width = 59;
            // 
            // SQLColumns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.BtnSQL);
            this.Controls.Add(this.BtnNewTab);
            this.Name = "SQLColumns";
            this.Size = new System.Drawing.Size(509, 385);
            this.Load += new System.EventHandler(this.SQLColumns_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvTable;
        private System.Windows.Forms.Button BtnNewTab;

        public System.Windows.Forms.TextBox TxtSQL;
        private System.Windows.Forms.Button BtnSQL;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Input;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column4;
    }
}
