/*
 * Carries one attendance record with its fields in the order listed below, each as a get/set
 * property over a private field with no validation. Time defaults to DateTime.MinValue and each
 * string to null until it is assigned. Several fields share names with AttInfoView, but not always
 * their types.
 */
using System;

namespace RalbeNia.Model
{
    public class AttdanInfoModel
    {
        // No,TMNo,EnNo,Name,GMNo,Type,Action,Time,TimeInterval,IsPass

        private int _No;

        public int No
        {
            get { return _No; }
            set { _No = value; }
        }
        private string _TMNo;

        public string TMNo
        {
            get { return _TMNo; }
            set { _TMNo = value; }
        }
        /// <summary>
        /// EnNo is an int. AttInfoView has no EnNo and identifies the person by UserNo instead.
        /// </summary>
        private int _EnNo;

        public int EnNo
        {
            get { return _EnNo; }
            set { _EnNo = value; }
        }
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private int _GMNo;

        public int GMNo
        {
            get { return _GMNo; }
            set { _GMNo = value; }
        }

        private int _Type;

        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private int _Action;

        public int Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        private DateTime _Time;

        public DateTime Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        /// <summary>
        /// TimeInterval is an int here but a string in AttInfoView.TimeInterval.
        /// </summary>
        private int _TimeInterval;

        public int TimeInterval
        {
            get { return _TimeInterval; }
            set { _TimeInterval = value; }
        }

        private string _IsPass;

        public string IsPass
        {
            get { return _IsPass; }
            set { _IsPass = value; }
        }
    }
}
