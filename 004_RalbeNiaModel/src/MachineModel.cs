/*
 * Describes one machine with three string properties for number, location and id, none of which is
 * checked or trimmed when set.
 */
namespace RalbeNia.Model
{
    public class MachineModel
    {
        private string _MachineNo;

        public string MachineNo
        {
            get { return _MachineNo; }
            set { _MachineNo = value; }
        }


        private string _MachineLoc;

        public string MachineLoc
        {
            get { return _MachineLoc; }
            set { _MachineLoc = value; }
        }
        /// <summary>
        /// MachineId is a string like MachineNo, so it keeps exactly the text it is given.
        /// </summary>
        private string _MachineId;
        public string MachineId
        {
            get { return _MachineId; }
            set { _MachineId = value; }
        }
    }
}
