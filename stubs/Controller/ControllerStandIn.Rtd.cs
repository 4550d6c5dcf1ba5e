// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System;
using System.Linq;
using System.Threading;
using SytaDor;
using SytaDor.rtd;
using SytaDor.Util.ComEnum;

namespace ControllerStandIn
{
    /// <summary>
    /// The real-time display feed. After CyritraWatchRtd the stand-in reports its repeater slots
    /// (peers 1 to 3, slots 1 and 2; peer 1 slot 1 is the control channel), then simulates one group
    /// call after the other on the traffic slots, one message each RtdIntervalMs: the session starts,
    /// gets its repeater, the source keys up and unkeys, and the session ends. CyritraUnwatchRtd
    /// stops the feed.
    /// </summary>
    public partial class ControllerStandIn
    {
        public const int RTD_PEERS = 3;
        public const int RTD_SLOTS = 2;

        public int RtdIntervalMs { get; set; } = 1000;

        private MelderiaNetMsg Handle(Session session, CyritraWatchRtd request)
        {
            StopRtd(session);
            for (int peer = 1; peer <= RTD_PEERS; peer++)
            {
                for (int slot = 1; slot <= RTD_SLOTS; slot++)
                {
                    session.Send(new CyritraResourceAddedRtd { RepeaterId = peer, RepeaterSlot = slot, PeerMode = RepeaterStatus.Idle });
                }
            }
            int step = 0;
            session.RtdFeed = new Timer(state => session.Send(SimulatedRtdMessage(step++)), null, RtdIntervalMs, RtdIntervalMs);
            return new CyritraAck();
        }

        private MelderiaNetMsg Handle(Session session, CyritraUnwatchRtd request)
        {
            StopRtd(session);
            return null;
        }

        private static void StopRtd(Session session)
        {
            if (session.RtdFeed != null)
            {
                session.RtdFeed.Dispose();
                session.RtdFeed = null;
            }
        }

        /// <summary>
        /// Message number step of the feed: call step / 5, phase step % 5. Call n uses traffic slot
        /// n of the (peer, slot) pairs after the control channel, source 1000 + n, target 2000 + n.
        /// </summary>
        public static MelderiaRtdMsg SimulatedRtdMessage(int step)
        {
            int call = step / 5;
            int traffic = 1 + call % (RTD_PEERS * RTD_SLOTS - 1);
            int peer = 1 + traffic / RTD_SLOTS;
            int slot = 1 + traffic % RTD_SLOTS;
            Tuuid sessionId = new Tuuid(BitConverter.GetBytes((long)call + 1).Concat(new byte[8]).ToArray());
            switch (step % 5)
            {
                case 0:
                    return new CyritraNewSessionRtd
                    {
                        RepeaterId = peer, RepeaterSlot = slot, SessionId = sessionId, SourceId = 1000 + call, TargetId = 2000 + call,
                        Priority = 4, SessionType = (int)CallRequestTypeEnum.GroupCall, SessionState = (int)SessionStateEnum.Alerting
                    };
                case 1:
                    return new CyritraSessionStateChange { RepeaterId = peer, RepeaterSlot = slot, SessionId = sessionId, SessionState = (int)SessionStateEnum.RepeaterAllocated };
                case 2:
                    return new CyritraKeyupRtd { RepeaterId = peer, RepeaterSlot = slot, SessionId = sessionId, SourceId = 1000 + call };
                case 3:
                    return new CyritraUnkeyRtd { RepeaterId = peer, RepeaterSlot = slot, SessionId = sessionId, SourceId = 1000 + call };
                default:
                    return new CyritraEndSessionRtd { RepeaterId = peer, RepeaterSlot = slot, SessionId = sessionId, ShutdownReason = (int)SessionShutdownEnum.NormalEnd };
            }
        }
    }
}
