/*
 * Loads every row of the MachineInfo table into MachineModel items, keeping MachineNo, MachineLoc
 * and MachineId as strings.
 */
namespace RalbeNia.BLL
{
    using RalbeNia.Model;
    using Common;
    using DataBaseHelper;
    using System.Collections.Generic;
    using System.Data;

    public class MachineBLL
    {
        private Class_SqlDataBaseHelperService sqlHelper = new Class_SqlDataBaseHelperService();

        /// <summary>
        /// Returns null, not an empty list, when MachineInfo has no rows; otherwise returns one
        /// item per row, in the order the query returns them.
        /// </summary>
        public List<MachineModel> GetAllMachine()
        {
            string sql = "select * from MachineInfo";
            List<MachineModel> list = new List<MachineModel>();
            DataTable table = this.sqlHelper.UnlinkSingleTableQuery(sql);
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    MachineModel item = new MachineModel();
                    item.MachineNo = table.Rows[i]["MachineNo"].ToString().ToNotNullString();
                    item.MachineLoc = table.Rows[i]["MachineLoc"].ToString().ToNotNullString();
                    item.MachineId = table.Rows[i]["MachineId"].ToString().ToNotNullString();
                    list.Add(item);
                }
                return list;
            }
            return null;
        }
    }
}
