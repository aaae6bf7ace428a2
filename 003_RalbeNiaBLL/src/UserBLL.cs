/*
 * Reads users from the Users table and checks login credentials. Every read maps the same eleven
 * columns into UserModel, converting numeric ids with ToInt, the birthday with ToDateTime and text
 * with ToNotNullString. List queries return null when nothing matches, and the single-user lookup
 * returns null for an unknown number. IsCanLog reports only whether a row with matching user and
 * password exists.
 */
namespace RalbeNia.BLL
{
    using RalbeNia.Model;
    using Common;
    using DataBaseHelper;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class UserBLL
    {
        /// <summary>
        /// Each UserBLL instance creates its own helper, which all of its queries use.
        /// </summary>
        private Class_SqlDataBaseHelperService sqlHelper = new Class_SqlDataBaseHelperService();

        /// <summary>
        /// Loads every user. An empty Users table gives null instead of an empty list.
        /// </summary>
        public List<UserModel> GetAllUsers()
        {
            List<UserModel> list = new List<UserModel>();
            string sql = "select * from Users ";
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    UserModel item = new UserModel();
                    // Each cell is read as text first and then converted by the Common extensions,
                    // so a DBNull cell reaches them as an empty string.
                    item.UserNo = table.Rows[i]["UserNo"].ToString().ToInt();
                    item.UserRole = table.Rows[i]["UserRole"].ToString().ToInt();
                    item.UserGroupId = table.Rows[i]["UserGroupId"].ToString().ToInt();
                    item.TelTypeId = table.Rows[i]["TelTypeId"].ToString().ToInt();
                    item.SexualityId = table.Rows[i]["SexualityId"].ToString().ToInt();
                    item.PassWord = table.Rows[i]["PassWord"].ToString().ToNotNullString();
                    item.Human_name = table.Rows[i]["Human_name"].ToString().ToNotNullString();
                    item.DigtialPassId = table.Rows[i]["DigtialPassId"].ToString().ToInt();
                    item.DepartmentNo = table.Rows[i]["DepartmentNo"].ToString().ToInt();
                    item.BirthDay = table.Rows[i]["BirthDay"].ToString().ToDateTime();
                    item.Alias = table.Rows[i]["Alias"].ToString().ToNotNullString();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Fills a model from the first row for userNo. Because userNo is an int, it goes into the
        /// SQL as plain digits without quotes. The model created up front is discarded when no row
        /// matches, and null is returned instead.
        /// </summary>
        public UserModel GetOneUserByUserNo(int userNo)
        {
            UserModel model = new UserModel();
            string sql = string.Format("select * from Users where UserNo={0}", userNo);
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            if (table.Rows.Count > 0)
            {
                model.UserNo = table.Rows[0]["UserNo"].ToString().ToInt();
                model.UserRole = table.Rows[0]["UserRole"].ToString().ToInt();
                model.UserGroupId = table.Rows[0]["UserGroupId"].ToString().ToInt();
                model.TelTypeId = table.Rows[0]["TelTypeId"].ToString().ToInt();
                model.SexualityId = table.Rows[0]["SexualityId"].ToString().ToInt();
                model.PassWord = table.Rows[0]["PassWord"].ToString().ToNotNullString();
                model.Human_name = table.Rows[0]["Human_name"].ToString().ToNotNullString();
                model.DigtialPassId = table.Rows[0]["DigtialPassId"].ToString().ToInt();
                model.DepartmentNo = table.Rows[0]["DepartmentNo"].ToString().ToInt();
                model.BirthDay = table.Rows[0]["BirthDay"].ToString().ToDateTime();
                model.Alias = table.Rows[0]["Alias"].ToString().ToNotNullString();
                return model;
            }
            return null;
        }

        /// <summary>
        /// Returns true when at least one Users row has this number and exactly this password,
        /// compared as stored. A null password is treated as an empty string, and single quotes are
        /// doubled so the value stays inside its literal. The number is written inside quotes,
        /// which leaves the database to compare it with UserNo.
        /// </summary>
        public bool IsCanLog(int userNo, string passWord)
        {
            string sql = string.Format("select * from Users where UserNo='{0}' and PassWord='{1}'", userNo, (passWord ?? "").Replace("'", "''"));
            if (this.sqlHelper.UnlinkSingleTableQuery(sql).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same mapping as GetAllUsers, limited to one department. A department with no
        /// users gives null.
        /// </summary>
        public List<UserModel> GetAllUserByDep(int departmentNo)
        {
            string sql = string.Format("select * from Users where DepartmentNo={0}", departmentNo);
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            List<UserModel> list = new List<UserModel>();
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    UserModel item = new UserModel();
                    item.UserNo = table.Rows[i]["UserNo"].ToString().ToInt();
                    item.UserRole = table.Rows[i]["UserRole"].ToString().ToInt();
                    item.UserGroupId = table.Rows[i]["UserGroupId"].ToString().ToInt();
                    item.TelTypeId = table.Rows[i]["TelTypeId"].ToString().ToInt();
                    item.SexualityId = table.Rows[i]["SexualityId"].ToString().ToInt();
                    item.PassWord = table.Rows[i]["PassWord"].ToString().ToNotNullString();
                    item.Human_name = table.Rows[i]["Human_name"].ToString().ToNotNullString();
                    item.DigtialPassId = table.Rows[i]["DigtialPassId"].ToString().ToInt();
                    item.DepartmentNo = table.Rows[i]["DepartmentNo"].ToString().ToInt();
                    item.BirthDay = table.Rows[i]["BirthDay"].ToString().ToDateTime();
                    item.Alias = table.Rows[i]["Alias"].ToString().ToNotNullString();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Loads every user, with the same mapping and the same null-on-empty rule as GetAllUsers.
        /// </summary>
        public List<UserModel> GetAllUser()
        {
            string sql = "select * from Users";
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            List<UserModel> list = new List<UserModel>();
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    UserModel item = new UserModel();
                    item.UserNo = table.Rows[i]["UserNo"].ToString().ToInt();
                    item.UserRole = table.Rows[i]["UserRole"].ToString().ToInt();
                    item.UserGroupId = table.Rows[i]["UserGroupId"].ToString().ToInt();
                    item.TelTypeId = table.Rows[i]["TelTypeId"].ToString().ToInt();
                    item.SexualityId = table.Rows[i]["SexualityId"].ToString().ToInt();
                    item.PassWord = table.Rows[i]["PassWord"].ToString().ToNotNullString();
                    item.Human_name = table.Rows[i]["Human_name"].ToString().ToNotNullString();
                    item.DigtialPassId = table.Rows[i]["DigtialPassId"].ToString().ToInt();
                    item.DepartmentNo = table.Rows[i]["DepartmentNo"].ToString().ToInt();
                    item.BirthDay = table.Rows[i]["BirthDay"].ToString().ToDateTime();
                    item.Alias = table.Rows[i]["Alias"].ToString().ToNotNullString();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }
    }
}
