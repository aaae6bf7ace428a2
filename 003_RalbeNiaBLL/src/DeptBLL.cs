/*
 * Lists departments from the Department table as DeptModel objects, mapping DepartmentNo to DeptNo
 * and DepartmentName to DeptName.
 */
using RalbeNia.Model;
using Common;
using DataBaseHelper;
using System.Collections.Generic;
using System.Data;

namespace RalbeNia.BLL
{
    public class DeptBLL
    {
        private Class_SqlDataBaseHelperService sqlHelper = new Class_SqlDataBaseHelperService();

        public List<DeptModel> GetAllDeptName()
        {
            string sql = "select * from Department";
            List<DeptModel> list = new List<DeptModel>();
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            // When there are no departments, the method returns null instead of an empty list,
            // like the other readers.
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DeptModel item = new DeptModel();
                    item.DeptNo = table.Rows[i]["DepartmentNo"].ToString().ToInt();
                    item.DeptName = table.Rows[i]["DepartmentName"].ToString().ToNotNullString();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }
    }
}
