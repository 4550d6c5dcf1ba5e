using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SytaDor;
using SytaDor.Connections;
using SytaDor.Fgps;
using SytaDor.FileXfer;
using Trident;
using Xunit;
using static SollaTra.Tests.FormRunner;

namespace SollaTra.Tests
{
    [Collection("Main window")]
    public class FgpsHistoryTests
    {
        [Fact]
        public void HistoryDownloadsDecodesAndExportsOneCsvRowPerWindow()
        {
            using (StandIn standIn = new StandIn())
            {
                MelderiaNetConnection conn = standIn.Connect();
                CyritraFileXferHdr header = RequestHistoryHeader(conn.Con);
                // A file larger than one block makes the transfer run through more than one block.
                Assert.True(header.FileSize > ControllerStandIn.ControllerStandIn.BLOCK_SIZE, "more than one block");

                ManualResetEventSlim done = new ManualResetEventSlim();
                long packetBytes = 0;
                TempFile file;
                using (FileTransfer transfer = new FileTransfer(conn.Con, header, FileTransfer.FILE_DEST_TYPES.TempFile))
                {
                    // Summing the bytes of each packet lets the test check below that no block was
                    // lost or repeated.
                    transfer.PacketReceived += (bytes, length) => packetBytes += bytes;
                    transfer.TransferCompleted += () => done.Set();
                    transfer.Start();
                    Assert.True(done.Wait(10000));
                    Assert.True(transfer.TransferSuccessful);
                    file = transfer.DownloadTempFile;
                }
                Assert.Equal((long)header.FileSize, packetBytes);

                using (file)
                {
                    MelderiaFgpsHistDataFile history = new MelderiaFgpsHistDataFile(new MelderiaConfig(new MemoryStream(standIn.State.ConfigBlob())));
                    using (FileStream input = new FileStream(file.FilePath, FileMode.Open, FileAccess.Read))
                    {
                        Assert.True(history.Decode(input, CancellationToken.None));
                    }
                    Assert.Equal(2, history.Superframes.Count);
                    Assert.Equal(new DateTime(2026, 1, 1, 9, 0, 0, DateTimeKind.Utc), history.Superframes[1].Header.StartTime.ToUniversalTime());

                    MemoryStream csv = new MemoryStream();
                    Assert.True(new MelderiaFgpsHistDataExporterCsv().Export(history, csv, CancellationToken.None));
                    // Empty entries are dropped, so a trailing newline adds no line.
                    string[] lines = Encoding.UTF8.GetString(csv.ToArray()).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                    // One header row plus one row per window: 2 superframes x 16 frames x 3
                    // windows gives 96 rows, so 97 lines.
                    Assert.Equal(1 + 2 * 16 * 3, lines.Length);
                    Assert.Equal(MelderiaFgpsHistDataExportColsCsvExt.GetHeaderRow(), lines[0]);
                    // Network 100, site 1, superframe 2 of repeater 1 slot 1, 3 windows, 30 s frames;
                    // the last window of frame 16: SUID 1003, in a call, 2 requests, 1 answered.
                    string[] last = lines.Last().Split(',');
                    // Column index 2 is left unchecked: Take(2) reads the first two columns and
                    // Skip(3) resumes at the fourth.
                    Assert.Equal(new[] { "100", "1" }, last.Take(2));
                    Assert.Equal(new[] { "1", "1", "3", "30", "450", "16", "3", "1003", MelderiaFgpsWindowFlags.RadioInCall.Description(), "2", "1", "1" }, last.Skip(3));
                }
            }
        }

        /// <summary>
        /// Fast GPS historical data > Clear logs in the main window, answered Yes, clears the site's
        /// history and says so.
        /// </summary>
        [Fact]
        public void ClearLogsEmptiesTheSitesHistory()
        {
            using (StandIn standIn = new StandIn())
            {
                string message = null;
                RunWindow(new Main(standIn.StartLine()), form =>
                {
                    Main main = (Main)form;
                    PumpUntil(() => main.SelectedConnection != null, "site selected");
                    // AnswerMessages gives the Yes answer, and the text it returns is checked
                    // below against the success key.
                    message = AnswerMessages(main, () => Click(main, "clearLogsToolStripMenuItem_FgpsLog"), DialogResult.Yes);
                });

                Assert.Equal("@FgpsDataLogsClearSuccess", message);
                Assert.Empty(standIn.State.ServedFiles[ControllerStandIn.ControllerState.FGPS_HISTORY_FILE_TYPE]);
            }
        }

        /// <summary>
        /// As the historical-data window asks: the header comes back with the request's id.
        /// </summary>
        private static CyritraFileXferHdr RequestHistoryHeader(MelderiaConnection con)
        {
            CyritraFileXferReq request = new CyritraFileXferReq { FileType = ControllerStandIn.ControllerState.FGPS_HISTORY_FILE_TYPE };
            CyritraFileXferHdr header = null;
            ManualResetEventSlim received = new ManualResetEventSlim();
            // Only the header answering this request, matched by MessageId, is kept; other
            // messages on the connection pass by.
            CyritraHandler handler = (sender, msg) =>
            {
                if (msg is CyritraFileXferHdr && msg.MessageId.Equals(request.MessageId))
                {
                    header = (CyritraFileXferHdr)msg;
                    received.Set();
                }
            };
            // The handler is attached before Send so a fast reply is not missed, and it is removed
            // after the wait so it does not outlive the call.
            con.CyritraReceived += handler;
            con.Send(request);
            Assert.True(received.Wait(10000));
            con.CyritraReceived -= handler;
            return header;
        }
    }
}
