/*
 * Picks the IDBContorl implementation for a database type name: DB2000, DB2005 or the Access
 * reader.
 */
using System;

namespace CYSAREX.GenCode.DBControl
{
    public class DBControlFactory
    {
        public DBControlFactory()
        {
        }
        public static IDBContorl CreateNewDBC(string strType)
        {
            IDBContorl newClass;
            // ToLower makes the match case-insensitive, so "DB2005" and "2005" both give DB2005.
            // Any other string, empty included, throws. A null strType fails at ToLower.
            switch (strType.ToLower())
            {
                case "2000":
                case "db2000":
                    {
                        newClass = new DB2000();
                        break;
                    }
                case "2005":
                case "db2005":
                    {
                        newClass = new DB2005();
                        break;
                    }
                case "access":
                    {
                        newClass = new DBAccess();
                        break;
                    }
                default:
                    {
                        throw new Exception("未知的数据库类型!");
                    }
            }
            return newClass;
        }
    }
}
