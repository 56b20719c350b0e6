namespace GenCode
{
    partial class Columns_Settings
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdTable = new System.Windows.Forms.ComboBox();
            this.uColumnInfo1 = new GenCode.UColumnInfo();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrimaryKey = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnsType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CanNull = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.C_ID,
            this.PrimaryKey,
            this.columnsType,
            this.CanNull,
            this.Column2});
            this.dataGridView1.Location = new System.Drawing.Point(12, 42);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(550, 150);
            this.dataGridView1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "选择要操作的表:";
            // 
            // cmdTable
            // 
            this.cmdTable.FormattingEnabled = true;
            this.cmdTable.Location = new System.Drawing.Point(136, 6);
            this.cmdTable.Name = "cmdTable";
            this.cmdTable.Size = new System.Drawing.Size(121, 20);
            this.cmdTable.TabIndex = 2;
            this.cmdTable.SelectedIndexChanged += new System.EventHandler(this.cmdTable_SelectedIndexChanged);
            // 
            // uColumnInfo1
            // 
            this.uColumnInfo1.Location = new System.Drawing.Point(14, 198);
            this.uColumnInfo1.Name = "uColumnInfo1";
            this.uColumnInfo1.Size = new System.Drawing.Size(265, 184);
            this.uColumnInfo1.TabIndex = 3;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Column";
            this.Column1.HeaderText = "列名";
            this.Column1.Name = "Column1";
            // 
            // C_ID
            // 
            this.C_ID.DataPropertyName = "C_ID";
            this.C_ID.HeaderText = "列ID";
            this.C_ID.Name = "C_ID";
            this.C_ID.Visible = false;
            // 
            // PrimaryKey
            // 
            this.PrimaryKey.DataPropertyName = "PrimaryKey";
            this.PrimaryKey.HeaderText = "主键";
            this.PrimaryKey.Name = "PrimaryKey";
            // 
            // columnsType
            // 
            this.columnsType.DataPropertyName = "Type";
            this.columnsType.HeaderText = "类型";
            this.columnsType.Name = "columnsType";
            // 
            // CanNull
            // 
            this.CanNull.DataPropertyName = "CanNull";
            this.CanNull.HeaderText = "可空";
            this.CanNull.Name = "CanNull";
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Lenth";
            this.Column2.HeaderText = "长度";
            this.Column2.Name = "Column2";
            // 
            // Columns_Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 406);
            this.Controls.Add(this.uColumnInfo1);
            this.Controls.Add(this.cmdTable);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Name = "Columns_Settings";
            this.Text = "列字段设置";
            this.Load += new System.EventHandler(this.Columns_Settings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmdTable;
        private UColumnInfo uColumnInfo1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PrimaryKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnsType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CanNull;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    }
}
