/*
 * Counts attendance records from the V_AttInfo view per user, in three scopes: across all
 * departments (CZY methods), within one department (SLD methods), or for one user (MJ methods).
 * Each method builds a SQL string by adding optional time, user, department or name filters, runs
 * it through the helper field, and maps the rows into AttdanInfoCheckModel items that carry user
 * number, name, department and a count. The first MJ method and the GetAttInfo variants group by
 * user and then query the view again for each user to fill in name and department, while the CZY
 * and SLD GetInfoBySql variants group by those columns directly. Every method returns null, not an
 * empty list, when its query yields no rows.
 */
namespace RalbeNia.BLL
{
    using RalbeNia.Model;
    using Common;
    using DataBaseHelper;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class AttdanInfoCheckBLL
    {
        /// <summary>
        /// Each instance of this class creates its own helper, and all six queries run through it.
        /// </summary>
        private Class_SqlDataBaseHelperService sqlHelper = new Class_SqlDataBaseHelperService();

        /// <summary>
        /// Doubles every single quote so that a caller's text stays inside the surrounding quoted
        /// SQL literal; for example, a'b is sent as a''b. A null value comes back as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Counts rows per user in V_AttInfo across all departments. An empty startTime or endTime
        /// skips that bound, and a userNo of -1 means every user. Both bounds are strict, so a row
        /// whose Time equals a bound is not counted.
        /// </summary>
        public List<AttdanInfoCheckModel> CZYGetAttInfo(string startTime, string endTime, int userNo)
        {
            // The 1=1 lets each optional filter be added with a leading "and", whichever of them
            // apply.
            string sql = "select UserNo,count(*) as AttdanInfoCount from V_AttInfo where 1=1";
            if (startTime != "")
            {
                sql = sql + string.Format(" and Time>'{0}'", EscapeSql(startTime));
            }
            if (endTime != "")
            {
                sql = sql + string.Format(" and Time<'{0}' ", EscapeSql(endTime));
            }
            if (userNo != -1)
            {
                sql = sql + string.Format(" and UserNo={0}", userNo);
            }
            sql = sql + " group by UserNo";
            List<AttdanInfoCheckModel> list = new List<AttdanInfoCheckModel>();
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            // No rows yields null rather than an empty list, so callers must check for null.
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    AttdanInfoCheckModel item = new AttdanInfoCheckModel();
                    // The grouped query returns only UserNo and the count, so name and department
                    // come from a second query per user with no time filter. With n users this
                    // runs n+1 queries.
                    int countedUserNo = table.Rows[i]["UserNo"].ToString().ToInt();
                    sql = string.Format("select * from V_AttInfo where UserNo={0}", countedUserNo);
                    DataTable userTable = this.sqlHelper.UnlinkSingleTableQuery(sql);
                    // Row 0 exists here because the same view already returned this user under
                    // stricter filters.
                    item.UserNo = userTable.Rows[0]["UserNo"].ToString().ToInt();
                    item.Human_name = userTable.Rows[0]["Human_name"].ToString().ToNotNullString();
                    item.DepartmentNo = userTable.Rows[0]["DepartmentNo"].ToString().ToInt();
                    // The count comes from the filtered grouped row, not from the unfiltered
                    // lookup.
                    item.AttdanInfoCount = table.Rows[i]["AttdanInfoCount"].ToString().ToInt();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Works like CZYGetAttInfo, but groups by UserNo, DepartmentNo and Human_name in a single
        /// query, so no lookup per user is needed. A deptNo of 500000 leaves departments
        /// unfiltered. A null userName or the literal 未选择 leaves names unfiltered.
        /// </summary>
        public List<AttdanInfoCheckModel> CZYGetInfoBySql(string startTime, string endTime, int deptNo, string userName)
        {
            string sql = "select UserNo,DepartmentNo,Human_name,Count(UserNo) as AttdanInfoCount from V_AttInfo where 1=1 ";
            if (startTime != "")
            {
                sql = sql + string.Format(" and Time>'{0}'", EscapeSql(startTime));
            }
            if (endTime != "")
            {
                sql = sql + string.Format(" and Time<'{0}' ", EscapeSql(endTime));
            }
            if (deptNo != 500000)
            {
                sql = sql + string.Format(" and DepartmentNo ={0}", deptNo);
            }
            // The name must match exactly, with its quotes doubled by EscapeSql.
            if ((userName != null) && (userName != "未选择"))
            {
                sql = sql + string.Format(" and Human_name='{0}'", EscapeSql(userName));
            }
            // Because the grouping uses all three selected columns, a user who appears in the view
            // with two departments or two names yields two items.
            sql = sql + " group by UserNo,DepartmentNo,Human_name";
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            List<AttdanInfoCheckModel> list = new List<AttdanInfoCheckModel>();
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    AttdanInfoCheckModel item = new AttdanInfoCheckModel();
                    item.UserNo = table.Rows[i]["UserNo"].ToString().ToInt();
                    item.Human_name = table.Rows[i]["Human_name"].ToString().ToNotNullString();
                    item.DepartmentNo = table.Rows[i]["DepartmentNo"].ToString().ToInt();
                    item.AttdanInfoCount = table.Rows[i]["AttdanInfoCount"].ToString().ToInt();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Department-scoped version of CZYGetAttInfo: departmentNo is always applied, while the
        /// time bounds and userNo (-1 for all users) stay optional. The lookup per user takes name
        /// and department from that user's first row in the whole view, without limiting it to
        /// departmentNo.
        /// </summary>
        public List<AttdanInfoCheckModel> SLDGetAttInfo(string startTime, string endTime, int userNo, int departmentNo)
        {
            string sql = string.Format("select DepartmentNo,UserNo,count(*) as AttdanInfoCount from V_AttInfo where DepartmentNo={0}", departmentNo);
            if (startTime != "")
            {
                sql = sql + string.Format(" and Time>'{0}'", EscapeSql(startTime));
            }
            if (endTime != "")
            {
                sql = sql + string.Format(" and Time<'{0}' ", EscapeSql(endTime));
            }
            if (userNo != -1)
            {
                sql = sql + string.Format(" and UserNo={0}", userNo);
            }
            sql = sql + " group by UserNo,DepartmentNo";
            List<AttdanInfoCheckModel> list = new List<AttdanInfoCheckModel>();
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    AttdanInfoCheckModel item = new AttdanInfoCheckModel();
                    int countedUserNo = table.Rows[i]["UserNo"].ToString().ToInt();
                    sql = string.Format("select * from V_AttInfo where UserNo={0}", countedUserNo);
                    DataTable userTable = this.sqlHelper.UnlinkSingleTableQuery(sql);
                    item.UserNo = userTable.Rows[0]["UserNo"].ToString().ToInt();
                    item.Human_name = userTable.Rows[0]["Human_name"].ToString().ToNotNullString();
                    item.DepartmentNo = userTable.Rows[0]["DepartmentNo"].ToString().ToInt();
                    item.AttdanInfoCount = table.Rows[i]["AttdanInfoCount"].ToString().ToInt();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Department-scoped version of CZYGetInfoBySql: deptNo is always applied, and 500000 gets
        /// no special treatment. Unlike the CZY method, only the literal 未选择 skips the name filter;
        /// any other value, including null, adds a Human_name condition.
        /// </summary>
        public List<AttdanInfoCheckModel> SLDGetInfoBySql(string startTime, string endTime, int deptNo, string userName)
        {
            string sql = string.Format("select UserNo,DepartmentNo,Human_name,Count(UserNo) as AttdanInfoCount from V_AttInfo where DepartmentNo={0}", deptNo);
            if (startTime != "")
            {
                sql = sql + string.Format(" and Time>'{0}'", EscapeSql(startTime));
            }
            if (endTime != "")
            {
                sql = sql + string.Format(" and Time<'{0}' ", EscapeSql(endTime));
            }
            if (userName != "未选择")
            {
                sql = sql + string.Format(" and Human_name='{0}'", EscapeSql(userName));
            }
            sql = sql + " group by UserNo,DepartmentNo,Human_name";
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            List<AttdanInfoCheckModel> list = new List<AttdanInfoCheckModel>();
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    AttdanInfoCheckModel item = new AttdanInfoCheckModel();
                    item.UserNo = table.Rows[i]["UserNo"].ToString().ToInt();
                    item.Human_name = table.Rows[i]["Human_name"].ToString().ToNotNullString();
                    item.DepartmentNo = table.Rows[i]["DepartmentNo"].ToString().ToInt();
                    item.AttdanInfoCount = table.Rows[i]["AttdanInfoCount"].ToString().ToInt();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Counts one user's rows. Since userNo is always in the WHERE clause, the grouped result
        /// has at most one row. Name and department come from a follow-up query that reads the
        /// first row for that user.
        /// </summary>
        public List<AttdanInfoCheckModel> MJGetAttInfo(string startTime, string endTime, int userNo)
        {
            string sql = string.Format("select UserNo,count(*) as AttdanInfoCount from V_AttInfo where UserNo={0}", userNo);
            if (startTime != "")
            {
                sql = sql + string.Format(" and Time>'{0}'", EscapeSql(startTime));
            }
            if (endTime != "")
            {
                sql = sql + string.Format(" and Time<'{0}' ", EscapeSql(endTime));
            }
            sql = sql + " group by UserNo";
            List<AttdanInfoCheckModel> list = new List<AttdanInfoCheckModel>();
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    AttdanInfoCheckModel item = new AttdanInfoCheckModel();
                    int countedUserNo = table.Rows[i]["UserNo"].ToString().ToInt();
                    sql = string.Format("select * from V_AttInfo where UserNo={0}", countedUserNo);
                    DataTable userTable = this.sqlHelper.UnlinkSingleTableQuery(sql);
                    item.UserNo = userTable.Rows[0]["UserNo"].ToString().ToInt();
                    item.Human_name = userTable.Rows[0]["Human_name"].ToString().ToNotNullString();
                    item.DepartmentNo = userTable.Rows[0]["DepartmentNo"].ToString().ToInt();
                    item.AttdanInfoCount = table.Rows[i]["AttdanInfoCount"].ToString().ToInt();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Returns a one-item list for one user. Here the count is the number of raw view rows that
        /// pass the filters, not a SQL COUNT: for example, 12 matching rows give AttdanInfoCount
        /// 12, with name and department taken from the first row.
        /// </summary>
        public List<AttdanInfoCheckModel> MJGetInfoBySql(string startTime, string endTime, int userNo)
        {
            string sql = string.Format("select * from V_AttInfo where UserNo={0} ", userNo);
            if (startTime != "")
            {
                sql = sql + string.Format(" and Time>'{0}'", EscapeSql(startTime));
            }
            if (endTime != "")
            {
                sql = sql + string.Format(" and Time<'{0}' ", EscapeSql(endTime));
            }
            if (userNo != -1)
            {
                sql = sql + string.Format(" and UserNo={0}", userNo);
            }
            List<AttdanInfoCheckModel> list = new List<AttdanInfoCheckModel>();
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            if (table.Rows.Count > 0)
            {
                AttdanInfoCheckModel item = new AttdanInfoCheckModel();
                item.UserNo = table.Rows[0]["UserNo"].ToString().ToInt();
                item.Human_name = table.Rows[0]["Human_name"].ToString().ToNotNullString();
                item.DepartmentNo = table.Rows[0]["DepartmentNo"].ToString().ToInt();
                item.AttdanInfoCount = table.Rows.Count;
                list.Add(item);
                return list;
            }
            return null;
        }
    }
}
