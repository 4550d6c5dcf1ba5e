// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Threading;

namespace ControllerStandIn
{
    public partial class Session
    {
        /// <summary>
        /// The Fast GPS feed, while the program tracks the report channels.
        /// </summary>
        public Timer FgpsFeed { get; set; }

        /// <summary>
        /// The last frame (ControllerState.FgpsStep) the program was told of.
        /// </summary>
        public long FgpsStep { get; set; }
    }
}
