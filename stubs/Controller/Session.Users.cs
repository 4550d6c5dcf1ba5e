// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Collections.Generic;

namespace ControllerStandIn
{
    public partial class Session
    {
        private readonly HashSet<int> reservedUnitIds = new HashSet<int>();

        /// <summary>
        /// The ids CyritraNewUser/CyritraNewGroup gave this program and it has neither added nor
        /// given back; lock the controller's UnitRecords while using it.
        /// </summary>
        public HashSet<int> ReservedUnitIds
        {
            get { return reservedUnitIds; }
        }
    }
}
