/*
 * Pairs a person's UserNo, Human_name and DepartmentNo with an integer AttdanInfoCount, all as
 * unchecked get/set properties.
 */
namespace RalbeNia.Model
{
    public class AttdanInfoCheckModel
    {
        private int _UserNo;

        public int UserNo
        {
            get { return _UserNo; }
            set { _UserNo = value; }
        }
        private string _Human_name;

        public string Human_name
        {
            get { return _Human_name; }
            set { _Human_name = value; }
        }
        private int _DepartmentNo;

        public int DepartmentNo
        {
            get { return _DepartmentNo; }
            set { _DepartmentNo = value; }
        }
        /// <summary>
        /// The count starts at 0, and nothing here increments it or keeps it non-negative, so the
        /// caller must set the final count.
        /// </summary>
        private int _AttdanInfoCount;

        public int AttdanInfoCount
        {
            get { return _AttdanInfoCount; }
            set { _AttdanInfoCount = value; }
        }
    }
}
