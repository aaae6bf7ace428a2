using DataBaseHelper;
using Xunit;

// All tests share one database, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalbeNia.Tests
{
    /// <summary>
    /// Empties the tables and puts in one small fixed set of rows; each database test class calls it
    /// from its constructor, so every test starts from the same rows.
    /// </summary>
    public static class Db
    {
        public static void Reset()
        {
            Class_SqlDataBaseHelperService sqlHelper = new Class_SqlDataBaseHelperService();
            sqlHelper.LinkSqlNonQuery(
                "delete from AttdanInfo; delete from Users; delete from MachineInfo; delete from Department;" +
                "insert into Department values(10,'客运车间'),(20,'机务段');" +
                "insert into Users values(1001,1,1,1,1,'pw1','张三',11,10,'1990-05-01','zs')," +
                "(1002,2,1,1,2,'pw2','李四',12,10,'1992-08-15','ls'),(2001,3,2,1,1,'pw3','王五',21,20,'1985-01-20','ww');" +
                "insert into MachineInfo values('T1','东门','M-1'),('T2','西门','M-2');" +
                "insert into AttdanInfo values('T1',1001,'张三',1,1,0,'2026-12-01 08:00:00',0,'是')," +
                "('T2',1001,'张三',1,1,0,'2026-12-02 08:00:00',0,'是'),('T1',1002,'李四',1,1,0,'2026-12-01 09:00:00',0,'是')," +
                "('T1',2001,'王五',1,1,0,'2026-12-03 08:00:00',0,'是')");
        }
    }
}
