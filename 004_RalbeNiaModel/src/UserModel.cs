/*
 * Holds one person's profile as get/set properties over private fields, with no validation or
 * conversion in any setter. UserNo, DepartmentNo and Human_name share names and types with the
 * same properties in AttInfoView and AttdanInfoCheckModel, so their values can be copied across
 * directly. Unset ints read 0, strings read null and BirthDay reads DateTime.MinValue.
 */
using System;

namespace RalbeNia.Model
{
    public class UserModel
    {
        private int _UserNo;

        public int UserNo
        {
            get { return _UserNo; }
            set { _UserNo = value; }
        }

        private int _DepartmentNo;

        public int DepartmentNo
        {
            get { return _DepartmentNo; }
            set { _DepartmentNo = value; }
        }

        private string _Human_name;

        public string Human_name
        {
            get { return _Human_name; }
            set { _Human_name = value; }
        }

        private string _Alias;

        public string Alias
        {
            get { return _Alias; }
            set { _Alias = value; }
        }

        private int _UserGroupId;

        public int UserGroupId
        {
            get { return _UserGroupId; }
            set { _UserGroupId = value; }
        }

        private int _SexualityId;

        public int SexualityId
        {
            get { return _SexualityId; }
            set { _SexualityId = value; }
        }

        private DateTime _BirthDay;

        public DateTime BirthDay
        {
            get { return _BirthDay; }
            set { _BirthDay = value; }
        }

        /// <summary>
        /// Stores the string exactly as assigned, and this class does no hashing or encoding of it.
        /// </summary>
        private string _PassWord;

        public string PassWord
        {
            get { return _PassWord; }
            set { _PassWord = value; }
        }
        private int _DigtialPassId;
        public int DigtialPassId
        {
            get { return _DigtialPassId; }
            set { _DigtialPassId = value; }
        }
        private int _TelTypeId;
        public int TelTypeId
        {
            get { return _TelTypeId; }
            set { _TelTypeId = value; }
        }
        /// <summary>
        /// UserRole is an int, matching the type of RoleModel.RoleId, but nothing here links the
        /// two.
        /// </summary>
        private int _UserRole;
        public int UserRole
        {
            get { return _UserRole; }
            set { _UserRole = value; }
        }

    }
}
