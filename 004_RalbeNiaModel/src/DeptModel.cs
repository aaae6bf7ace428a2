/*
 * Pairs an integer DeptNo with its DeptName string, whose name and type match
 * AttInfoView.DeptName.
 */
namespace RalbeNia.Model
{
    public class DeptModel
    {
        private int _DeptNo;

        public int DeptNo
        {
            get { return _DeptNo; }
            set { _DeptNo = value; }
        }


        private string _DeptName;

        public string DeptName
        {
            get { return _DeptName; }
            set { _DeptName = value; }
        }

    }
}
