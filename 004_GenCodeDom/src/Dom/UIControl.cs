/*
 * Turns one column's metadata into a single ASP.NET markup string for a form control, choosing the
 * control from the column's UI type. Each template's ID placeholder is filled with a short type
 * prefix plus the column name. Text-style inputs also receive the column length as MaxLength.
 */
using System;
using CYSAREX.GenCode.Model;

namespace CYSAREX.GenCode.Dom
{
    public class UIControl
    {
        public static string ToUIString(DBInfo db)
        {
            string outString;  
            // Upper-casing makes the match case-insensitive, so "textbox" and "TextBox" both hit
            // the same case; a null UIType throws NullReferenceException.
            switch (db.UIType.ToUpper())
            {
                case "TEXTBOX":
                    outString =
@"<asp:TextBox ID=""{0}"" runat=""server"" MaxLength=""{1}""  ></asp:TextBox>";
                    // Example: Column "Name" with Lenth 50 gives ID "txtName" and MaxLength "50".
                    outString = string.Format(outString, "txt" + db.Column, db.Lenth);
                    break;
                case "PASSWORD":
                    outString =
@"<asp:TextBox ID=""{0}"" runat=""server"" MaxLength=""{1}"" TextMode=""Password"" ></asp:TextBox>";
                    outString = string.Format(outString, "txt" + db.Column, db.Lenth);
                    break;
                case "TEXTAREA":
                    outString =
@"<asp:TextBox ID=""{0}"" runat=""server"" MaxLength=""{1}""  TextMode=""MultiLine""></asp:TextBox>";
                    outString = string.Format(outString, "txt" + db.Column, db.Lenth);
                    break;
                case "DROPDOWNLIST":
                    outString =
@"<asp:DropDownList ID=""{0}"" runat=""server"" ></asp:DropDownList>";
                    // Dropdown, calendar, hidden field and label templates have only the ID
                    // placeholder, so no length is passed.
                    outString = string.Format(outString, "ddl" + db.Column);
                    break;
                case "INPUTCALENDAR":
                    outString =
@"<lxf:InputCalendar ID=""{0}"" runat=""server"" ></lxf:InputCalendar>";
                    outString = string.Format(outString, "dt" + db.Column);
                    break;
                case "FREETEXTBOX":
                    outString =
@" <FTB:FreeTextBox ID=""{0}"" runat=""server""         JavaScriptLocation=""InternalResource""           SupportFolder=""~/FreeTextBox/""          Language=""zh-cn"">        </FTB:FreeTextBox>";
                    outString = string.Format(outString, "txt" + db.Column);
                    break;
                case "HIDDENFIELD":
                    outString =
@"<asp:HiddenField ID=""{0}"" runat=""server""  />";
                    outString = string.Format(outString, "hf" + db.Column);
                    break;
                case "LABEL":
                    outString =
@"<asp:Label ID=""{0}"" runat=""server""></asp:Label>";
                    outString = string.Format(outString, "bl" + db.Column);
                    break;
                default:
                    // Unrecognized types produce an empty string rather than null.
                    outString = string.Empty;
                    break;
            }

            return outString;
        }

        private static string GetPubName(DBInfo db)
        {
            // Upper-cases the first character and keeps the rest, so "userName" becomes
            // "UserName"; an empty Column makes Substring(0, 1) throw ArgumentOutOfRangeException.
            return db.Column.Substring(0, 1).ToUpper() + db.Column.Substring(1, db.Column.Length - 1);
        }
    }
}
