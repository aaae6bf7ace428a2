/*
 * Reads attendance rows from the V_AttInfo view for three caller scopes and turns each row into an
 * AttInfoView. The CZY methods cover every user, the SLD methods cover one department number and
 * the MJ methods cover one user number. Each scope has an unfiltered read and a filtered read. The
 * filtered reads build their SQL text by appending conditions, passing each string argument
 * through EscapeSql first. Every method runs its query through the shared sqlHelper and copies the
 * same ten columns into new objects. Every read returns null rather than an empty list when the
 * query yields no rows.
 */
using RalbeNia.Model;
using Common;
using DataBaseHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RalbeNia.BLL
{
    public class AttInfoViewBLL
    {
        /// <summary>
        /// Each AttInfoViewBLL instance owns its own helper, and every query method in the class
        /// goes through it.
        /// </summary>
        Class_SqlDataBaseHelperService sqlHelper = new Class_SqlDataBaseHelperService();
        /// <summary>
        /// 车站值班员获取全部数据
        /// </summary>
        /// <returns></returns>
        public List<AttInfoView> CZYGetAllInfo()
        {
            // The rows are sorted by user number and then by time, so each user's records come out
            // grouped and in time order.
            string sql = "Select * from V_AttInfo order by UserNo asc,Time asc";
            DataTable dt = sqlHelper.UnlinkSingleTableQuery(sql);
            List<AttInfoView> list = new List<AttInfoView>();
            AttInfoView item;
            // With zero rows the method returns null, not the empty list built above, so callers
            // must check for null before iterating.
            if(dt.Rows.Count>0)
            {
                for(int i=0;i<dt.Rows.Count;i++)
                {
                    item = new AttInfoView();
                    item.UserNo = dt.Rows[i]["UserNo"].ToString().ToInt();
                    item.DepartmentNo = dt.Rows[i]["DepartmentNo"].ToString().ToInt();
                    // The view's column names differ from the property names here: DepartmentName
                    // fills DeptName, and MachineLoc fills TMLoc.
                    item.DeptName = dt.Rows[i]["DepartmentName"].ToString().ToNotNullString();
                    item.Human_name= dt.Rows[i]["Human_name"].ToString().ToNotNullString();
                    item.Time = dt.Rows[i]["Time"].ToString().ToDateTime();
                    item.TMNo = dt.Rows[i]["TMNo"].ToString().ToNotNullString();
                    item.TMLoc = dt.Rows[i]["MachineLoc"].ToString().ToNotNullString();
                    item.Type = dt.Rows[i]["Type"].ToString().ToInt();
                    // TimeInterval and IsPass are kept as text in this model, while UserNo,
                    // DepartmentNo and Type are converted to integers.
                    item.TimeInterval = dt.Rows[i]["TimeInterval"].ToString().ToNotNullString();
                    item.IsPass = dt.Rows[i]["IsPass"].ToString().ToNotNullString();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }
        /// <summary>
        /// 车站值班员根据条件查询
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="userName"></param>
        /// <param name="tMNo"></param>
        /// <returns></returns>
        public List<AttInfoView> CZYGetInfoBySql(string startTime,string endTime, string userName, string tMNo)
        {
            // The always-true 1=1 lets each optional filter below start with " and", whether or
            // not an earlier filter was added.
            string sql = "select * from V_AttInfo where 1=1 ";
            // An empty string means no lower bound. The comparison is strict, so a record stamped
            // exactly at startTime is left out.
            if (startTime != "")
            {
                sql += string.Format(" and Time>'{0}'", EscapeSql(startTime));
            }
            if (endTime != "")
            {
                // An empty string means no upper bound. This bound is strict too, so a record
                // stamped exactly at endTime is left out.
                sql += string.Format(" and Time<'{0}'", EscapeSql(endTime));
            }
            if (userName != "")
            {
                // The % on both sides makes userName match as a substring anywhere in Human_name.
                // Only quotes are escaped, so a % or _ typed into userName still acts as a LIKE
                // wildcard.
                sql += string.Format(" and Human_name like '%{0}%'", EscapeSql(userName));
            }
            // The value "-1" means all machines. Any other value, including an empty string, adds
            // an exact TMNo match.
            if (tMNo != "-1")
            {
                sql += string.Format(" and TMNo='{0}'", EscapeSql(tMNo));
            }
            // The filtered result is ordered by UserNo only, so one user's records are not
            // guaranteed to be in time order, unlike in CZYGetAllInfo.
            sql += " order by UserNo";
            DataTable dt = sqlHelper.UnlinkSingleTableQuery(sql);
            List<AttInfoView> list = new List<AttInfoView>();
            AttInfoView item;
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    item = new AttInfoView();
                    item.UserNo = dt.Rows[i]["UserNo"].ToString().ToInt();
                    item.DepartmentNo = dt.Rows[i]["DepartmentNo"].ToString().ToInt();
                    item.DeptName = dt.Rows[i]["DepartmentName"].ToString().ToNotNullString();
                    item.Human_name = dt.Rows[i]["Human_name"].ToString().ToNotNullString();
                    item.Time = dt.Rows[i]["Time"].ToString().ToDateTime();
                    item.TMNo = dt.Rows[i]["TMNo"].ToString().ToNotNullString();
                    item.TMLoc = dt.Rows[i]["MachineLoc"].ToString().ToNotNullString();
                    item.Type = dt.Rows[i]["Type"].ToString().ToInt();
                    item.TimeInterval = dt.Rows[i]["TimeInterval"].ToString().ToNotNullString();
                    item.IsPass = dt.Rows[i]["IsPass"].ToString().ToNotNullString();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }
        /// <summary>
        /// 科室查询
        /// </summary>
        /// <param name="departmentId"></param>
        /// <returns></returns>
        public List<AttInfoView> SLDGetAllInfo(int departmentId)
        {
            // departmentId is an int, so it is formatted straight into the SQL without quotes or
            // escaping. No ORDER BY is given, so row order is left to the database.
            string sql = string.Format("Select * from V_AttInfo where DepartmentNo={0}",departmentId);
            DataTable dt = sqlHelper.UnlinkSingleTableQuery(sql);
            List<AttInfoView> list = new List<AttInfoView>();
            AttInfoView item;
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    item = new AttInfoView();
                    item.UserNo = dt.Rows[i]["UserNo"].ToString().ToInt();
                    item.DepartmentNo = dt.Rows[i]["DepartmentNo"].ToString().ToInt();
                    item.DeptName = dt.Rows[i]["DepartmentName"].ToString().ToNotNullString();
                    item.Human_name = dt.Rows[i]["Human_name"].ToString().ToNotNullString();
                    item.Time = dt.Rows[i]["Time"].ToString().ToDateTime();
                    item.TMNo = dt.Rows[i]["TMNo"].ToString().ToNotNullString();
                    item.TMLoc = dt.Rows[i]["MachineLoc"].ToString().ToNotNullString();
                    item.Type = dt.Rows[i]["Type"].ToString().ToInt();
                    item.TimeInterval = dt.Rows[i]["TimeInterval"].ToString().ToNotNullString();
                    item.IsPass = dt.Rows[i]["IsPass"].ToString().ToNotNullString();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }
        /// <summary>
        /// 科室查询加筛选
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="userName"></param>
        /// <param name="tMNo"></param>
        /// <param name="departmentId"></param>
        /// <returns></returns>
        public List<AttInfoView> SLDGetInfoBySql(string startTime, string endTime, string userName, string tMNo,int departmentId)
        {
            // The department condition takes the place of the 1=1 base, so the optional filters
            // below can still append with " and". They follow the same empty-string and "-1" rules
            // as in CZYGetInfoBySql.
            string sql = string.Format("select * from V_AttInfo where DepartmentNo={0} ",departmentId);
            if (startTime != "")
            {
                sql += string.Format(" and Time>'{0}'", EscapeSql(startTime));
            }
            if (endTime != "")
            {
                sql += string.Format(" and Time<'{0}'", EscapeSql(endTime));
            }
            if (userName != "")
            {
                sql += string.Format(" and Human_name like '%{0}%'", EscapeSql(userName));
            }
            if (tMNo != "-1")
            {
                sql += string.Format(" and TMNo='{0}'", EscapeSql(tMNo));
            }
            // Unlike CZYGetInfoBySql, nothing is appended for ordering before this query runs.
            DataTable dt = sqlHelper.UnlinkSingleTableQuery(sql);
            List<AttInfoView> list = new List<AttInfoView>();
            AttInfoView item;
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    item = new AttInfoView();
                    item.UserNo = dt.Rows[i]["UserNo"].ToString().ToInt();
                    item.DepartmentNo = dt.Rows[i]["DepartmentNo"].ToString().ToInt();
                    item.DeptName = dt.Rows[i]["DepartmentName"].ToString().ToNotNullString();
                    item.Human_name = dt.Rows[i]["Human_name"].ToString().ToNotNullString();
                    item.Time = dt.Rows[i]["Time"].ToString().ToDateTime();
                    item.TMNo = dt.Rows[i]["TMNo"].ToString().ToNotNullString();
                    item.TMLoc = dt.Rows[i]["MachineLoc"].ToString().ToNotNullString();
                    item.Type = dt.Rows[i]["Type"].ToString().ToInt();
                    item.TimeInterval = dt.Rows[i]["TimeInterval"].ToString().ToNotNullString();
                    item.IsPass = dt.Rows[i]["IsPass"].ToString().ToNotNullString();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }
        /// <summary>
        /// 门禁指纹员获取全部数据
        /// </summary>
        /// <returns></returns>
        public List<AttInfoView> MJGetAllInfo(int userNo)
        {
            // The read is limited to a single user number, inserted unquoted because it is an int.
            // As in the department methods, no ordering is requested.
            string sql = string.Format("Select * from V_AttInfo where UserNo={0}",userNo);
            DataTable dt = sqlHelper.UnlinkSingleTableQuery(sql);
            List<AttInfoView> list = new List<AttInfoView>();
            AttInfoView item;
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    item = new AttInfoView();
                    item.UserNo = dt.Rows[i]["UserNo"].ToString().ToInt();
                    item.DepartmentNo = dt.Rows[i]["DepartmentNo"].ToString().ToInt();
                    item.DeptName = dt.Rows[i]["DepartmentName"].ToString().ToNotNullString();
                    item.Human_name = dt.Rows[i]["Human_name"].ToString().ToNotNullString();
                    item.Time = dt.Rows[i]["Time"].ToString().ToDateTime();
                    item.TMNo = dt.Rows[i]["TMNo"].ToString().ToNotNullString();
                    item.TMLoc = dt.Rows[i]["MachineLoc"].ToString().ToNotNullString();
                    item.Type = dt.Rows[i]["Type"].ToString().ToInt();
                    item.TimeInterval = dt.Rows[i]["TimeInterval"].ToString().ToNotNullString();
                    item.IsPass = dt.Rows[i]["IsPass"].ToString().ToNotNullString();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }
        /// <summary>
        /// 门禁指纹员根据条件查询
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="userNo"></param>
        /// <param name="tMNo"></param>
        /// <returns></returns>
        public List<AttInfoView> MJGetInfoBySql(string startTime, string endTime,int userNo, string tMNo)
        {
            // This filtered read has no name filter because the user is already fixed by userNo.
            // The time and machine filters follow the CZYGetInfoBySql rules.
            string sql = string.Format("select * from V_AttInfo where UserNo={0}",userNo);
            if (startTime != "")
            {
                sql += string.Format(" and Time>'{0}'", EscapeSql(startTime));
            }
            if (endTime != "")
            {
                sql += string.Format(" and Time<'{0}'", EscapeSql(endTime));
            }
            if (tMNo != "-1")
            {
                sql += string.Format(" and TMNo='{0}'", EscapeSql(tMNo));
            }
            DataTable dt = sqlHelper.UnlinkSingleTableQuery(sql);
            List<AttInfoView> list = new List<AttInfoView>();
            AttInfoView item;
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    item = new AttInfoView();
                    item.UserNo = dt.Rows[i]["UserNo"].ToString().ToInt();
                    item.DepartmentNo = dt.Rows[i]["DepartmentNo"].ToString().ToInt();
                    item.DeptName = dt.Rows[i]["DepartmentName"].ToString().ToNotNullString();
                    item.Human_name = dt.Rows[i]["Human_name"].ToString().ToNotNullString();
                    item.Time = dt.Rows[i]["Time"].ToString().ToDateTime();
                    item.TMNo = dt.Rows[i]["TMNo"].ToString().ToNotNullString();
                    item.TMLoc = dt.Rows[i]["MachineLoc"].ToString().ToNotNullString();
                    item.Type = dt.Rows[i]["Type"].ToString().ToInt();
                    item.TimeInterval = dt.Rows[i]["TimeInterval"].ToString().ToNotNullString();
                    item.IsPass = dt.Rows[i]["IsPass"].ToString().ToNotNullString();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps a value inside its quoted SQL literal; for example,
            // a'b becomes a''b. A null value passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
