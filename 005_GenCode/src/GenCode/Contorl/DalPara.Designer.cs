namespace GenCode.Contorl
{
    partial class DalPara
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
            this.lblReturn = new System.Windows.Forms.Label();
            this.cboReturnType = new System.Windows.Forms.ComboBox();
            this.lblIn = new System.Windows.Forms.Label();
            this.cboInType = new System.Windows.Forms.ComboBox();
            this.lblOut = new System.Windows.Forms.Label();
            this.cboOutType = new System.Windows.Forms.ComboBox();
            this.dgvPara = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPara)).BeginInit();
            this.SuspendLayout();
            // 
            // lblReturn
            // 
            this.lblReturn.AutoSize = true;
            this.lblReturn.Location = new System.Drawing.Point(10, 12);
            this.lblReturn.Name = "lblReturn";
            this.lblReturn.Size = new System.Drawing.Size(53, 12);
            this.lblReturn.TabIndex = 0;
            this.lblReturn.Text = "返回类型";
            // 
            // cboReturnType
            // 
            this.cboReturnType.Location = new System.Drawing.Point(100, 9);
            this.cboReturnType.Name = "cboReturnType";
            this.cboReturnType.Size = new System.Drawing.Size(180, 20);
            this.cboReturnType.TabIndex = 1;
            // 
            // lblIn
            // 
            this.lblIn.AutoSize = true;
            this.lblIn.Location = new System.Drawing.Point(10, 42);
            this.lblIn.Name = "lblIn";
            this.lblIn.Size = new System.Drawing.Size(77, 12);
            this.lblIn.TabIndex = 2;
            this.lblIn.Text = "输入参数类型";
            // 
            // cboInType
            // 
            this.cboInType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInType.Location = new System.Drawing.Point(100, 39);
            this.cboInType.Name = "cboInType";
            this.cboInType.Size = new System.Drawing.Size(180, 20);
            this.cboInType.TabIndex = 3;
            // 
            // lblOut
            // 
            this.lblOut.AutoSize = true;
            this.lblOut.Location = new System.Drawing.Point(10, 72);
            this.lblOut.Name = "lblOut";
            this.lblOut.Size = new System.Drawing.Size(65, 12);
            this.lblOut.TabIndex = 4;
            this.lblOut.Text = "返回值类型";
            // 
            // cboOutType
            // 
            this.cboOutType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutType.Location = new System.Drawing.Point(100, 69);
            this.cboOutType.Name = "cboOutType";
            this.cboOutType.Size = new System.Drawing.Size(180, 20);
            this.cboOutType.TabIndex = 5;
            // 
            // dgvPara
            // 
            this.dgvPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colType});
            this.dgvPara.Location = new System.Drawing.Point(10, 100);
            this.dgvPara.Name = "dgvPara";
            this.dgvPara.Size = new System.Drawing.Size(450, 175);
            this.dgvPara.TabIndex = 6;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "P_name";
            this.colName.HeaderText = "参数名";
            this.colName.Name = "colName";
            // 
            // colType
            // 
            this.colType.DataPropertyName = "P_type";
            this.colType.HeaderText = "类型";
            this.colType.Name = "colType";
            // 
            // DalPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvPara);
            this.Controls.Add(this.cboOutType);
            this.Controls.Add(this.lblOut);
            this.Controls.Add(this.cboInType);
            this.Controls.Add(this.lblIn);
            this.Controls.Add(this.cboReturnType);
            this.Controls.Add(this.lblReturn);
            this.Name = "DalPara";
            this.Size = new System.Drawing.Size(466, 281);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPara)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblReturn;
        private System.Windows.Forms.ComboBox cboReturnType;
        private System.Windows.Forms.Label lblIn;
        private System.Windows.Forms.ComboBox cboInType;
        private System.Windows.Forms.Label lblOut;
        private System.Windows.Forms.ComboBox cboOutType;
        private System.Windows.Forms.DataGridView dgvPara;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
    }
}
