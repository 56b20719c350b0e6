/*
 * Maps database column types to code fragments and builds names for generated members and UI
 * controls. FillTable records each para row's first-column value with its row index in myDic, and
 * GetPara returns a named column from that row. FillTable must run once before GetPara or
 * GetCommandKind give real results; until then they return "Unknown" and "Error". The naming
 * helpers are plain string transforms on column, model or control-type names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace CYSAREX.GenCode.CenterControl.Rule
{
    public class NameManage
    {
        public static Dictionary<string, int> myDic = new Dictionary<string, int>();
        public static Dictionary<int, string> sqlproc = new Dictionary<int, string>();



        /// <summary>
        /// Initialising this field queries the database the first time the class is used.
        /// </summary>
        protected static System.Data.DataTable dtgender = Tools.GenReader.GetGenTable();

        /// <summary>
        /// Reloads the table so the stored row indexes refer to the loaded copy. Dictionary.Add
        /// throws ArgumentException on a repeated key, so this happens on a second call or when two
        /// para rows share a first-column value.
        /// </summary>
        public static void FillTable()
        {
            dtgender = Tools.GenReader.GetGenTable();
            for (int i = 0; i < dtgender.Rows.Count; i++)
            {
                myDic.Add(dtgender.Rows[i][0].ToString(), i);
            }
            sqlproc.Add((int)SQLDefine.SQLType.Text, "Text");
            sqlproc.Add((int)SQLDefine.SQLType.StoredProcedure, "StoredProcedure");
        }
        /// <summary>
        /// Returns the CommandType member name for a stored command kind, or "Error" for any other
        /// value.
        /// </summary>
        public static string GetCommandKind(int i)
        {
            string k;
            if (sqlproc.TryGetValue(i, out k))
                return k;
            else
                return "Error";
        }

        /// <summary>
        /// Column names a para table column such as "cstype", "sqldbtype" or "csreader". A type
        /// missing from the table gives "Unknown", while an unknown column name throws from
        /// DataRow.
        /// </summary>
        public static string GetPara(Model.DBInfo db, string Column)
        {
            string j=db.Type;
            int i;
            if (myDic.TryGetValue(j, out i))
                return dtgender.Rows[i][Column].ToString();
            else
                return "Unknown";
        }

        public static string GetPara(string sqldbtype, string Column)
        {
            string j = sqldbtype;
            int i;
            if (myDic.TryGetValue(j, out i))
                return dtgender.Rows[i][Column].ToString();
            else
                return "Unknown";
        }
        
        public static string GetPriName(string str)
        {
            return str.ToLower();
        }

        /// <summary>
        /// Upper-cases only the first character, e.g. "userName" gives "UserName". An empty string
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetPubName(string str)
        {
            return str.Substring(0, 1).ToUpper() + str.Substring(1, str.Length - 1);
        }

        public static string GetPubName(Model.DBInfo db)
        {
            return db.Column.Substring(0, 1).ToUpper() + db.Column.Substring(1, db.Column.Length - 1);
        }

        public static string GetPriName(Model.DBInfo db)
        {
            return db.Column.ToLower();
        }

        /// <summary>
        /// Model name "Order" gives the field "_order"; GetPubNamForModel gives "MOrder".
        /// </summary>
        public static string GetPriNamForModel(Model.ModelInfo mi)
        {
            return "_" +mi.ModelName.ToLower();
        }

        public static string GetPubNamForModel(Model.ModelInfo mi)
        {
            return "M" + mi.ModelName;
        }

        /// <summary>
        /// Control-type matching ignores case, and the prefix is joined to the column name as it
        /// is. "TextBox" with column "Name" gives "txtName", and any unlisted type gives "Error:".
        /// </summary>
        public static string GetUIName(Model.DBInfo db)
        {
            string uiname = "";
            switch (db.UIType.ToUpper())
            {
                case "TEXTBOX":
                case "FREETEXTBOX":
                case "TEXTAREA":
                case "PASSWORD":
                    uiname = "txt" + db.Column;
                    break;
                case "INPUTCALENDAR":
                    uiname = "dt" + db.Column;
                    break;
                case "DROPDOWNLIST":
                    uiname = "ddl" + db.Column;
                    break;
                case "HIDDENFIELD":
                    uiname = "hf" + db.Column;
                    break;
                case "LABEL":
                    uiname = "bl" + db.Column;
                    break;
                default:
                    uiname = "Error:";
                    break;
            }
            return uiname;
        }

        /// <summary>
        /// Uses the same prefixes as GetUIName, without the column name.
        /// </summary>
        public static string GetUIPre(Model.DBInfo db)
        {
            string uipre = "";
            switch (db.UIType.ToUpper())
            {
                case "TEXTBOX":
                case "FREETEXTBOX":
                case "TEXTAREA":
                case "PASSWORD":
                    uipre = "txt";
                    break;
                case "INPUTCALENDAR":
                    uipre = "dt";
                    break;
                case "DROPDOWNLIST":
                    uipre = "ddl";
                    break;
                case "HIDDENFIELD":
                    uipre = "hf";
                    break;
                case "LABEL":
                    uipre = "bl";
                    break;
                default:
                    uipre = "Error:";
                    break;
            }
            return uipre;
        }

        /// <summary>
        /// Appends the property that holds the control's value: Text for text boxes, calendars and
        /// labels, SelectedValue for drop-down lists, Value for hidden fields, e.g.
        /// "ddlCity.SelectedValue".
        /// </summary>
        public static string GetUIValue(Model.DBInfo db)
        {
            string uiname = "";
            switch (db.UIType.ToUpper())
            {
                case "TEXTBOX":
                case "FREETEXTBOX":
                case "TEXTAREA":
                case "PASSWORD":
                    uiname = "txt" + db.Column + ".Text";
                    break;
                case "INPUTCALENDAR":
                    uiname = "dt" + db.Column + ".Text";
                    break;
                case "DROPDOWNLIST":
                    uiname = "ddl" + db.Column + ".SelectedValue";
                    break;
                case "HIDDENFIELD":
                    uiname = "hf" + db.Column + ".Value";
                    break;
                case "LABEL":
                    uiname = "bl" + db.Column + ".Text";
                    break;
                default:
                    uiname = "Error:";
                    break;
            }
            return uiname;
        }
    }
}
