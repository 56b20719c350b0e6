namespace GenCode.Contorl
{
    partial class SQLType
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
            this.lblStatement = new System.Windows.Forms.Label();
            this.cboStatement = new System.Windows.Forms.ComboBox();
            this.lblExecute = new System.Windows.Forms.Label();
            this.cboExecute = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblStatement
            // 
            this.lblStatement.AutoSize = true;
            this.lblStatement.Location = new System.Drawing.Point(20, 20);
            this.lblStatement.Name = "lblStatement";
            this.lblStatement.Size = new System.Drawing.Size(77, 12);
            this.lblStatement.TabIndex = 0;
            this.lblStatement.Text = "SQL语句类型";
            // 
            // cboStatement
            // 
            this.cboStatement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatement.Location = new System.Drawing.Point(20, 40);
            this.cboStatement.Name = "cboStatement";
            this.cboStatement.Size = new System.Drawing.Size(200, 20);
            this.cboStatement.TabIndex = 1;
            this.cboStatement.SelectedIndexChanged += new System.EventHandler(this.cboStatement_SelectedIndexChanged);
            // 
            // lblExecute
            // 
            this.lblExecute.AutoSize = true;
            this.lblExecute.Location = new System.Drawing.Point(20, 80);
            this.lblExecute.Name = "lblExecute";
            this.lblExecute.Size = new System.Drawing.Size(53, 12);
            this.lblExecute.TabIndex = 2;
            this.lblExecute.Text = "执行方式";
            // 
            // cboExecute
            // 
            this.cboExecute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExecute.Location = new System.Drawing.Point(20, 100);
            this.cboExecute.Name = "cboExecute";
            this.cboExecute.Size = new System.Drawing.Size(200, 20);
            this.cboExecute.TabIndex = 3;
            // 
            // SQLType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboExecute);
            this.Controls.Add(this.lblExecute);
            this.Controls.Add(this.cboStatement);
            this.Controls.Add(this.lblStatement);
            this.Name = "SQLType";
            this.Size = new System.Drawing.Size(300, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblStatement;
        private System.Windows.Forms.ComboBox cboStatement;
        private System.Windows.Forms.Label lblExecute;
        private System.Windows.Forms.ComboBox cboExecute;
    }
}
