namespace GenCode
{
    public partial class SelectTable : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SelectTable()
        {
            InitializeComponent();
        }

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
            this.lbTable = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbTable
            // 
            this.lbTable.DisplayMember = "t_Name";
            this.lbTable.FormattingEnabled = true;
            this.lbTable.ItemHeight = 12;
            this.lbTable.Location = new System.Drawing.Point(26, 26);
            this.lbTable.Name = "lbTable";
            this.lbTable.Size = new System.Drawing.Size(305, 232);
            this.lbTable.TabIndex = 0;
            this.lbTable.ValueMember = "t_id";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(256, 277);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "选择";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // SelectTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 320);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lbTable);
            this.Name = "SelectTable";
            this.Text = "选择表";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lbTable;
        private System.Windows.Forms.Button button1;
    }
}
