/*
 * Runs each BLL class against the rows of Db.Reset: three users in departments 10 and 20,
 * terminals T1 at 东门 and T2 at 西门, and four clock-ins. The AttInfoViewBLL tests read joined rows
 * that carry the employee's name, department name and terminal location, and trace how time, name
 * and terminal filters narrow them per role. Other tests check that lookups matching nothing give
 * null, that quotes in text stay data, and that finished calls hold no connection.
 */
using RalbeNia.BLL;
using RalbeNia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace RalbeNia.Tests
{
    public class BLLTests
    {
        public BLLTests()
        {
            Db.Reset();
        }

        [Fact]
        public void ListsAllUsers()
        {
            UserBLL userBLL = new UserBLL();
            // GetAllUsers and GetAllUser go through the same assertions, so both must return every
            // user with department and birthday filled.
            foreach (List<UserModel> users in new[] { userBLL.GetAllUsers(), userBLL.GetAllUser() })
            {
                Assert.Equal(new[] { 1001, 1002, 2001 }, users.Select(u => u.UserNo).OrderBy(n => n));
                UserModel user = users.Single(u => u.UserNo == 1002);
                Assert.Equal("李四", user.Human_name);
                Assert.Equal(10, user.DepartmentNo);
                Assert.Equal(new DateTime(1992, 8, 15), user.BirthDay);
            }
        }

        [Fact]
        public void GetsOneUserByNumber()
        {
            UserModel user = new UserBLL().GetOneUserByUserNo(2001);
            Assert.Equal("王五", user.Human_name);
            Assert.Equal(20, user.DepartmentNo);
            Assert.Equal("pw3", user.PassWord);
            Assert.Equal("ww", user.Alias);
        }

        [Fact]
        public void LogsInWithTheRightPassword()
        {
            Assert.True(new UserBLL().IsCanLog(1001, "pw1"));
        }

        [Fact]
        public void ListsTheUsersOfADepartment()
        {
            Assert.Equal(new[] { 1001, 1002 }, new UserBLL().GetAllUserByDep(10).Select(u => u.UserNo).OrderBy(n => n));
        }

        [Fact]
        public void ListsAllDepartments()
        {
            List<DeptModel> depts = new DeptBLL().GetAllDeptName();
            Assert.Equal(2, depts.Count);
            Assert.Equal("机务段", depts.Single(d => d.DeptNo == 20).DeptName);
        }

        [Fact]
        public void ListsAllTerminals()
        {
            List<MachineModel> machines = new MachineBLL().GetAllMachine();
            Assert.Equal(2, machines.Count);
            MachineModel machine = machines.Single(m => m.MachineNo == "T2");
            Assert.Equal("西门", machine.MachineLoc);
            Assert.Equal("M-2", machine.MachineId);
        }

        [Fact]
        public void AddsOneClockIn()
        {
            AttdanInfoBLL attdanInfoBLL = new AttdanInfoBLL();
            DateTime time = new DateTime(2026, 12, 5, 10, 15, 30);
            // IsPass is not set in the model, yet the stored row reads back as 是; the time is
            // unique among the rows, so looking it up finds the added one.
            Assert.True(attdanInfoBLL.AddOneInfo(new AttdanInfoModel { TMNo = "T2", EnNo = 1002, Name = "李四", GMNo = 1, Type = 2, Time = time }));
            AttdanInfoModel added = attdanInfoBLL.GetAllAttdanInfo().Single(a => a.Time == time);
            Assert.Equal(1002, added.EnNo);
            Assert.Equal("T2", added.TMNo);
            Assert.Equal(2, added.Type);
            Assert.Equal("是", added.IsPass);
        }

        [Fact]
        public void ListsAllClockIns()
        {
            List<AttdanInfoModel> infos = new AttdanInfoBLL().GetAllAttdanInfo();
            Assert.Equal(4, infos.Count);
            AttdanInfoModel info = infos.Single(a => a.EnNo == 2001);
            Assert.Equal("王五", info.Name);
            Assert.Equal(new DateTime(2026, 12, 3, 8, 0, 0), info.Time);
            // Each of the four rows must carry its own No.
            Assert.Equal(4, infos.Select(a => a.No).Distinct().Count());
        }

        [Fact]
        public void StationDutyOfficerGetsAllRecords()
        {
            List<AttInfoView> rows = new AttInfoViewBLL().CZYGetAllInfo();
            // The order is asserted exactly: 李四's 1 December 09:00 row comes after both of 张三's
            // rows, so rows are grouped by employee number rather than ordered by time, and
            // rows[1] is 张三's later row at T2.
            Assert.Equal(new[] { 1001, 1001, 1002, 2001 }, rows.Select(r => r.UserNo));
            AssertRow(rows[1], 1001, "张三", "客运车间", "西门", new DateTime(2026, 12, 2, 8, 0, 0));
        }

        [Fact]
        public void IdleBLLObjectsHoldNoConnection()
        {
            // More live objects than the connection pool's default 100 connections.
            List<AttInfoViewBLL> viewBLLs = new List<AttInfoViewBLL>();
            // Every object stays in the list, so none can be collected; the 101st query succeeds
            // only if each earlier call gave its connection back before returning.
            for (int i = 0; i < 101; i++)
            {
                viewBLLs.Add(new AttInfoViewBLL());
                Assert.Equal(4, viewBLLs[i].CZYGetAllInfo().Count);
            }
        }

        [Fact]
        public void StationDutyOfficerFiltersRecords()
        {
            // From 08:30 on 1 December to noon on 2 December on T1, 张三's 08:00 row is too early,
            // his 2 December row is on T2 and 王五's is on 3 December, leaving 李四's 09:00 row.
            List<AttInfoView> rows = new AttInfoViewBLL().CZYGetInfoBySql("2026-12-01 08:30", "2026-12-02 12:00", "", "T1");
            AssertRow(rows.Single(), 1002, "李四", "客运车间", "东门", new DateTime(2026, 12, 1, 9, 0, 0));
        }

        [Fact]
        public void DepartmentGetsAllItsRecords()
        {
            AssertRow(new AttInfoViewBLL().SLDGetAllInfo(20).Single(), 2001, "王五", "机务段", "东门", new DateTime(2026, 12, 3, 8, 0, 0));
        }

        [Fact]
        public void DepartmentFiltersItsRecords()
        {
            // 张 matches part of 张三, -1 leaves the terminal open, and the end at 23:59 on 1
            // December drops his 2 December row.
            List<AttInfoView> rows = new AttInfoViewBLL().SLDGetInfoBySql("", "2026-12-01 23:59", "张", "-1", 10);
            AssertRow(rows.Single(), 1001, "张三", "客运车间", "东门", new DateTime(2026, 12, 1, 8, 0, 0));
        }

        [Fact]
        public void EmployeeGetsAllHisRecords()
        {
            List<AttInfoView> rows = new AttInfoViewBLL().MJGetAllInfo(1001);
            Assert.Equal(new[] { "东门", "西门" }, rows.Select(r => r.TMLoc).OrderBy(l => l));
            Assert.All(rows, r => Assert.Equal("张三", r.Human_name));
        }

        [Fact]
        public void EmployeeFiltersHisRecords()
        {
            // Starting at noon on 1 December leaves only 张三's 2 December row at 西门.
            List<AttInfoView> rows = new AttInfoViewBLL().MJGetInfoBySql("2026-12-01 12:00", "", 1001, "-1");
            AssertRow(rows.Single(), 1001, "张三", "客运车间", "西门", new DateTime(2026, 12, 2, 8, 0, 0));
        }

        [Fact]
        public void NoMatchGivesNull()
        {
            Assert.Null(new UserBLL().GetOneUserByUserNo(9999));
            Assert.Null(new UserBLL().GetAllUserByDep(99));
            Assert.Null(new AttInfoViewBLL().CZYGetInfoBySql("2030-01-01", "", "", "-1"));
            Assert.Null(new AttInfoViewBLL().MJGetAllInfo(9999));
        }

        [Fact]
        public void WrongPasswordOrUserIsRefused()
        {
            Assert.False(new UserBLL().IsCanLog(1001, "pw2"));
            Assert.False(new UserBLL().IsCanLog(9999, "pw1"));
        }

        [Fact]
        public void QuoteInNameOrPasswordDoesNotBreakTheSql()
        {
            // Quotes in the password, the name filter and the terminal number are taken as data:
            // the login stays refused, the search finds nothing and T'1 reads back unchanged.
            Assert.False(new UserBLL().IsCanLog(1001, "x' or '1'='1"));
            Assert.Null(new AttInfoViewBLL().CZYGetInfoBySql("", "", "O'Brien", "-1"));
            AttdanInfoBLL attdanInfoBLL = new AttdanInfoBLL();
            Assert.True(attdanInfoBLL.AddOneInfo(new AttdanInfoModel { TMNo = "T'1", EnNo = 1001, Name = "O'Brien", Time = new DateTime(2026, 12, 6) }));
            Assert.Equal("T'1", attdanInfoBLL.GetAllAttdanInfo().Single(a => a.Name == "O'Brien").TMNo);
        }

        [Fact]
        public void EachFilterNarrows()
        {
            AttInfoViewBLL viewBLL = new AttInfoViewBLL();
            Assert.Equal(4, viewBLL.CZYGetInfoBySql("", "", "", "-1").Count);
            // A start of 10:00 on 1 December keeps the 2 and 3 December rows; an end at the same
            // time keeps the 08:00 and 09:00 rows instead.
            Assert.Equal(new[] { 1001, 2001 }, viewBLL.CZYGetInfoBySql("2026-12-01 10:00", "", "", "-1").Select(r => r.UserNo));
            Assert.Equal(new[] { 1001, 1002 }, viewBLL.CZYGetInfoBySql("", "2026-12-01 10:00", "", "-1").Select(r => r.UserNo));
            // 四 matches part of 李四, and T2 holds only 张三's 2 December row.
            Assert.Equal(new[] { 1002 }, viewBLL.CZYGetInfoBySql("", "", "四", "-1").Select(r => r.UserNo));
            Assert.Equal(new[] { 1001 }, viewBLL.CZYGetInfoBySql("", "", "", "T2").Select(r => r.UserNo));
        }

        private static void AssertRow(AttInfoView row, int userNo, string name, string deptName, string tmLoc, DateTime time)
        {
            Assert.Equal(userNo, row.UserNo);
            Assert.Equal(name, row.Human_name);
            Assert.Equal(deptName, row.DeptName);
            Assert.Equal(tmLoc, row.TMLoc);
            Assert.Equal(time, row.Time);
        }
    }
}
