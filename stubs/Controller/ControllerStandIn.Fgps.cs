// STAND-IN for the radio-network controller (a device); see ControllerStandIn.cs.
using System.Linq;
using System.Threading;
using SytaDor;
using SytaDor.Fgps;

namespace ControllerStandIn
{
    /// <summary>
    /// Fast GPS tracking: after CyritraFgpsStart the program gets the report channels, then, at
    /// every frame, the channels that end and begin and a report of the frame of each channel, until
    /// CyritraFgpsStop. It may ask for a frame of the current superframe again and for the channel of
    /// a subscriber. The Fast GPS history file is served as a download of its file type (see
    /// ControllerStandIn.FileXfer.cs); clearing the logs empties it.
    /// </summary>
    public partial class ControllerStandIn
    {
        private MelderiaNetMsg Handle(Session session, CyritraFgpsStart request)
        {
            StopFgps(session);
            long step = State.FgpsStep;
            session.FgpsStep = step;
            session.FgpsFeed = new Timer(state => SendFgpsFrames(session), null, State.FgpsFramePeriodMs, State.FgpsFramePeriodMs);
            return new CyritraFgpsChannelResp
            {
                ResponseHeaders = State.FgpsChannelsAt(step).Select(channel => State.FgpsHeader(channel, step, FgpsHeaderFlag.None)).ToList()
            };
        }

        private MelderiaNetMsg Handle(Session session, CyritraFgpsStop request)
        {
            StopFgps(session);
            return new CyritraAck();
        }

        /// <summary>
        /// A frame of the superframe running on the channel, up to the current one; anything else
        /// is refused (a NAK without a reason).
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraFgpsFrameRequest request)
        {
            long step = State.FgpsStep;
            long frame = step % MelderiaFgpsSuperframe.FRAME_COUNT;
            FgpsReportChannel channel = State.FgpsChannelsAt(step).FirstOrDefault(c => c.Repeater == request.Repeater && c.Slot == request.Slot);
            if (channel == null || request.Frame < 0 || request.Frame > frame)
            {
                return new CyritraNak();
            }
            return State.FgpsFrameReport(channel, step - frame + request.Frame, FgpsHeaderFlag.None);
        }

        /// <summary>
        /// The channel and window of the subscriber; a subscriber on no channel is refused.
        /// </summary>
        private MelderiaNetMsg Handle(Session session, CyritraFgpsFindUserRequest request)
        {
            foreach (FgpsReportChannel channel in State.FgpsChannelsAt(State.FgpsStep))
            {
                int window = System.Array.IndexOf(channel.Suids, request.SuId);
                if (request.SuId != 0 && window >= 0)
                {
                    return new CyritraFgpsFindUserResponse
                    {
                        SuId = request.SuId, Repeater = channel.Repeater, Slot = channel.Slot, WindowIndex = window, FrameType = FgpsFrameType.Thirty_Sec
                    };
                }
            }
            return new CyritraNak();
        }

        private MelderiaNetMsg Handle(Session session, CyritraFgpsHistDataClear request)
        {
            lock (State.ServedFiles)
            {
                State.ServedFiles[ControllerState.FGPS_HISTORY_FILE_TYPE] = new byte[0];
            }
            return new CyritraAck();
        }

        /// <summary>
        /// Every frame since the last one sent: at the start of a superframe the channels that end
        /// are removed and those that begin are added, and the report of frame 0 clears the
        /// superframe; then each channel's frame is reported.
        /// </summary>
        private void SendFgpsFrames(Session session)
        {
            lock (session)
            {
                if (session.FgpsFeed == null || !Sessions.Contains(session))
                {
                    StopFgps(session);
                    return;
                }
                for (long step = session.FgpsStep + 1; step <= State.FgpsStep; step++)
                {
                    bool isFirstFrame = step % MelderiaFgpsSuperframe.FRAME_COUNT == 0;
                    if (isFirstFrame)
                    {
                        var before = State.FgpsChannelsAt(step - 1);
                        var now = State.FgpsChannelsAt(step);
                        foreach (FgpsReportChannel channel in before.Except(now))
                        {
                            session.Send(new CyritraFgpsChannelRemoved
                            {
                                Repeater = channel.Repeater, Slot = channel.Slot, RemoveReason = CyritraFgpsChannelRemoved.FgpsChRemoveReason.ALL_USERS_DEALLOCATED_OR_DISCONNECTED
                            });
                        }
                        foreach (FgpsReportChannel channel in now.Except(before))
                        {
                            session.Send(new CyritraFgpsChannelAdded { Header = State.FgpsHeader(channel, step, FgpsHeaderFlag.None) });
                        }
                    }
                    foreach (FgpsReportChannel channel in State.FgpsChannelsAt(step))
                    {
                        session.Send(State.FgpsFrameReport(channel, step, isFirstFrame ? FgpsHeaderFlag.CLEAR_AND_RESET : FgpsHeaderFlag.None));
                    }
                    session.FgpsStep = step;
                }
            }
        }

        private static void StopFgps(Session session)
        {
            lock (session)
            {
                if (session.FgpsFeed != null)
                {
                    session.FgpsFeed.Dispose();
                    session.FgpsFeed = null;
                }
            }
        }
    }
}
