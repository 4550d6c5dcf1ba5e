/*
 * Drives the coupler from a live connection to a StandIn controller and checks that it reports
 * every resource and both simulated calls. The coupler wraps a data provider built on that
 * connection, and its three events fill lists that the test reads once two sessions have ended.
 * The expected sessions come from ControllerStandIn's simulated messages, so the comparison is
 * with what the controller sent.
 */
using System.Collections.Generic;
using System.Linq;
using SytaDor.Connections;
using SytaDor.rtd;
using XRC9000WpfLib.Rtd.DataProviders;
using XRC9000WpfLib.Rtd.Models;
using Xunit;

namespace SollaTra.Tests
{
    public class RtdTests
    {
        [Fact]
        public void NetConnProviderFeedsTheCouplerWhatTheControllerSends()
        {
            using (StandIn standIn = new StandIn())
            {
                // Set before anything connects. The wait below allows up to 10 s, which is 200
                // polls of 50 ms, for two sessions to end.
                standIn.Controller.RtdIntervalMs = 20;
                MelderiaNetConnection conn = standIn.Connect();
                RtdNetConnDataProvider provider = new RtdNetConnDataProvider(conn);
                RtdDataCoupler coupler = new RtdDataCoupler(provider);
                List<RtdResourceModel> resources = new List<RtdResourceModel>();
                List<RtdSessionModel> added = new List<RtdSessionModel>();
                List<RtdSessionModel> ended = new List<RtdSessionModel>();
                // Each list is locked both here and where it is read, so an addition from the
                // event's thread never overlaps a read from the test thread.
                coupler.ResourceAdded += r => { lock (resources) resources.Add(r); };
                coupler.SessionAdded += s => { lock (added) added.Add(s); };
                coupler.SessionEnded += s => { lock (ended) ended.Add(s); };

                coupler.Start();
                StandIn.WaitFor(() => { lock (ended) return ended.Count >= 2; }, "two calls ended");
                coupler.Stop();

                lock (resources)
                {
                    // One resource is expected per peer and slot pair, so the count is the product
                    // of the two constants.
                    Assert.Equal(ControllerStandIn.ControllerStandIn.RTD_PEERS * ControllerStandIn.ControllerStandIn.RTD_SLOTS, resources.Count);
                    Assert.Contains(resources, r => r.RepeaterPeerId == 3 && r.RepeaterSlot == 2);
                }
                for (int call = 0; call < 2; call++)
                {
                    // Messages 0 and 5 are expected to be new-session messages: call 0 reads index
                    // 0 and call 1 reads index 5. The cast throws if either index holds another
                    // message type.
                    CyritraNewSessionRtd sent = (CyritraNewSessionRtd)ControllerStandIn.ControllerStandIn.SimulatedRtdMessage(call * 5);
                    RtdSessionModel session;
                    lock (added)
                    {
                        // Single fails on a missing session and also on a duplicate session id.
                        session = added.Single(s => s.SessionId.Equals(sent.SessionId));
                    }
                    Assert.Equal(sent.SourceId, session.SourceId);
                    Assert.Equal(sent.TargetId, session.TargetId);
                    // The sent RepeaterId is compared with the model's RepeaterPeerId.
                    Assert.Equal(sent.RepeaterId, session.RepeaterPeerId);
                    lock (ended)
                    {
                        Assert.Contains(ended, s => s.SessionId.Equals(sent.SessionId));
                    }
                }
            }
        }
    }
}
