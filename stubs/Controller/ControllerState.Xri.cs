// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Text;

namespace ControllerStandIn
{
    public partial class ControllerState
    {
        /// <summary>
        /// The XRI configuration as the program saves it (the program's XriConfiguration XML).
        /// </summary>
        public byte[] XriConfig { get; set; } = Encoding.UTF8.GetBytes("<XriConfiguration><Alias>XRI</Alias></XriConfiguration>");
    }
}
