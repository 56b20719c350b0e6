namespace GenCode.Contorl
{
    partial class DalFunction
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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblLevel = new System.Windows.Forms.Label();
            this.cboLevel = new System.Windows.Forms.ComboBox();
            this.chkState = new System.Windows.Forms.CheckBox();
            this.lblDefine = new System.Windows.Forms.Label();
            this.txtDefine = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(20, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(53, 12);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "函数名";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 17);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(220, 21);
            this.txtName.TabIndex = 1;
            // 
            // lblLevel
            // 
            this.lblLevel.AutoSize = true;
            this.lblLevel.Location = new System.Drawing.Point(20, 55);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(53, 12);
            this.lblLevel.TabIndex = 2;
            this.lblLevel.Text = "访问级别";
            // 
            // cboLevel
            // 
            this.cboLevel.Items.AddRange(new object[] {
            "public",
            "private",
            "protected",
            "internal"});
            this.cboLevel.Location = new System.Drawing.Point(110, 52);
            this.cboLevel.Name = "cboLevel";
            this.cboLevel.Size = new System.Drawing.Size(120, 20);
            this.cboLevel.TabIndex = 3;
            // 
            // chkState
            // 
            this.chkState.AutoSize = true;
            this.chkState.Location = new System.Drawing.Point(110, 87);
            this.chkState.Name = "chkState";
            this.chkState.Size = new System.Drawing.Size(72, 16);
            this.chkState.TabIndex = 4;
            this.chkState.Text = "静态函数";
            this.chkState.UseVisualStyleBackColor = true;
            // 
            // lblDefine
            // 
            this.lblDefine.AutoSize = true;
            this.lblDefine.Location = new System.Drawing.Point(20, 120);
            this.lblDefine.Name = "lblDefine";
            this.lblDefine.Size = new System.Drawing.Size(53, 12);
            this.lblDefine.TabIndex = 5;
            this.lblDefine.Text = "说明";
            // 
            // txtDefine
            // 
            this.txtDefine.Multiline = true;
            this.txtDefine.Location = new System.Drawing.Point(110, 117);
            this.txtDefine.Name = "txtDefine";
            this.txtDefine.Size = new System.Drawing.Size(300, 60);
            this.txtDefine.TabIndex = 6;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(110, 190);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 7;
            // 
            // DalFunction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtDefine);
            this.Controls.Add(this.lblDefine);
            this.Controls.Add(this.chkState);
            this.Controls.Add(this.cboLevel);
            this.Controls.Add(this.lblLevel);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Name = "DalFunction";
            this.Size = new System.Drawing.Size(468, 280);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.ComboBox cboLevel;
        private System.Windows.Forms.CheckBox chkState;
        private System.Windows.Forms.Label lblDefine;
        private System.Windows.Forms.TextBox txtDefine;
        private System.Windows.Forms.Label lblMessage;
    }
}
