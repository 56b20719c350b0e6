using System;
using System.Windows.Forms;
using System.Drawing;
using GenCode.Contorl;
namespace GenCode
{
    partial class CodeShow
    {
        /// <summary>
        /// treeview树节点
        /// </summary>
        private TreeView trvDatabase;


        private TabControl tabTopR;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;

        private DAL dalS;

        private IDAL idal1;

        private BLL bll1;

        private Model modelS;
        private Factory factory1;

        private TabControl tabTree;

        private TabPage tabPage6;
        private TabPage tabPage7;
        private TreeView trvData;

        private TabControl tabBottom;

        private TabPage tabPage8;
        private TabPage tabPage9;

        private TabControl tabTopS;

        private TabPage tabPage10;

        private TabPage tabPage11;


        private Model modelR;
        private DAL dalR;

        private TabPage tabPage12;
        private USqlMaker uSqlMaker1;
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
            this.trvDatabase = new System.Windows.Forms.TreeView();
            this.tabTopR = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.modelS = new GenCode.Contorl.Model();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.idal1 = new GenCode.Contorl.IDAL();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dalS = new GenCode.Contorl.DAL();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.bll1 = new GenCode.Contorl.BLL();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.factory1 = new GenCode.Contorl.Factory();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.tabTree = new System.Windows.Forms.TabControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.trvData = new System.Windows.Forms.TreeView();
            this.tabBottom = new System.Windows.Forms.TabControl();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.tabTopS = new System.Windows.Forms.TabControl();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.modelR = new GenCode.Contorl.Model();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.dalR = new GenCode.Contorl.DAL();
            this.uSqlMaker1 = new GenCode.Contorl.USqlMaker();
            this.tabTopR.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage12.SuspendLayout();
            this.tabTree.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabBottom.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabTopS.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.SuspendLayout();
            // 
            // trvDatabase
            // 
            this.trvDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvDatabase.LineColor = System.Drawing.Color.Gray;
            this.trvDatabase.Location = new System.Drawing.Point(3, 3);
            this.trvDatabase.Name = "trvDatabase";
            this.trvDatabase.ShowNodeToolTips = true;
            this.trvDatabase.Size = new System.Drawing.Size(241, 632);
            this.trvDatabase.TabIndex = 1;
            this.trvDatabase.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvDatabase_AfterSelect);
            // 
            // tabTopR
            // 
            this.tabTopR.Controls.Add(this.tabPage1);
            this.tabTopR.Controls.Add(this.tabPage2);
            this.tabTopR.Controls.Add(this.tabPage3);
            this.tabTopR.Controls.Add(this.tabPage4);
            this.tabTopR.Controls.Add(this.tabPage5);
            this.tabTopR.Controls.Add(this.tabPage12);
            this.tabTopR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTopR.Location = new System.Drawing.Point(3, 3);
            this.tabTopR.Name = "tabTopR";
            this.tabTopR.SelectedIndex = 0;
            this.tabTopR.Size = new System.Drawing.Size(702, 632);
            this.tabTopR.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.modelS);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(694, 607);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Model";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // modelS
            // 
            this.modelS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modelS.Location = new System.Drawing.Point(3, 3);
            this.modelS.Name = "modelS";
            this.modelS.Size = new System.Drawing.Size(688, 601);
            this.modelS.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.idal1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(694, 607);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "IDAL";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // idal1
            // 
            this.idal1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.idal1.Location = new System.Drawing.Point(3, 3);
            this.idal1.Name = "idal1";
            this.idal1.Size = new System.Drawing.Size(688, 601);
            this.idal1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dalS);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(694, 607);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "DAL";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dalS
            // 
            this.dalS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dalS.Location = new System.Drawing.Point(3, 3);
            this.dalS.Name = "dalS";
            this.dalS.Size = new System.Drawing.Size(688, 601);
            this.dalS.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.bll1);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(694, 607);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "BLL";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // bll1
            // 
            this.bll1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bll1.Location = new System.Drawing.Point(3, 3);
            this.bll1.Name = "bll1";
            this.bll1.Size = new System.Drawing.Size(688, 601);
            this.bll1.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.factory1);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(694, 607);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Factory";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // factory1
            // 
            this.factory1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.factory1.Location = new System.Drawing.Point(3, 3);
            this.factory1.Name = "factory1";
            this.factory1.Size = new System.Drawing.Size(688, 601);
            this.factory1.TabIndex = 0;
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.uSqlMaker1);
            this.tabPage12.Location = new System.Drawing.Point(4, 21);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Size = new System.Drawing.Size(694, 607);
            this.tabPage12.TabIndex = 5;
            this.tabPage12.Text = "生成SQL";
            this.tabPage12.UseVisualStyleBackColor = true;
            // 
            // tabTree
            // 
            this.tabTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tabTree.Controls.Add(this.tabPage6);
            this.tabTree.Controls.Add(this.tabPage7);
            this.tabTree.Location = new System.Drawing.Point(12, 12);
            this.tabTree.Name = "tabTree";
            this.tabTree.SelectedIndex = 0;
            this.tabTree.Size = new System.Drawing.Size(255, 663);
            this.tabTree.TabIndex = 3;
            this.tabTree.SelectedIndexChanged += new System.EventHandler(this.tabTree_SelectedIndexChanged);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.trvDatabase);
            this.tabPage6.Location = new System.Drawing.Point(4, 21);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(247, 638);
            this.tabPage6.TabIndex = 0;
            this.tabPage6.Text = "Single";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.trvData);
            this.tabPage7.Location = new System.Drawing.Point(4, 21);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(247, 638);
            this.tabPage7.TabIndex = 1;
            this.tabPage7.Text = "Relation";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // trvData
            // 
            this.trvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvData.Location = new System.Drawing.Point(3, 3);
            this.trvData.Name = "trvData";
            this.trvData.Size = new System.Drawing.Size(241, 632);
            this.trvData.TabIndex = 0;
            this.trvData.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvData_AfterSelect);
            // 
            // tabBottom
            // 
            this.tabBottom.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabBottom.Controls.Add(this.tabPage8);
            this.tabBottom.Controls.Add(this.tabPage9);
            this.tabBottom.Location = new System.Drawing.Point(289, 12);
            this.tabBottom.Name = "tabBottom";
            this.tabBottom.SelectedIndex = 0;
            this.tabBottom.Size = new System.Drawing.Size(716, 663);
            this.tabBottom.TabIndex = 4;
            this.tabBottom.SelectedIndexChanged += new System.EventHandler(this.tabBottom_SelectedIndexChanged);
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.tabTopR);
            this.tabPage8.Location = new System.Drawing.Point(4, 4);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(708, 638);
            this.tabPage8.TabIndex = 0;
            this.tabPage8.Text = "Single";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.tabTopS);
            this.tabPage9.Location = new System.Drawing.Point(4, 4);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(708, 638);
            this.tabPage9.TabIndex = 1;
            this.tabPage9.Text = "Relation";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // tabTopS
            // 
            this.tabTopS.Controls.Add(this.tabPage10);
            this.tabTopS.Controls.Add(this.tabPage11);
            this.tabTopS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTopS.Location = new System.Drawing.Point(3, 3);
            this.tabTopS.Name = "tabTopS";
            this.tabTopS.SelectedIndex = 0;
            this.tabTopS.Size = new System.Drawing.Size(702, 632);
            this.tabTopS.TabIndex = 0;
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.modelR);
            this.tabPage10.Location = new System.Drawing.Point(4, 21);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(694, 607);
            this.tabPage10.TabIndex = 0;
            this.tabPage10.Text = "Model";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // modelR
            // 
            this.modelR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modelR.Location = new System.Drawing.Point(3, 3);
            this.modelR.Name = "modelR";
            this.modelR.Size = new System.Drawing.Size(688, 601);
            this.modelR.TabIndex = 0;
            // 
            // tabPage11
            // 
            this.tabPage11.Controls.Add(this.dalR);
            this.tabPage11.Location = new System.Drawing.Point(4, 21);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Size = new System.Drawing.Size(694, 607);
            this.tabPage11.TabIndex = 1;
            this.tabPage11.Text = "DAl";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // dalR
            // 
            this.dalR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dalR.Location = new System.Drawing.Point(3, 3);
            this.dalR.Name = "dalR";
            this.dalR.Size = new System.Drawing.Size(688, 601);
            this.dalR.TabIndex = 0;
            // 
            // uSqlMaker1
            // 
            this.uSqlMaker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uSqlMaker1.Location = new System.Drawing.Point(0, 0);
            this.uSqlMaker1.Name = "uSqlMaker1";
            this.uSqlMaker1.Size = new System.Drawing.Size(694, 607);
            this.uSqlMaker1.TabIndex = 0;
            // 
            // CodeShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1017, 676);
            this.Controls.Add(this.tabBottom);
            this.Controls.Add(this.tabTree);
            this.Name = "CodeShow";
            this.Text = "代码生成";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.CodeShow_Load);
            this.tabTopR.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage12.ResumeLayout(false);
            this.tabTree.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabBottom.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabTopS.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage11.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
