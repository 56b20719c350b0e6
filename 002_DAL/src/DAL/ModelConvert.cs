/*
 * Converts lists between column descriptions (DBInfo) and procedure parameter descriptions
 * (ParamterInfo). Each method yields one element per input element, in the same order.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using CYSAREX.GenCode.Core;
using CYSAREX.GenCode.Model;

namespace CYSAREX.GenCode.DAL
{
    public class ModelConvert
    {
        public static IList<ParamterInfo> ConvertToParamterInfo(IList<DBInfo> lsdbinfos)
        {
            IList<ParamterInfo> lstpinfo = new List<ParamterInfo>();
            foreach (DBInfo info in lsdbinfos)
            {
                // Every parameter gets the direction "IN", whatever the column is.
                lstpinfo.Add(new ParamterInfo(info.Column,info.Type,info.Lenth,"IN"));
            }
            return lstpinfo;
        }

        public static IList<DBInfo> ConvertToDBInfo(IList<ParamterInfo> lspinfos)
        {
            IList<DBInfo> lstdbinfo = new List<DBInfo>();
            foreach (ParamterInfo pinfo in lspinfos)
            {
                // Only name, type and length carry over. Every other DBInfo argument is fixed to
                // zero or an empty string, so those fields are lost on a round trip.
                lstdbinfo.Add(new DBInfo("", 0, pinfo.P_name, 0, 0, pinfo.P_type, pinfo.P_Length, 0, 0, 0, "", "", ""));
            }
            return lstdbinfo;
        }
    }
}
