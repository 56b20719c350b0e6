/*
 * Checks the generator's helper classes without a stored project: SqlMaker's statement builders,
 * ListSeparator's joining, DBsetting's connection strings, DBControlFactory's type names, and
 * ModelConvert's round trip between columns and parameters. Most tests share a three-column
 * Customer table built in memory.
 */
using System;
using System.Collections.Generic;
using CYSAREX.GenCode.CenterControl.Gen;
using CYSAREX.GenCode.CenterControl.Tools;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.DBControl;
using CYSAREX.GenCode.Model;
using Xunit;

namespace GenCode.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// The fourth and fifth constructor arguments are 1 only for Id. Id is the column SqlMaker
        /// uses as the key and leaves out of the insert list and the update set list.
        /// </summary>
        static IList<DBInfo> Customer()
        {
            return new List<DBInfo>
            {
                new DBInfo("Customer", 1, "Id", 1, 1, "int", 4, 10, 0, 0, "", "", ""),
                new DBInfo("Customer", 2, "Name", 0, 0, "varchar", 50, 0, 0, 1, "", "", ""),
                new DBInfo("Customer", 3, "Age", 0, 0, "int", 4, 10, 0, 1, "", "", ""),
            };
        }

        [Fact]
        public void SqlMakerWritesTheFiveStatementsOfATable()
        {
            IList<DBInfo> cols = Customer();
            // Id appears only in the where clause of update and delete, never in the insert
            // columns.
            Assert.Equal("insert into Customer(Name,Age) values(@Name,@Age)", SqlMaker.Sql_of_insert(cols));
            Assert.Equal("update Customer set Name=@Name,Age=@Age where Id=@Id", SqlMaker.Sql_of_update(cols));
            Assert.Equal("DELETE FROM Customer WHERE Id = @Id", SqlMaker.Sql_of_delete(cols));
            Assert.Equal("SELECT  Id,Name,Age from Customer where Id=@Id", SqlMaker.Sql_of_select_by_pk(cols));
            Assert.Equal("SELECT  Id,Name,Age from Customer", SqlMaker.Sql_of_select(cols));
            // Marking Name as a key too makes delete join both keys with AND, in column order.
            cols[1].PrimaryKey = true;
            Assert.Equal("DELETE FROM Customer WHERE Id = @Id AND Name = @Name", SqlMaker.Sql_of_delete(cols));
            // 没有主键的表：按主键查询不留空的 where
            cols[0].PrimaryKey = false;
            cols[1].PrimaryKey = false;
            Assert.Equal("SELECT  Id,Name,Age from Customer", SqlMaker.Sql_of_select_by_pk(cols));
        }

        [Fact]
        public void SqlMakerWritesNothingForNoColumns()
        {
            IList<DBInfo> none = new List<DBInfo>();
            // An empty column list gives an empty string from every builder, since there is no
            // table name to use.
            Assert.Equal("", SqlMaker.Sql_of_insert(none));
            Assert.Equal("", SqlMaker.Sql_of_update(none));
            Assert.Equal("", SqlMaker.Sql_of_delete(none));
            Assert.Equal("", SqlMaker.Sql_of_select_by_pk(none));
            Assert.Equal("", SqlMaker.Sql_of_select(none));
        }

        [Fact]
        public void ListSeparatorJoinsAndSkipsBlankItems()
        {
            ListSeparator ls = new ListSeparator(" AND ");
            ls.Add("a=1");
            // A whitespace-only item is dropped, so Count is 2 and no doubled separator appears in
            // the result.
            ls.Add("  ");
            ls.Add("b=2");
            Assert.Equal(2, ls.Count);
            Assert.Equal("a=1 AND b=2", ls.ToString());
            // A second ToString call gives the same text, so joining neither consumes nor changes
            // the items.
            Assert.Equal("a=1 AND b=2", ls.ToString());
            Assert.Equal(new[] { "a=1", "b=2" }, ls.ToStringArray());
            // A separator with no items gives an empty string.
            Assert.Equal("", new ListSeparator().ToString());
        }

        [Fact]
        public void DBsettingBuildsConnectionStrings()
        {
            DBsetting withDb = new DBsetting("127.0.0.1", "sa", "pw", "Shop", "");
            // Initial Catalog is added only when the database name is not empty; the order is
            // user, password, server, then catalog.
            Assert.Equal("Persist Security Info=False;User ID=sa;Password=pw;Server=127.0.0.1;Initial Catalog=Shop", withDb.ToString());
            DBsetting noDb = new DBsetting("127.0.0.1", "sa", "pw", "", "");
            Assert.Equal("Persist Security Info=False;User ID=sa;Password=pw;Server=127.0.0.1", noDb.ToString());
            DBsetting access = new DBsetting("/data/shop.mdb", "", "", "", "");
            // For Access, the first constructor argument becomes the Data Source file path.
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=/data/shop.mdb", access.ToAccessConnString());
        }

        [Fact]
        public void DBControlFactoryKnowsTheDatabaseTypes()
        {
            Assert.IsType<DB2000>(DBControlFactory.CreateNewDBC("2000"));
            // Both the bare version and the DB-prefixed name map to the same class, for example
            // "2005" and "db2005" both give DB2005.
            Assert.IsType<DB2000>(DBControlFactory.CreateNewDBC("DB2000"));
            Assert.IsType<DB2005>(DBControlFactory.CreateNewDBC("2005"));
            Assert.IsType<DB2005>(DBControlFactory.CreateNewDBC("db2005"));
            // DBAccess is checked only by its type name.
            Assert.Equal("DBAccess", DBControlFactory.CreateNewDBC("Access").GetType().Name);
            // Assert.Throws needs the exact type, so an unknown name must throw a plain Exception
            // carrying this message.
            Exception e = Assert.Throws<Exception>(() => DBControlFactory.CreateNewDBC("mysql"));
            Assert.Equal("未知的数据库类型!", e.Message);
        }

        [Fact]
        public void ModelConvertTurnsColumnsIntoParametersAndBack()
        {
            // Each DBInfo becomes one ParamterInfo in the same order, keeping name, type and
            // length, with direction IN.
            IList<ParamterInfo> paras = ModelConvert.ConvertToParamterInfo(Customer());
            Assert.Equal(3, paras.Count);
            Assert.Equal("Name", paras[1].P_name);
            Assert.Equal("varchar", paras[1].P_type);
            Assert.Equal(50, paras[1].P_Length);
            Assert.Equal("IN", paras[1].P_Model);

            // Converting back restores Column, Type and Lenth for the same index.
            IList<DBInfo> cols = ModelConvert.ConvertToDBInfo(paras);
            Assert.Equal("Name", cols[1].Column);
            Assert.Equal("varchar", cols[1].Type);
            Assert.Equal(50, cols[1].Lenth);
        }
    }
}
