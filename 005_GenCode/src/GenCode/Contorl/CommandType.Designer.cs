namespace GenCode.Contorl
{
    partial class CommandType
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
            this.rbSQL = new System.Windows.Forms.RadioButton();
            this.rbProc = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rbSQL
            // 
            this.rbSQL.AutoSize = true;
            this.rbSQL.Location = new System.Drawing.Point(40, 40);
            this.rbSQL.Name = "rbSQL";
            this.rbSQL.Size = new System.Drawing.Size(65, 16);
            this.rbSQL.TabIndex = 0;
            this.rbSQL.Text = "SQL语句";
            this.rbSQL.UseVisualStyleBackColor = true;
            // 
            // rbProc
            // 
            this.rbProc.AutoSize = true;
            this.rbProc.Location = new System.Drawing.Point(40, 80);
            this.rbProc.Name = "rbProc";
            this.rbProc.Size = new System.Drawing.Size(71, 16);
            this.rbProc.TabIndex = 1;
            this.rbProc.Text = "存储过程";
            this.rbProc.UseVisualStyleBackColor = true;
            // 
            // CommandType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbProc);
            this.Controls.Add(this.rbSQL);
            this.Name = "CommandType";
            this.Size = new System.Drawing.Size(300, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbSQL;
        private System.Windows.Forms.RadioButton rbProc;
    }
}
