/*
 * Resets the four tables to one department, two employees and one terminal through raw SQL, then
 * adds four clock-ins through AttdanInfoBLL and prints results from UserBLL, AttInfoViewBLL and
 * AttdanInfoCheckBLL. The SQL setup must run first, since the clock-ins refer to employee numbers
 * 1001 and 1002 and terminal T01.
 */
using DataBaseHelper;
using RalbeNia.BLL;
using RalbeNia.Model;
using System;

namespace Example
{
    /// <summary>
    /// 示例：放入一个科室、两名员工和一台考勤机，添加打卡记录，再按各个角色查询。
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            Class_SqlDataBaseHelperService sqlHelper = new Class_SqlDataBaseHelperService();
            // The clock-ins are deleted first and the departments last, so each table is emptied
            // before the table its rows name.
            sqlHelper.LinkSqlNonQuery("delete from AttdanInfo; delete from Users; delete from MachineInfo; delete from Department");
            sqlHelper.LinkSqlNonQuery("insert into Department values(10,'客运车间')");
            sqlHelper.LinkSqlNonQuery("insert into Users values(1001,1,1,1,1,'123456','张三',0,10,'1990-05-01','zs')");
            sqlHelper.LinkSqlNonQuery("insert into Users values(1002,2,1,1,2,'654321','李四',0,10,'1992-08-15','ls')");
            sqlHelper.LinkSqlNonQuery("insert into MachineInfo values('T01','东门','M-01')");

            AttdanInfoBLL attdanInfoBLL = new AttdanInfoBLL();
            // Two of these clock-ins fall on 1 December and one on 2 December at 08:05.
            DateTime[] times = { new DateTime(2026, 12, 1, 8, 0, 0), new DateTime(2026, 12, 1, 17, 30, 0), new DateTime(2026, 12, 2, 8, 5, 0) };
            foreach (DateTime time in times)
            {
                attdanInfoBLL.AddOneInfo(new AttdanInfoModel { TMNo = "T01", EnNo = 1001, Name = "张三", Time = time });
            }
            attdanInfoBLL.AddOneInfo(new AttdanInfoModel { TMNo = "T01", EnNo = 1002, Name = "李四", Time = new DateTime(2026, 12, 2, 9, 0, 0) });

            Console.WriteLine("IsCanLog(1001, \"123456\"): " + new UserBLL().IsCanLog(1001, "123456"));
            Console.WriteLine("IsCanLog(1001, \"wrong\"): " + new UserBLL().IsCanLog(1001, "wrong"));
            Console.WriteLine("CZYGetAllInfo:");
            foreach (AttInfoView item in new AttInfoViewBLL().CZYGetAllInfo())
            {
                Console.WriteLine("  {0} {1} {2} {3:yyyy-MM-dd HH:mm} {4} {5}", item.UserNo, item.Human_name, item.DeptName, item.Time, item.TMLoc, item.IsPass);
            }
            Console.WriteLine("CZYGetInfoBySql(2026-12-02 .. 2026-12-03, every department and name):");
            // 500000 and null leave department and name open, so only the dates narrow: the 2
            // December rows are 1001 at 08:05 and 1002 at 09:00, one each.
            foreach (AttdanInfoCheckModel item in new AttdanInfoCheckBLL().CZYGetInfoBySql("2026-12-02", "2026-12-03", 500000, null))
            {
                Console.WriteLine("  {0} {1} {2}: {3}", item.UserNo, item.Human_name, item.DepartmentNo, item.AttdanInfoCount);
            }
        }
    }
}
