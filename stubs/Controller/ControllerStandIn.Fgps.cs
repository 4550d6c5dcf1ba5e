// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using SytaDor;
using SytaDor.Fgps;

namespace ControllerStandIn
{
    /// <summary>
    /// The Fast GPS history file is served as a download of its file type (see
    /// ControllerStandIn.FileXfer.cs); clearing the logs empties it.
    /// </summary>
    public partial class ControllerStandIn
    {
        private MelderiaNetMsg Handle(Session session, CyritraFgpsHistDataClear request)
        {
            lock (State.ServedFiles)
            {
                State.ServedFiles[ControllerState.FGPS_HISTORY_FILE_TYPE] = new byte[0];
            }
            return new CyritraAck();
        }
    }
}
