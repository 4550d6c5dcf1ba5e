// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.IO;
using SytaDor;
using SytaDor.UserRole;

namespace ControllerStandIn
{
    /// <summary>
    /// The site configuration (Settings > Configuration and Backup): a saved configuration
    /// replaces ControllerState.Config and is what CyritraGetConfig returns next. Only an ADMIN or
    /// a MANAGER may change it.
    /// </summary>
    public partial class ControllerStandIn
    {
        private MelderiaNetMsg Handle(Session session, CyritraSaveConfig request)
        {
            if (State.UserRole != UserRolesEnum.ADMIN && State.UserRole != UserRolesEnum.MANAGER)
            {
                return new CyritraNak { NakReasonCode = NAK_NO_PRIVILEGE };
            }
            MelderiaConfig saved = new MelderiaConfig(new MemoryStream(request.config));
            State.Config.Clear();
            foreach (string name in saved.Names)
            {
                State.Config[name] = saved[name];
            }
            return new CyritraAck();
        }
    }
}
