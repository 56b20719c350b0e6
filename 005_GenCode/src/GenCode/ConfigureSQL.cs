/*
 * A six-step wizard form that gathers the definition of a data-access function and saves it
 * through GenFunctionDal. CurrentStep holds the active step: GoNext and GoPre move it, choosing
 * between the stored-procedure and SQL-column steps from commandType1.CurrentKind, and
 * ShowStepFace shows the one panel for that step and sets the buttons. On load, the procedure and
 * SQL panels are wired to push their data into dalPara1. Finish builds a FunctionInfo, looks up a
 * helper method name, then inserts a new function or replaces an existing one's parameters before
 * writing parameter rows through InsertPara. The static IsNew and F_ID must be set before the form
 * loads, because Load reads both.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GenCode.Contorl;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;

#endregion

namespace GenCode {
    public class ConfigureSQL : Form {

        /// <summary>
        /// Wizard steps in forward order; TableIO and ProcIO are alternative fourth steps, and only
        /// one is visited per pass.
        /// </summary>
        private enum flow : int {

            Functionbase = 1,
            SQLorProc = 2,
            FiveWay = 3,
            TableIO = 4,
            ProcIO = 5,
            ParmSetting = 6,
        } ;

        private IContainer components = null;
        /// <summary>
        /// Starts at the first step; ShowStepFace in Load draws it.
        /// </summary>
        private flow CurrentStep = flow.Functionbase;

        public ConfigureSQL() {
            InitializeComponent();
        }

        /// <summary>
        /// Hides all six panels, enables Next and Previous and disables Finish, then reveals only
        /// the current step's panel. Finish is enabled only on ParmSetting, Previous is off on the
        /// first step and Next is off on the last.
        /// </summary>
        private void ShowStepFace() {
            dalFunction1.Visible = false;
            commandType1.Visible = false;
            sqlType1.Visible = false;
            sqlColumns1.Visible = false;
            storedProcedure1.Visible = false;
            dalPara1.Visible = false;
            btnNext.Enabled = true;
            btnPre.Enabled = true;
            btnFinish.Enabled = false;
            switch (CurrentStep) {
                case flow.Functionbase:
                    btnPre.Enabled = false;
                    dalFunction1.Visible = true;
                    break;
                case flow.SQLorProc:
                    commandType1.Visible = true;
                    break;
                case flow.FiveWay:
                    sqlType1.Visible = true;
                    break;
                case flow.TableIO:
                    sqlColumns1.Visible = true;
                    break;
                case flow.ProcIO:
                    storedProcedure1.Visible = true;
                    break;
                case flow.ParmSetting:
                    btnNext.Enabled = false;
                    btnFinish.Enabled = true;
                    dalPara1.Visible = true;
                    break;
            }
        }

        private void GoNext() {
            switch (CurrentStep) {
                case flow.Functionbase:
                    // The first step advances only when its panel accepts the input; otherwise the
                    // step is unchanged, though ShowStepFace still redraws.
                    if (dalFunction1.GoNext()) {
                        CurrentStep = flow.SQLorProc;
                    }
                    break;
                case flow.SQLorProc:
                    CurrentStep = flow.FiveWay;
                    break;
                case flow.FiveWay:
                    // The branch reads the choice made on the commandType1 panel two steps
                    // earlier, e.g. PROC leads to ProcIO and any other kind leads to TableIO.
                    if (commandType1.CurrentKind == CommandKind.PROC) {
                        CurrentStep = flow.ProcIO;
                    } else {
                        CurrentStep = flow.TableIO;
                    }
                    break;
                case flow.TableIO:
                    CurrentStep = flow.ParmSetting;
                    break;
                case flow.ProcIO:
                    CurrentStep = flow.ParmSetting;
                    break;
                case flow.ParmSetting:
                    break;
            }
            ShowStepFace();
        }

        private void GoPre() {
            switch (CurrentStep) {
                case flow.Functionbase:
                    break;
                case flow.SQLorProc:
                    CurrentStep = flow.Functionbase;
                    break;
                case flow.FiveWay:
                    CurrentStep = flow.SQLorProc;
                    break;
                case flow.TableIO:
                    CurrentStep = flow.FiveWay;
                    break;
                case flow.ProcIO:
                    CurrentStep = flow.FiveWay;
                    break;
                case flow.ParmSetting:
                    // Mirrors the branch in GoNext so Previous returns to whichever input/output
                    // panel was used.
                    if (commandType1.CurrentKind == CommandKind.PROC) {
                        CurrentStep = flow.ProcIO;
                    } else {
                        CurrentStep = flow.TableIO;
                    }
                    break;
            }
            ShowStepFace();
        }


        #region Properties

        /// <summary>
        /// Static, so the value is shared by every instance of this form and persists between
        /// openings.
        /// </summary>
        public static bool IsNew {
            get { return isnew; }
            set { isnew = value; }
        }

        public int P_ID {
            get { return p_id; }
            set { p_id = value; }
        }

        /// <summary>
        /// Copied into FunctionInfo.D_id when the function is saved.
        /// </summary>
        public int DID {
            get { return d_id; }
            set { d_id = value; }
        }

        /// <summary>
        /// Static and backed by f_id; saving a new function overwrites it with the id returned by
        /// the insert, so after Finish it holds that id.
        /// </summary>
        public static int F_ID {
            get { return f_id; }
            set { f_id = value; }
        }

        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPre = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.dalFunction1 = new GenCode.Contorl.DalFunction();
            this.sqlColumns1 = new GenCode.Contorl.SQLColumns();
            this.commandType1 = new GenCode.Contorl.CommandType();
            this.storedProcedure1 = new GenCode.Contorl.StoredProcedure();
            this.sqlType1 = new GenCode.Contorl.SQLType();
            this.dalPara1 = new GenCode.Contorl.DalPara();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(402, 311);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnPre
            // 
            this.btnPre.Location = new System.Drawing.Point(321, 311);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new System.Drawing.Size(75, 23);
            this.btnPre.TabIndex = 4;
            this.btnPre.Text = "上一步";
            this.btnPre.UseVisualStyleBackColor = true;
            this.btnPre.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(483, 311);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 7;
            this.btnFinish.Text = "完 成";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // dalFunction1
            // 
            this.dalFunction1.F_Define = "";
            this.dalFunction1.F_Level = "";
            this.dalFunction1.F_name = "";
            this.dalFunction1.F_State = false;
            this.dalFunction1.Location = new System.Drawing.Point(61, 25);
            this.dalFunction1.Name = "dalFunction1";
            this.dalFunction1.Size = new System.Drawing.Size(468, 280);
            this.dalFunction1.TabIndex = 8;
            // 
            // sqlColumns1
            // 
            this.sqlColumns1.Location = new System.Drawing.Point(38, 5);
            this.sqlColumns1.Name = "sqlColumns1";
            this.sqlColumns1.Size = new System.Drawing.Size(509, 273);
            this.sqlColumns1.TabIndex = 6;
            this.sqlColumns1.Visible = false;
            // 
            // commandType1
            // 
            this.commandType1.CurrentKind = CYSAREX.GenCode.Model.CommandKind.PROC;
            this.commandType1.Location = new System.Drawing.Point(146, 5);
            this.commandType1.Name = "commandType1";
            this.commandType1.Size = new System.Drawing.Size(300, 300);
            this.commandType1.TabIndex = 0;
            // 
            // storedProcedure1
            // 
            this.storedProcedure1.Location = new System.Drawing.Point(110, 5);
            this.storedProcedure1.Name = "storedProcedure1";
            this.storedProcedure1.Size = new System.Drawing.Size(367, 300);
            this.storedProcedure1.TabIndex = 2;
            this.storedProcedure1.Visible = false;
            // 
            // sqlType1
            // 
            this.sqlType1.CurrentProcType = CYSAREX.GenCode.Model.ProcType.EXECUTE;
            this.sqlType1.Location = new System.Drawing.Point(146, 12);
            this.sqlType1.Name = "sqlType1";
            this.sqlType1.Size = new System.Drawing.Size(300, 300);
            this.sqlType1.TabIndex = 1;
            this.sqlType1.Visible = false;
            // 
            // dalPara1
            // 
            this.dalPara1.F_Inparatype = CYSAREX.GenCode.Model.TypeTrans.DataReader;
            this.dalPara1.F_Outparatype = CYSAREX.GenCode.Model.TypeTrans.DataReader;
            this.dalPara1.F_returntype = "";
            this.dalPara1.Location = new System.Drawing.Point(61, 12);
            this.dalPara1.Name = "dalPara1";
            this.dalPara1.Size = new System.Drawing.Size(466, 281);
            this.dalPara1.TabIndex = 9;
            // 
            // ConfigureSQL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 373);
            this.Controls.Add(this.dalPara1);
            this.Controls.Add(this.dalFunction1);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.sqlColumns1);
            this.Controls.Add(this.btnPre);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.commandType1);
            this.Controls.Add(this.storedProcedure1);
            this.Controls.Add(this.sqlType1);
            this.Name = "ConfigureSQL";
            this.Text = "ConfigureSQL";
            this.Load += new System.EventHandler(this.ConfigureSQL_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPre;
        private GenCode.Contorl.SQLColumns sqlColumns1;
        private System.Windows.Forms.Button btnFinish;
        public GenCode.Contorl.DalFunction dalFunction1;
        public GenCode.Contorl.CommandType commandType1;
        public GenCode.Contorl.StoredProcedure storedProcedure1;
        public GenCode.Contorl.SQLType sqlType1;
        private GenCode.Contorl.DalPara dalPara1;

        #endregion

        #region Other

        /// <summary>
        /// Writes parameter rows for the function whose id is in f_id, so it must run after f_id is
        /// set. Only the block that matches CurrentKind runs, and any empty list is skipped, so
        /// with no parameters nothing is written.
        /// </summary>
        private void InsertPara() {
            if (commandType1.CurrentKind == CommandKind.PROC) {
                if (storedProcedure1.ProcInputPara.Count > 0) {
                    IList<ParamterInfo> input = storedProcedure1.ProcInputPara;
                    GenFunctionDal.InsertParainput( f_id, input );
                }
                if (storedProcedure1.ProcOutputPara.Count > 0) {
                    IList<DBInfo> output = storedProcedure1.ProcOutputPara;
                    GenFunctionDal.InsertParaOutput(f_id, output);
                }

            }

            if (commandType1.CurrentKind == CommandKind.SQL) {
                if (sqlColumns1.ProcInputPara.Count > 0) {
                    IList<ParamterInfo> input = sqlColumns1.ProcInputPara;
                    GenFunctionDal.InsertParainput(f_id, input);
                }
                if (sqlColumns1.ProcOutputPara.Count > 0) {
                    IList<DBInfo> output = sqlColumns1.ProcOutputPara;
                    GenFunctionDal.InsertParaOutput(f_id, output);
                }

            }

            // Function-level parameters from the last step are written for every kind; F_ID and
            // f_id read the same static field.
            if (dalPara1.LstParaInfo.Count > 0) {
                IList<ParamterInfo> output = dalPara1.LstParaInfo;
                GenFunctionDal.InsertFunctionPara(F_ID, output);
            }
        }


        #endregion

        #region 事件处理程序

        private void button1_Click( object sender, EventArgs e ) {
            GoNext();
        }

        private void button2_Click( object sender, EventArgs e ) {
            GoPre();
        }

        private void btnFinish_Click( object sender, EventArgs e ) {
            FunctionInfo functionInfo = new FunctionInfo();

            //Base
            functionInfo.D_id = d_id;
            // F_define holds the procedure name chosen in the combo box for PROC, and the SQL text
            // otherwise.
            functionInfo.F_Level = dalFunction1.F_Level;
            if (commandType1.CurrentKind == CommandKind.PROC) {
                functionInfo.F_define = storedProcedure1.CobSProcedureName.Text;
            } else {
                functionInfo.F_define = sqlColumns1.SqlText;
            }
            functionInfo.F_state = dalFunction1.F_State;
            functionInfo.F_name = dalFunction1.F_name;
            functionInfo.F_type = (int) commandType1.CurrentKind;

            //FiveWay
            functionInfo.F_proctype = (int) sqlType1.CurrentProcType;

            //param
            functionInfo.F_returntype = dalPara1.F_returntype;
            functionInfo.F_InParaType = (int) dalPara1.F_Inparatype;
            functionInfo.F_OutParaType = (int)dalPara1.F_Outparatype;

            // The helper name depends on the pair of procedure type and output parameter type; a
            // null or empty result stops the save here and leaves the form open.
            functionInfo.F_SqlHelper = GenFunctionDal.GetSQLMethod( functionInfo.F_proctype,
                                                                    functionInfo.F_OutParaType );
            if (String.IsNullOrEmpty( functionInfo.F_SqlHelper )) {
                MessageBox.Show( "所回参数与操作类型不统一" );
                return;
            }

            // For a new function, the insert's returned id is stored in f_id before InsertPara,
            // which uses it as the parent key. For an edit, the old parameters are deleted first;
            // the update and re-insert run only if that delete reports success, and the form
            // closes in either case.
            if (IsNew) {
                //新增
                f_id = GenFunctionDal.InsertFunction(functionInfo);
                InsertPara();
            } else {
                if (GenFunctionDal.DeletePara(F_ID)) {
                    functionInfo.F_id = F_ID;
                    GenFunctionDal.UpdateFunction(functionInfo);
                    InsertPara();
                }
            }
            Close();
        }

        /// <summary>
        /// Wires the panels so that procedure outputs and SQL-column data both reach
        /// dalPara1.SetData, and so that the chosen SQL type reaches sqlColumns1.GetSqlType. This
        /// wiring must happen before the user reaches those steps.
        /// </summary>
        private void ConfigureSQL_Load( object sender, EventArgs e ) {
            storedProcedure1.setouter += dalPara1.SetData;
            sqlType1.myevent += sqlColumns1.GetSqlType;
            sqlColumns1.mysenddate += dalPara1.SetData;
            // Gives dalPara1 a reference back to this form.
            dalPara1.parent = this;
            ShowStepFace();
            // When editing, fills the SQL text box with the stored F_define, fetched by f_id.
            if (!IsNew) {
                //非新增
                sqlColumns1.TxtSQL.Text = GenFunctionDal.GetFunctionByPK(f_id).F_define;
            }
        }

        #endregion

        #region 字段

        /// <summary>
        /// isnew and f_id are static and shared across instances; p_id and d_id belong to each
        /// form.
        /// </summary>
        private static bool isnew;
        int p_id;
        int d_id;
        private static int f_id;

        #endregion
    }
}
