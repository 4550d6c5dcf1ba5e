// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using SytaDor;
using SytaDor.Xri;

namespace ControllerStandIn
{
    /// <summary>
    /// The logs: the air-time log comes in its reply; the event log and the XRI's call log are
    /// downloads (see ControllerStandIn.FileXfer.cs) opened by their requests. Clearing the logs
    /// (one message for the CP air-time log and the XRI call log) empties the controller's own.
    /// </summary>
    public partial class ControllerStandIn
    {
        private MelderiaNetMsg Handle(Session session, CyritraAirLoggerGet request)
        {
            return new CyritraAirLoggerReturn { Log = State.AirLogFile() };
        }

        private MelderiaNetMsg Handle(Session session, CyritraAirLoggerClear request)
        {
            if (State.IsXri)
            {
                lock (State.XriCalls)
                {
                    State.XriCalls.Clear();
                }
            }
            else
            {
                lock (State.AirLog)
                {
                    State.AirLog.Clear();
                }
            }
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraEventLogInfo request)
        {
            return new CyritraEventLogInfoResp { Count = State.EventCount, Size = State.EventLogFile().Length };
        }

        private MelderiaNetMsg Handle(Session session, CyritraEventLogGet request)
        {
            return ServeFile("EventLog", State.EventLogFile());
        }

        private MelderiaNetMsg Handle(Session session, CyritraXriCallLogRequest request)
        {
            return ServeFile("CallLog", State.XriCallLogFile());
        }
    }
}
