/*
 * Drives a MelderiaFgpsRChTrackingController over one connection to a StandIn whose frame clock is
 * running. The test's handlers copy each added channel, frame update and removal into its own
 * list. Each list is locked wherever it is touched, because the handlers fill the lists while the
 * test reads them. The steps run in one order: start at frame 8 of a superframe, fill channel 1:2,
 * follow the reports and channel changes, look up subscribers, stop, then start again.
 */
using System.Collections.Generic;
using System.Linq;
using ControllerStandIn;
using SollaTra.Fgps.TrackingWindow;
using SytaDor.Connections;
using SytaDor.Fgps;
using Xunit;

namespace SollaTra.Tests
{
    public class FgpsTrackingTests
    {
        /// <summary>
        /// As the tracking window runs it: start, pick a channel and fill its missing frames, follow
        /// the reported frames and the channels that come and go, find a subscriber's channel, stop.
        /// </summary>
        [Fact]
        public void TrackingControllerFollowsTheControllerReportChannels()
        {
            using (StandIn standIn = new StandIn())
            {
                standIn.State.FgpsFramePeriodMs = 100;
                MelderiaNetConnection conn = standIn.Connect();
                MelderiaFgpsRChTrackingController controller = new MelderiaFgpsRChTrackingController(conn);
                List<MelderiaFgpsSuperframe> channels = new List<MelderiaFgpsSuperframe>();
                List<MelderiaFgpsFrameUpdatedEventArgs> updates = new List<MelderiaFgpsFrameUpdatedEventArgs>();
                List<MelderiaFgpsReportChRemovedEventArgs> removed = new List<MelderiaFgpsReportChRemovedEventArgs>();
                controller.ReportChAdded += (sender, e) => { lock (channels) channels.AddRange(e.SuperframeList); };
                controller.FrameUpdated += (sender, e) => { lock (updates) updates.Add(e); };
                controller.ReportChRemoved += (sender, e) => { lock (removed) removed.Add(e); };

                // Started halfway through a superframe, so the frames asked for are all of this one.
                StandIn.WaitFor(() => standIn.State.FgpsStep % MelderiaFgpsSuperframe.FRAME_COUNT == 8, "frame 8");
                // The step at which tracking starts. Frame 3 of this superframe was stepped at
                // startStep - 8 + 3, so a startStep of 28 gives step 23 for the expected report
                // below.
                long startStep = standIn.State.FgpsStep;
                Assert.Equal(MelderiaFgpsRChTrackingController.ControllerStartResponse.SUCCESS, controller.Start());
                MelderiaFgpsSuperframe superframe;
                lock (channels)
                {
                    // Channels are compared in order as "repeater:slot" strings, so the
                    // superframe's ToString must give that form.
                    Assert.Equal(standIn.State.FgpsChannelsAt(startStep).Select(c => c.Repeater + ":" + c.Slot), channels.Select(c => c.ToString()));
                    superframe = channels.Single(c => c.ToString() == "1:2");
                }

                // This asks for the frames the channel is missing; they arrive later, so the next
                // line waits for frame 3 to hold windows.
                controller.PopulateSuperframe(superframe);
                StandIn.WaitFor(() => superframe.GetFrame(3).Count > 0, "frame 3 filled");
                FgpsReportChannel first = standIn.State.FgpsChannels[0];
                MelderiaFgpsWindow[] expected = standIn.State.FgpsFrameReport(first, startStep - 8 + 3, FgpsHeaderFlag.None).Superframe.GetFrame(3).ToArray();
                MelderiaFgpsWindow[] requested = superframe.GetFrame(3).ToArray();
                // Windows are compared field by field and in order: Suid, SuccessRate and Flags.
                Assert.Equal(expected.Select(w => w.Suid), requested.Select(w => w.Suid));
                Assert.Equal(expected.Select(w => w.SuccessRate), requested.Select(w => w.SuccessRate));
                Assert.Equal(expected.Select(w => w.Flags), requested.Select(w => w.Flags));

                StandIn.WaitFor(() => { lock (updates) return updates.Any(u => u.Repeater == 1 && u.Slot == 2 && !u.IsSolicited && u.UpdatedFrame > 8); }, "a reported frame");
                StandIn.WaitFor(() => { lock (removed) return removed.Any(r => r.Repeater == 3 && r.Slot == 2); }, "channel 3:2 removed");
                lock (removed)
                {
                    Assert.Equal(CyritraFgpsChannelRemoved.FgpsChRemoveReason.ALL_USERS_DEALLOCATED_OR_DISCONNECTED, removed.First(r => r.Repeater == 3).RemoveReason);
                }
                // Two entries are expected, because the list keeps the first add as well as the
                // add that follows the removal.
                StandIn.WaitFor(() => { lock (channels) return channels.Count(c => c.ToString() == "3:2") == 2; }, "channel 3:2 added again");

                // Subscriber 2003 is expected on repeater 2, slot 1, while 4711 is on no channel.
                MelderiaFgpsRChTrackingController.FindSuperframeResult found = controller.FindSuperframeForSuid(2003);
                Assert.True(found.IsAssigned);
                Assert.Equal(new[] { 2, 1 }, new[] { found.Repeater, found.Slot });
                Assert.False(controller.FindSuperframeForSuid(4711).IsAssigned);

                Assert.True(controller.Stop());

                // Started again, it takes each report once.
                lock (updates) updates.Clear();
                Assert.Equal(MelderiaFgpsRChTrackingController.ControllerStartResponse.SUCCESS, controller.Start());
                StandIn.WaitFor(() => { lock (updates) return updates.Count(u => !u.IsSolicited) >= 4; }, "reported frames");
                lock (updates)
                {
                    // The first four unsolicited updates must give four different
                    // repeater:slot:frame keys. A report delivered twice after the restart would
                    // make two keys equal and drop the count below 4.
                    Assert.Equal(4, updates.Where(u => !u.IsSolicited).Take(4).Select(u => u.Repeater + ":" + u.Slot + ":" + u.UpdatedFrame).Distinct().Count());
                }
                Assert.True(controller.Stop());
            }
        }
    }
}
