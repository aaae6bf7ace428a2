/*
 * Calls each of the five query methods of Class_SqlDataBaseHelperService with plain SQL against
 * the Db.Reset rows and checks the value, reader, row count, DataSet or DataTable each returns.
 */
using DataBaseHelper;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace RalbeNia.Tests
{
    public class DataBaseHelperTests
    {
        private Class_SqlDataBaseHelperService sqlHelper;

        public DataBaseHelperTests()
        {
            Db.Reset();
            sqlHelper = new Class_SqlDataBaseHelperService();
        }

        [Fact]
        public void LinkSingleSqlQueryReturnsTheCount()
        {
            // The first column of the single result row comes back, here the count of three users.
            Assert.Equal(3, sqlHelper.LinkSingleSqlQuery("select count(*) from Users"));
        }

        [Fact]
        public void LinkMultiSqlQueryReadsTheRows()
        {
            // The caller disposes the reader; department 10 has two users, so Read succeeds twice,
            // 张三 first by the order by, and then returns false.
            using (SqlDataReader reader = sqlHelper.LinkMultiSqlQuery("select Human_name from Users where DepartmentNo=10 order by UserNo"))
            {
                Assert.True(reader.Read());
                Assert.Equal("张三", reader["Human_name"]);
                Assert.True(reader.Read());
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void LinkSqlNonQueryReturnsTheChangedRows()
        {
            // The return value counts the changed rows: 1001 and 1002 are in department 10.
            Assert.Equal(2, sqlHelper.LinkSqlNonQuery("update Users set Alias='x' where DepartmentNo=10"));
            Assert.Equal(2, sqlHelper.LinkSingleSqlQuery("select count(*) from Users where Alias='x'"));
        }

        [Fact]
        public void UnlinkMultiTableQueryFillsEveryTable()
        {
            // Two select statements fill two tables in the same order, so Tables[1] holds the
            // departments.
            DataSet ds = sqlHelper.UnlinkMultiTableQuery("select * from Users; select * from Department");
            Assert.Equal(2, ds.Tables.Count);
            Assert.Equal(3, ds.Tables[0].Rows.Count);
            Assert.Equal("机务段", ds.Tables[1].Select("DepartmentNo=20")[0]["DepartmentName"]);
        }

        [Fact]
        public void UnlinkSingleTableQueryFillsOneTable()
        {
            DataTable table = sqlHelper.UnlinkSingleTableQuery("select * from MachineInfo where MachineNo='T2'");
            Assert.Single(table.Rows);
            Assert.Equal("西门", table.Rows[0]["MachineLoc"]);
        }
    }
}
