// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using SytaDor;
using SytaDor.Xri;

namespace ControllerStandIn
{
    /// <summary>
    /// The XRI configuration blob (the program's XriConfiguration XML): kept as the program saves
    /// it and returned on CyritraGetConfig when the stand-in is an XRI.
    /// </summary>
    public partial class ControllerStandIn
    {
        private MelderiaNetMsg Handle(Session session, CyritraXriSaveConfig request)
        {
            State.XriConfig = request.config;
            return new CyritraAck();
        }
    }
}
