/*
 * Checks that the multi-file event log converter merges logs written by two encoder versions into
 * one file with the same events. Each event is encoded with its own version, and the parts are
 * packed into one input file. The converter runs asynchronously and signals when its output temp
 * file is ready; that file is then decoded with the parser its header selects.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SytaDor.EventLog;
using Trident;
using Xunit;

namespace SollaTra.Tests
{
    public class SytaDorTests
    {
        [Fact]
        public void EventLogOfTwoVersionsConvertsToOneFileWithTheSameEvents()
        {
            // One event per encoder version. The timestamps differ so that order and values can be
            // compared.
            List<MelderiaEvent> events = new List<MelderiaEvent>
            {
                new MelderiaLoginEvent { userName = "admin", TimeStamp = 1765700000000 },
                new MelderiaEmergencyEvent { SrcId = 0x123456, TgtId = 42, TimeStamp = 1765700001000 }
            };
            MemoryStream v0 = new MemoryStream();
            // The version 0 encoder takes the first event and version 1 takes the second.
            new MelderiaEventFactoryVersion0().Encode(events.Take(1).ToList(), v0);
            MemoryStream v1 = new MemoryStream();
            new MelderiaEventFactoryVersion1().Encode(events.Skip(1).ToList(), v1);
            MemoryStream multi = new MemoryStream();
            // Layout: a uint16 part count, then each part as a uint32 length followed by its
            // bytes. Here that is 2, len(v0), v0, len(v1), v1.
            ByteShift.PutUint16(2, multi);
            foreach (MemoryStream part in new[] { v0, v1 })
            {
                ByteShift.PutUint32(part.Length, multi);
                part.WriteTo(multi);
            }
            string input = Path.GetTempFileName();
            File.WriteAllBytes(input, multi.ToArray());

            MelderiaEvLgMultiFileConverter converter = new MelderiaEvLgMultiFileConverter();
            ManualResetEventSlim ended = new ManualResetEventSlim();
            TempFile output = null;
            // The handler keeps the output file and releases the wait.
            converter.FileConversionEndedEvent += (s, e) => { output = e.OutputTempFile; ended.Set(); };
            converter.Start(input);
            // Waits up to 10 s; a timeout fails the test.
            Assert.True(ended.Wait(10000));

            List<MelderiaEvent> back = new List<MelderiaEvent>();
            using (FileStream fs = File.OpenRead(output.FilePath))
            {
                MelderiaEventFactory parser = MelderiaEventFactoryFactory.GetEventParser(fs);
                // Both parts come out under the version 1 encoder.
                Assert.Equal(MelderiaEventFactoryVersion1.EV_LG_ENCODER_VERSION, parser.EncoderVersion);
                while (fs.Position < fs.Length)
                {
                    MelderiaEvent ev = parser.DecodeEvent(fs);
                    // Null results are skipped; the loop stops at the end of the file.
                    if (ev != null)
                    {
                        back.Add(ev);
                    }
                }
            }
            // Each event becomes one string of type, details and timestamp, so order, count and
            // values must all match.
            Assert.Equal(events.Select(e => e.EventType + e.Details + e.TimeStamp), back.Select(e => e.EventType + e.Details + e.TimeStamp));
            // The login event's user name must be kept, not just its details.
            Assert.Equal("admin", ((MelderiaLoginEvent)back[0]).userName);
        }
    }
}
