/*
 * Creates a project from the Shop database through GenCodeDal, reads back the stored project with
 * its tables, columns and procedures, and deletes it, once for each of two database type strings.
 * Two further tests check that an unknown type keeps no project and that the system type list
 * contains string and int.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;
using Xunit;

namespace GenCode.Tests
{
    /// <summary>
    /// 项目：从用户数据库建立项目，读回表和列，再删除
    /// </summary>
    public class ProjectTests
    {
        /// <summary>
        /// Only builds the ProjectInfo; each test calls CreateProject itself with its own type
        /// string.
        /// </summary>
        static ProjectInfo NewProject(string name, string dbType)
        {
            ProjectInfo p = new ProjectInfo();
            p.PName = name;
            p.PDataBaseConnection = Server.Shop("").ToString();
            p.PContent = "测试项目";
            p.P_DBType = dbType;
            return p;
        }

        [Theory]
        [InlineData("db2005")]
        [InlineData("2000")]
        public void CreateProjectStoresTablesAndColumnsAndDeleteRemovesThem(string dbType)
        {
            GenCodeDal dal = new GenCodeDal();
            ProjectInfo p = NewProject("商店" + dbType, dbType);
            Assert.True(dal.CreateProject(p, new[] { "Customer", "Orders" }, Server.Shop(""), dbType));

            ProjectInfo stored = dal.GetAllProject().Single(x => x.PID == p.PID);
            Assert.Equal("商店" + dbType, stored.PName);
            Assert.Equal("测试项目", stored.PContent);
            Assert.Equal(dbType, stored.P_DBType);
            Assert.Equal(DateTime.Today, stored.PCreateTime.Date);
            // GetAllProcByProject yields DataRowView rows, and routine_name holds each procedure's
            // name.
            Assert.Contains(dal.GetAllProcByProject(stored).Cast<System.Data.DataRowView>(), r => (string)r["routine_name"] == "P_Customer_Insert");

            IList<TableInfo> tables = dal.GetTableByPID(p.PID);
            Assert.Equal(new[] { "Customer", "Orders" }, tables.Select(t => t.T_name));

            IList<DBInfo> cols = dal.GetColumnsByTID(tables[0].T_id);
            Assert.Equal(new[] { "CustomerID", "Name", "Age", "Joined", "Balance", "Active" }, cols.Select(c => c.Column));
            // CustomerID is identity, primary key and not nullable. Name may not be null, while
            // Age may.
            Assert.True(cols[0].Identity && cols[0].PrimaryKey && !cols[0].CanNull);
            Assert.Equal("varchar", cols[1].Type);
            Assert.Equal(50, cols[1].Lenth);
            Assert.False(cols[1].CanNull);
            Assert.True(cols[2].CanNull);
            // DefaultValue keeps the database's text exactly, parentheses included.
            Assert.Equal("(getdate())", cols[3].DefaultValue);
            Assert.Equal("decimal", cols[4].Type);
            Assert.Equal(2, cols[4].Decimal_digits);
            Assert.All(cols, c => Assert.Equal("Customer", c.Tablename));

            DBInfo one = dal.GetColumnByPK(cols[1].C_ID);
            Assert.Equal("Name", one.Column);
            Assert.Equal(tables[0].T_id, one.T_ID);

            // Deleting the project also removes its tables and columns, as the two empty lists
            // below show.
            Assert.True(dal.DeleteProject(p.PID));
            Assert.DoesNotContain(dal.GetAllProject(), x => x.PID == p.PID);
            Assert.Empty(dal.GetTableByPID(p.PID));
            Assert.Empty(dal.GetColumnsByTID(tables[0].T_id));
        }

        [Fact]
        public void CreateProjectFailsForAnUnknownDatabaseTypeAndKeepsNothing()
        {
            GenCodeDal dal = new GenCodeDal();
            ProjectInfo p = NewProject("未知类型", "mysql");
            // An unknown type makes CreateProject return false, and the project row is not kept
            // either.
            Assert.False(dal.CreateProject(p, new[] { "Customer" }, Server.Shop(""), "mysql"));
            Assert.DoesNotContain(dal.GetAllProject(), x => x.PName == "未知类型");
        }

        [Fact]
        public void SystemTypesAreListed()
        {
            IList<TypeInfo> types = GenCodeDal.GetAllSystemType();
            Assert.Contains(types, t => t.St_Name == "string");
            Assert.Contains(types, t => t.St_Name == "int");
        }
    }
}
