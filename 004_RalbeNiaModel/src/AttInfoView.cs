/*
 * Holds one attendance row that combines person fields (UserNo, DepartmentNo, Human_name) with a
 * department name and the record's time and machine fields. Each value is a plain get/set property
 * over a private backing field. No property validates or converts its value, so a new instance
 * carries 0 for ints, null for strings and DateTime.MinValue for Time until each is set.
 */
using System;

namespace RalbeNia.Model
{
    public class AttInfoView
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
        private string _DeptName;

        public string DeptName
        {
            get { return _DeptName; }
            set { _DeptName = value; }
        }
        private string _Human_name;

        public string Human_name
        {
            get { return _Human_name; }
            set { _Human_name = value; }
        }
        // Time,TMNo,TMLoc,Type,TimeInterval,IsPass
        private DateTime _Time;

        public DateTime Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        private string _TMNo;

        public string TMNo
        {
            get { return _TMNo; }
            set { _TMNo = value; }
        }
        private string _TMLoc;

        public string TMLoc
        {
            get { return _TMLoc; }
            set { _TMLoc = value; }
        }
        private int _Type;

        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// TimeInterval is a string here, while AttdanInfoModel.TimeInterval is an int, so moving a
        /// value between the two needs an explicit conversion.
        /// </summary>
        private string _TimeInterval;
        public string TimeInterval
        {
            get { return _TimeInterval; }
            set { _TimeInterval = value; }
        }

        /// <summary>
        /// IsPass is a string rather than a bool, and any text is accepted.
        /// </summary>
        private string _IsPass;
        public string IsPass
        {
            get { return _IsPass; }
            set { _IsPass = value; }
        }
    }
}
