using RalbeNia.Model;
using System.Collections.Generic;

namespace RalbeNia.BLL
{
    public class DeptBLL
    {
        /// <summary>
        /// Always returns null; callers must handle null.
        /// </summary>
        public List<DeptModel> GetAllDeptName()
        {
            return null;
        }
    }
}
