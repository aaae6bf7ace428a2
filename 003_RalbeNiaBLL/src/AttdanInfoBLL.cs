/*
 * Writes and reads raw attendance records in the AttdanInfo table through a per-instance database
 * helper. AddOneInfo formats one insert statement from a model and reports success from the
 * affected row count. GetAllAttdanInfo reads the whole table back into models and returns null
 * when the table is empty.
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
    public class AttdanInfoBLL
    {
        Class_SqlDataBaseHelperService sqlHelper = new Class_SqlDataBaseHelperService();
        /// <summary>
        /// 添加一条考勤记录信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddOneInfo(AttdanInfoModel model)
        {
            // The insert lists values by position, so the table's column order must match the
            // template. The last two columns are written as the literals 0 and '是'.
            string sql = "insert into AttdanInfo values('{0}',{1},'{2}',{3},{4},{5},'{6}',0,'是')";
            // Only TMNo and Name are escaped and quoted as strings. EnNo, GMNo, Type and Action go
            // in unquoted as numbers, and Time is quoted in its default text form.
            sql = string.Format(sql, EscapeSql(model.TMNo), model.EnNo, EscapeSql(model.Name), model.GMNo, model.Type, model.Action, model.Time, model.TimeInterval, model.IsPass);
            // Returns true when at least one row was affected.
            return sqlHelper.LinkSqlNonQuery(sql) > 0;
        }
        /// <summary>
        /// 获取到全部的考勤信息
        /// </summary>
        /// <returns></returns>
        public List<AttdanInfoModel> GetAllAttdanInfo()
        {
            List<AttdanInfoModel> res = new List<AttdanInfoModel>();
            string sql = "select * from AttdanInfo";
            DataTable dt = sqlHelper.UnlinkSingleTableQuery(sql);
            // An empty table yields null, not an empty list.
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    AttdanInfoModel model = new AttdanInfoModel();
                    model.No = dt.Rows[i]["No"].ToString().ToInt();
                    model.Action = dt.Rows[i]["Action"].ToString().ToInt();
                    model.EnNo = dt.Rows[i]["EnNo"].ToString().ToInt();
                    model.GMNo = dt.Rows[i]["GMNo"].ToString().ToInt();
                    model.Name = dt.Rows[i]["Name"].ToString().ToNotNullString();
                    model.Time = dt.Rows[i]["Time"].ToString().ToDateTime();
                    model.TMNo = dt.Rows[i]["TMNo"].ToString().ToNotNullString();
                    model.Type = dt.Rows[i]["Type"].ToString().ToInt();
                    // Here TimeInterval is read as an int, whereas the view model read in
                    // AttInfoViewBLL holds it as text.
                    model.TimeInterval = dt.Rows[i]["TimeInterval"].ToString().ToInt();
                    model.IsPass = dt.Rows[i]["IsPass"].ToString().ToNotNullString();
                    res.Add(model);
                }
                return res;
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
            // Quotes are doubled the same way as in AttInfoViewBLL, so a'b becomes a''b.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
