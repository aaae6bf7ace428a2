/*
 * Checks the per-employee clock-in counts of AttdanInfoCheckBLL against the rows Db.Reset puts in:
 * 1001 has two clock-ins, 1002 and 2001 one each. The CZY methods count every department, the SLD
 * methods one department and the MJ methods one employee. An empty time bound leaves that side
 * open. As filters, -1 for the employee number, 500000 for the department and 未选择 or null for the
 * name leave that filter open. A query matching nothing returns null rather than an empty list.
 */
using RalbeNia.BLL;
using RalbeNia.Model;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace RalbeNia.Tests
{
    public class AttdanInfoCheckBLLTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the constructor resets the rows before
        /// every one.
        /// </summary>
        private AttdanInfoCheckBLL checkBLL;

        public AttdanInfoCheckBLLTests()
        {
            Db.Reset();
            checkBLL = new AttdanInfoCheckBLL();
        }

        [Fact]
        public void CountsEveryEmployeeByTimeAndEmployee()
        {
            List<AttdanInfoCheckModel> counts = checkBLL.CZYGetAttInfo("", "", -1);
            Assert.Equal("1001:2 1002:1 2001:1", Counts(counts));
            AssertEmployee(counts.Single(c => c.UserNo == 2001), "王五", 20);
        }

        [Fact]
        public void CountsEveryEmployeeByTimeDepartmentAndName()
        {
            // Both of 张三's rows, 1 December 08:00 and 2 December 08:00, lie before 2 December
            // 12:00, so the count is 2.
            List<AttdanInfoCheckModel> counts = checkBLL.CZYGetInfoBySql("2026-12-01", "2026-12-02 12:00", 10, "张三");
            Assert.Equal("1001:2", Counts(counts));
            AssertEmployee(counts[0], "张三", 10);
        }

        [Fact]
        public void CountsADepartmentByTimeAndEmployee()
        {
            List<AttdanInfoCheckModel> counts = checkBLL.SLDGetAttInfo("", "", -1, 10);
            Assert.Equal("1001:2 1002:1", Counts(counts));
            AssertEmployee(counts.Single(c => c.UserNo == 1002), "李四", 10);
        }

        [Fact]
        public void CountsADepartmentByTimeAndName()
        {
            List<AttdanInfoCheckModel> counts = checkBLL.SLDGetInfoBySql("", "2026-12-01 12:00", 10, "李四");
            Assert.Equal("1002:1", Counts(counts));
            AssertEmployee(counts[0], "李四", 10);
        }

        [Fact]
        public void CountsOneEmployeeByTime()
        {
            List<AttdanInfoCheckModel> counts = checkBLL.MJGetAttInfo("", "", 1001);
            Assert.Equal("1001:2", Counts(counts));
            AssertEmployee(counts[0], "张三", 10);
        }

        [Fact]
        public void CountsOneEmployeeFromItsRows()
        {
            List<AttdanInfoCheckModel> counts = checkBLL.MJGetInfoBySql("2026-12-01", "2026-12-31", 1001);
            Assert.Equal("1001:2", Counts(counts));
            AssertEmployee(counts[0], "张三", 10);
        }

        [Fact]
        public void TimeRangeLeavesRowsOut()
        {
            // A start of 1 December 12:00 drops the 1 December rows: 1001 keeps only its 2
            // December row, 1002 drops out and 2001 keeps its 3 December row.
            Assert.Equal("1001:1 2001:1", Counts(checkBLL.CZYGetAttInfo("2026-12-01 12:00", "2026-12-31", -1)));
            Assert.Equal("1001:1 1002:1", Counts(checkBLL.SLDGetAttInfo("2026-12-01", "2026-12-01 12:00", -1, 10)));
            Assert.Equal("1001:1", Counts(checkBLL.MJGetAttInfo("2026-12-01 12:00", "2026-12-31", 1001)));
            Assert.Equal("1001:1", Counts(checkBLL.MJGetInfoBySql("2026-12-01 12:00", "", 1001)));
        }

        [Fact]
        public void UserNoNarrowsUnlessMinusOne()
        {
            Assert.Equal("1002:1", Counts(checkBLL.CZYGetAttInfo("", "", 1002)));
            Assert.Equal("1001:2", Counts(checkBLL.SLDGetAttInfo("", "", 1001, 10)));
        }

        [Fact]
        public void DepartmentAndNameNarrowUnlessAll()
        {
            Assert.Equal("1001:2 1002:1 2001:1", Counts(checkBLL.CZYGetInfoBySql("", "", 500000, "未选择")));
            // A null name does not narrow, so department 20 alone leaves only 2001.
            Assert.Equal("2001:1", Counts(checkBLL.CZYGetInfoBySql("", "", 20, null)));
            Assert.Equal("1001:2", Counts(checkBLL.CZYGetInfoBySql("", "", 500000, "张三")));
            Assert.Equal("1001:2 1002:1", Counts(checkBLL.SLDGetInfoBySql("", "", 10, "未选择")));
        }

        [Fact]
        public void NothingMatchingGivesNull()
        {
            Assert.Null(checkBLL.CZYGetAttInfo("2030-01-01", "", -1));
            // A name with a quote finds nothing and gives null without the query failing.
            Assert.Null(checkBLL.CZYGetInfoBySql("", "", 500000, "O'Brien"));
            Assert.Null(checkBLL.SLDGetAttInfo("", "", -1, 99));
            Assert.Null(checkBLL.MJGetAttInfo("", "", 9999));
            Assert.Null(checkBLL.MJGetInfoBySql("", "", 9999));
        }

        /// <summary>
        /// Sorting by UserNo makes the text independent of the order the rows come back in, e.g.
        /// 1001:2 1002:1.
        /// </summary>
        private static string Counts(List<AttdanInfoCheckModel> counts)
        {
            return string.Join(" ", counts.OrderBy(c => c.UserNo).Select(c => c.UserNo + ":" + c.AttdanInfoCount));
        }

        private static void AssertEmployee(AttdanInfoCheckModel count, string name, int departmentNo)
        {
            Assert.Equal(name, count.Human_name);
            Assert.Equal(departmentNo, count.DepartmentNo);
        }
    }
}
