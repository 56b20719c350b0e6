namespace GenCode.Contorl
{
    partial class StoredProcedure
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProc = new System.Windows.Forms.Label();
            this.CobSProcedureName = new System.Windows.Forms.ComboBox();
            this.dgvPara = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPara)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProc
            // 
            this.lblProc.AutoSize = true;
            this.lblProc.Location = new System.Drawing.Point(10, 15);
            this.lblProc.Name = "lblProc";
            this.lblProc.Size = new System.Drawing.Size(53, 12);
            this.lblProc.TabIndex = 0;
            this.lblProc.Text = "存储过程";
            // 
            // CobSProcedureName
            // 
            this.CobSProcedureName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CobSProcedureName.Location = new System.Drawing.Point(80, 12);
            this.CobSProcedureName.Name = "CobSProcedureName";
            this.CobSProcedureName.Size = new System.Drawing.Size(270, 20);
            this.CobSProcedureName.TabIndex = 1;
            this.CobSProcedureName.SelectedIndexChanged += new System.EventHandler(this.CobSProcedureName_SelectedIndexChanged);
            // 
            // dgvPara
            // 
            this.dgvPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colType,
            this.colLength,
            this.colModel});
            this.dgvPara.AllowUserToAddRows = false;
            this.dgvPara.ReadOnly = true;
            this.dgvPara.Location = new System.Drawing.Point(10, 45);
            this.dgvPara.Name = "dgvPara";
            this.dgvPara.Size = new System.Drawing.Size(350, 240);
            this.dgvPara.TabIndex = 2;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "P_name";
            this.colName.HeaderText = "参数名";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colType
            // 
            this.colType.DataPropertyName = "P_type";
            this.colType.HeaderText = "类型";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            // 
            // colLength
            // 
            this.colLength.DataPropertyName = "P_Length";
            this.colLength.HeaderText = "长度";
            this.colLength.Name = "colLength";
            this.colLength.ReadOnly = true;
            // 
            // colModel
            // 
            this.colModel.DataPropertyName = "P_Model";
            this.colModel.HeaderText = "方向";
            this.colModel.Name = "colModel";
            this.colModel.ReadOnly = true;
            // 
            // StoredProcedure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvPara);
            this.Controls.Add(this.CobSProcedureName);
            this.Controls.Add(this.lblProc);
            this.Name = "StoredProcedure";
            this.Size = new System.Drawing.Size(367, 300);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPara)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblProc;
        public System.Windows.Forms.ComboBox CobSProcedureName;
        private System.Windows.Forms.DataGridView dgvPara;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn colModel;
    }
}
