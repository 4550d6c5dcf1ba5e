/*
 * Round-trips messages through MelderiaNetMsgBuilder. One test encodes an FGPS frame report and a
 * token response, feeds the joined bytes back in two uneven pieces, and checks the fields and
 * message ids. The other test encodes a default instance of every concrete message type the
 * visitor interface names and decodes it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SytaDor;
using SytaDor.Fgps;
using SytaDor.auth;
using Xunit;

namespace SollaTra.Tests
{
    public class WireTests
    {
        [Fact]
        public void MessageReadBackInTwoPiecesKeepsFieldsAndId()
        {
            CyritraFgpsFrameReport sent = new CyritraFgpsFrameReport { Superframe = new MelderiaFgpsSuperframe() };
            sent.Superframe.Header = new MelderiaFgpsSuperframeHeader
            {
                Repeater = 5, Slot = 2, FrameIndex = 3, FrameType = FgpsFrameType.Thirty_Sec,
                HeaderFlags = FgpsHeaderFlag.Reallocating, StartTime = new DateTime(2026, 12, 14, 10, 0, 0), TotalWindows = 70
            };
            // One window with 4 requests and 3 responses is placed in frame 3, so GetFrame(3)
            // below finds it.
            sent.Superframe.AddFrameWindow(3, new MelderiaFgpsWindow { Suid = 0xABCDEF, WindowNumber = 4, FrameNumber = 3, Flags = MelderiaFgpsWindowFlags.Bsi, NumberOfRequests = 4, NumberOfResponses = 3 });
            // The token has characters outside ASCII and the version is null, to check that both
            // survive decoding.
            CyritraTokenResponse token = new CyritraTokenResponse { Token = "tök€n", TokenIssued = true, NetworkManagerVersion = null };

            MelderiaNetMsgBuilder builder = new MelderiaNetMsgBuilder();
            byte[] wire = builder.Encode(sent).Concat(builder.Encode(token)).ToArray();
            // The first piece, a third of both messages, is expected to hold no whole message, so
            // the first Read returns false and the second must finish both.
            int cut = wire.Length / 3;

            MelderiaNetMsgBuilder reader = new MelderiaNetMsgBuilder();
            Assert.False(reader.Read(wire, 0, cut));
            Assert.True(reader.Read(wire, cut, wire.Length - cut));
            List<MelderiaNetMsg> got = reader.All().ToList();

            CyritraFgpsFrameReport report = Assert.IsType<CyritraFgpsFrameReport>(got[0]);
            Assert.Equal(sent.MessageId, report.MessageId);
            Assert.Equal(5, report.Superframe.Header.Repeater);
            Assert.Equal(FgpsHeaderFlag.Reallocating, report.Superframe.Header.HeaderFlags);
            Assert.Equal(sent.Superframe.Header.StartTime, report.Superframe.Header.StartTime);
            MelderiaFgpsWindow window = Assert.Single(report.Superframe.GetFrame(3));
            Assert.Equal(0xABCDEF, window.Suid);
            // The expected 75 fits 3 responses out of 4 requests as a percentage.
            Assert.Equal(75, window.SuccessRate);
            CyritraTokenResponse tokenBack = Assert.IsType<CyritraTokenResponse>(got[1]);
            Assert.Equal("tök€n", tokenBack.Token);
            Assert.Null(tokenBack.NetworkManagerVersion);
            Assert.True(tokenBack.TokenIssued);
        }

        [Fact]
        public void EveryMessageTypeRoundTrips()
        {
            MelderiaNetMsgBuilder builder = new MelderiaNetMsgBuilder();
            // Message types are taken from the first parameter of each visitor method, and each
            // must have a public parameterless constructor for Activator.CreateInstance.
            foreach (Type type in typeof(IMelderiaNetMsgElementVisitor).GetMethods().Select(m => m.GetParameters()[0].ParameterType)
                .Where(t => typeof(MelderiaNetMsg).IsAssignableFrom(t) && !t.IsAbstract))
            {
                MelderiaNetMsg msg = (MelderiaNetMsg)Activator.CreateInstance(type);
                Assert.True(builder.Read(builder.Encode(msg)), type.Name);
                MelderiaNetMsg back = builder.Next();
                Assert.IsType(type, back);
                Assert.Equal(msg.MessageId, back.MessageId);
            }
        }
    }
}
