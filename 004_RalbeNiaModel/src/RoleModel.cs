/*
 * Describes a role as an integer id, a name and an integer RolePrivilege value, each stored in a
 * private field behind a plain get/set property.
 */
namespace RalbeNia.Model
{
    public class RoleModel
    {
        // RoleId,RoleName,RolePrivilege

        private int _RoleId;

        public int RoleId
        {
            get { return _RoleId; }
            set { _RoleId = value; }
        }
        private string _RoleName;

        public string RoleName
        {
            get { return _RoleName; }
            set { _RoleName = value; }
        }
        /// <summary>
        /// Any int is accepted, and this class defines no meaning or range for the value.
        /// </summary>
        private int _RolePrivilege;

        public int RolePrivilege
        {
            get { return _RolePrivilege; }
            set { _RolePrivilege = value; }
        }
    }
}
