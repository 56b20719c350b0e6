/*
 * xUnit tests of the data-access layer, all against one ShopProject fixture. DAL classes are
 * inserted, renamed, listed two ways and deleted; a function goes through insert, parameter
 * batches that must roll back on a bad item, single-parameter edits, a wizard-style edit and
 * deletion. The last test checks which command type and result kind pairs yield a SqlHelper method
 * name. The tests that create rows delete them again before they end.
 */
using System.Collections.Generic;
using System.Linq;
using CYSAREX.GenCode.DAL;
using CYSAREX.GenCode.Model;
using Xunit;

namespace GenCode.Tests
{
    /// <summary>
    /// DAL 类、函数及其参数
    /// </summary>
    public class DalTests : IClassFixture<ShopProject>
    {
        /// <summary>
        /// One ShopProject instance is shared by every test in this class; it supplies the project
        /// id and the Orders column list.
        /// </summary>
        readonly ShopProject shop;
        public DalTests(ShopProject shop) { this.shop = shop; }

        /// <summary>
        /// Builds a public function with F_state false, stores the enums as ints and derives
        /// F_SqlHelper from the command type and result kind; for ExecuteReader with IListModel
        /// that gives "ExecuteReader", as the first function test asserts.
        /// </summary>
        public static FunctionInfo Function(int dal, string name, CommandKind kind, string define, ProcType proc, TypeTrans inType, TypeTrans outType, string returns)
        {
            FunctionInfo f = new FunctionInfo();
            f.D_id = dal;
            f.F_name = name;
            f.F_Level = "public";
            f.F_state = false;
            f.F_type = (int)kind;
            f.F_define = define;
            f.F_proctype = (int)proc;
            f.F_InParaType = (int)inType;
            f.F_OutParaType = (int)outType;
            f.F_returntype = returns;
            f.F_SqlHelper = GenFunctionDal.GetSQLMethod((int)proc, (int)outType);
            return f;
        }

        [Fact]
        public void DalClassIsStoredRenamedAndDeleted()
        {
            DalInfo d = new DalInfo();
            d.D_name = "CustomerDAL";
            d.P_id = shop.Project.PID;
            int id = GenDalDal.InsertDal(d);
            Assert.Contains(new GenDalDal().GetAllDalByPID(shop.Project.PID), x => x.D_id == id && x.D_name == "CustomerDAL");
            // UpdateDAL returns the number of rows changed, so exactly one row is expected.
            Assert.Equal(1, GenDalDal.UpdateDAL(id, "CustomerData"));
            Assert.Equal("CustomerData", GenDalDal.GetDalByPK(id).D_name);
            // GetAllDalByProject yields DataRowView rows, with the DAL id in column 0 and the name
            // in column 1.
            Assert.Contains(new GenDalDal().GetAllDalByProject(shop.Project).Cast<System.Data.DataRowView>(), r => (int)r[0] == id && (string)r[1] == "CustomerData");
            Assert.True(GenDalDal.DeleteDAL(id));
            Assert.DoesNotContain(new GenDalDal().GetAllDalByPID(shop.Project.PID), x => x.D_id == id);
        }

        [Fact]
        public void FunctionWithParametersIsStoredEditedAndDeleted()
        {
            DalInfo d = new DalInfo();
            d.D_name = "OrderDAL";
            d.P_id = shop.Project.PID;
            int dal = GenDalDal.InsertDal(d);
            FunctionInfo f = Function(dal, "GetOrders", CommandKind.SQLText, "select OrderID, Note from Orders where CustomerID=@CustomerID",
                ProcType.ExecuteReader, TypeTrans.SingleValue, TypeTrans.IListModel, "IList<OrderInfo>");
            Assert.Equal("ExecuteReader", f.F_SqlHelper);
            int fid = GenFunctionDal.InsertFunction(f);
            Assert.True(fid > 0);

            // 后一项写入失败时整批回滚，返回 -1
            Assert.Equal(-1, GenFunctionDal.InsertParainput(fid, new List<ParamterInfo> { new ParamterInfo("@Note", "nvarchar", 100, "IN"), new ParamterInfo("@Age", null, 4, "IN") }));
            Assert.Equal(-1, GenFunctionDal.InsertParaOutput(fid, new[] { shop.OrderColumns[0], new DBInfo() }));
            Assert.Equal(-1, GenFunctionDal.InsertFunctionPara(fid, new List<ParamterInfo> { new ParamterInfo("@note", "nvarchar", 100, "IN"), new ParamterInfo("@age", null, 4, "IN") }));

            GenFunctionDal.InsertParainput(fid, new List<ParamterInfo> { new ParamterInfo("@v_CustomerID", "int", 0, "IN"), new ParamterInfo("@Note", "nvarchar", 100, "IN") });
            GenFunctionDal.InsertParaOutput(fid, new[] { shop.OrderColumns[0], shop.OrderColumns[2] });
            GenFunctionDal.InsertFunctionPara(fid, new List<ParamterInfo> { new ParamterInfo("@customerID", "int", 4, "IN") });

            FunctionInfo all = GenFunctionDal.GetFunctionAllInfoByPK(fid);
            Assert.Equal("GetOrders", all.F_name);
            Assert.Equal((int)TypeTrans.IListModel, all.F_OutParaType);
            // Stored input names lose the "@" and the "v_" prefix, so "@v_CustomerID" becomes
            // "CustomerID", and its length 0 is read back as 4 while "@Note" keeps 100.
            Assert.Equal(new[] { "CustomerID", "Note" }, all.ParaInput.Select(p => p.P_name));
            Assert.Equal(new[] { 4, 100 }, all.ParaInput.Select(p => p.P_Length));
            Assert.Equal(new[] { "OrderID", "Note" }, all.ParaOutput.Select(c => c.Column));
            Assert.Equal("customerID", all.ParaFunction.Single().P_name);

            // 函数参数的增改删
            Assert.Equal(1, GenFunctionDal.InsertParameter(new ParamterInfo(0, "varchar", "note", fid)));
            ParamterInfo added = GenFunctionDal.GetParamByFuncID(fid).Single(p => p.P_name == "note");
            added.P_type = "nvarchar";
            Assert.Equal(1, GenFunctionDal.UpdateParameter(added));
            Assert.Equal("nvarchar", GenFunctionDal.GetParamByFuncID(fid).Single(p => p.P_id == added.P_id).P_type);
            Assert.True(GenFunctionDal.DeleteParameter(added.P_id));
            // The second delete finds no row, so it reports false.
            Assert.False(GenFunctionDal.DeleteParameter(added.P_id));

            // 向导的修改：先删参数，再改函数
            Assert.True(GenFunctionDal.DeletePara(fid));
            f.F_id = fid;
            f.F_name = "GetOrdersOfCustomer";
            // The earlier FunctionInfo is reused with F_id set, so the update targets the stored
            // row; DeletePara has already removed all three parameter kinds, as the three empty
            // lists below confirm.
            Assert.True(GenFunctionDal.UpdateFunction(f));
            FunctionInfo edited = GenFunctionDal.GetFunctionAllInfoByPK(fid);
            Assert.Equal("GetOrdersOfCustomer", GenFunctionDal.GetFunctionByPK(fid).F_name);
            Assert.Empty(edited.ParaInput);
            Assert.Empty(edited.ParaOutput);
            Assert.Empty(edited.ParaFunction);
            // The DAL's full view still lists this one function, now renamed.
            Assert.Equal(new[] { fid }, GenDalDal.GetFullDalByPK(dal).Functions.Select(x => x.F_id));

            Assert.True(GenFunctionDal.DeleteFunction(fid));
            // A function id with no row gives null rather than an exception.
            Assert.Null(GenFunctionDal.GetFunctionByPK(fid));
            Assert.True(GenDalDal.DeleteDAL(dal));
        }

        [Fact]
        public void SqlHelperMethodIsFoundOnlyForPairsThatWriteCode()
        {
            Assert.Equal("ExecuteNonQuery", GenFunctionDal.GetSQLMethod((int)ProcType.ExecuteNonquery, (int)TypeTrans.NoResult));
            Assert.Equal("ExecuteScalar", GenFunctionDal.GetSQLMethod((int)ProcType.ExecuteScalar, (int)TypeTrans.SingleValue));
            Assert.Equal("ExecuteReader", GenFunctionDal.GetSQLMethod((int)ProcType.ExecuteReader, (int)TypeTrans.Model));
            // Mismatched pairs such as a scalar command with a list-of-models result, or a reader
            // with multiple values, give an empty string instead of a method name.
            Assert.Equal("", GenFunctionDal.GetSQLMethod((int)ProcType.ExecuteScalar, (int)TypeTrans.IListModel));
            Assert.Equal("", GenFunctionDal.GetSQLMethod((int)ProcType.ExecuteReader, (int)TypeTrans.MultiValue));
        }
    }
}
