// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Net.Sockets;

namespace ControllerStandIn
{
    public partial class Session
    {
        /// <summary>
        /// Ends the connection from the controller's side, as a restart does: the program sees it
        /// closed, and Requests ends.
        /// </summary>
        public void Drop()
        {
            client.Client.Shutdown(SocketShutdown.Both);
        }
    }
}
