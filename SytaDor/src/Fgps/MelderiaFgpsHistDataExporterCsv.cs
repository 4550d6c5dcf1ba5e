/*
 * Writes a decoded history file as CSV. Export walks every superframe, each of its FRAME_COUNT
 * frames, and every window in those frames, and turns each window into one row through GetRow.
 * GetRow formats each value with the invariant culture and escapes it. Cancellation is checked
 * once per superframe, and progress is raised after each one.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace SytaDor.Fgps
{
    /// <summary>
    /// One header row, then one row per window in the columns of MelderiaFgpsHistDataExportColsCsv.
    /// Frame and window numbers are one-based, as the tracking window shows them; FrameType is the
    /// frame length in seconds and FrameInterval the frame's start in seconds from the superframe's
    /// start.
    /// </summary>
    public class MelderiaFgpsHistDataExporterCsv : MelderiaFgpsHistDataExporter
    {
        private const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public override string DefaultExtension
        {
            get { return ".csv"; }
        }

        public override string DefaultFileDescription
        {
            get { return "CSV File"; }
        }

        public override bool Export(MelderiaFgpsHistDataFile dataFile, Stream output, CancellationToken ct)
        {
            // No byte order mark is written. The last argument leaves output open for the caller,
            // as Export's contract promises.
            StreamWriter writer = new StreamWriter(output, new UTF8Encoding(false), 4096, true);
            try
            {
                writer.WriteLine(MelderiaFgpsHistDataExportColsCsvExt.GetHeaderRow());

                int count = dataFile.Superframes.Count;
                for (int i = 0; i < count; i++)
                {
                    // This is checked only between superframes, so rows already written stay in
                    // output and are flushed by the finally block.
                    if (ct.IsCancellationRequested)
                    {
                        return false;
                    }

                    MelderiaFgpsSuperframe superframe = dataFile.Superframes[i];
                    for (int frame = 0; frame < MelderiaFgpsSuperframe.FRAME_COUNT; frame++)
                    {
                        foreach (MelderiaFgpsWindow window in superframe.GetFrame(frame))
                        {
                            writer.WriteLine(GetRow(dataFile.Config, superframe.Header, window));
                        }
                    }

                    // Progress is one-based: with 40 superframes, the first raises (1, 40) and the
                    // last raises (40, 40).
                    RaiseExportProgress(i + 1, count);
                }
            }
            finally
            {
                // The writer is never disposed, so this flush, which runs both on completion and
                // on cancellation, is what pushes out the buffered tail rows.
                writer.Flush();
            }

            return true;
        }

        private static string GetRow(MelderiaConfig config, MelderiaFgpsSuperframeHeader header, MelderiaFgpsWindow window)
        {
            // The result is 0 for any frame type other than Thirty_Sec, which makes the FrameType
            // and FrameInterval columns 0.
            int frameSeconds = GetFrameSeconds(header.FrameType);

            // Example with 30-second frames: FrameNumber 2 and WindowNumber 0 give an interval of
            // 60, frame 3 and window 1.
            object[] values =
            {
                config.LOCAL_NET_ID,
                config.LOCAL_SITE_ID,
                header.StartTime.ToString(DATE_FORMAT, CultureInfo.InvariantCulture),
                header.Repeater,
                header.Slot,
                header.TotalWindows,
                frameSeconds,
                window.FrameNumber * frameSeconds,
                window.FrameNumber + 1,
                window.WindowNumber + 1,
                window.Suid,
                window.Flags.Description(),
                window.NumberOfRequests,
                window.NumberOfResponses,
                window.MissedReports
            };

            return string.Join(",", values.Select(value => Escape(string.Format(CultureInfo.InvariantCulture, "{0}", value))));
        }

        private static int GetFrameSeconds(FgpsFrameType frameType)
        {
            int seconds = 0;

            switch (frameType)
            {
                case FgpsFrameType.Thirty_Sec:
                    seconds = 30;
                    break;
            }

            return seconds;
        }

        /// <summary>
        /// Quotes a field that holds a comma, a quote or a line break, doubling its quotes.
        /// </summary>
        private static string Escape(string field)
        {
            // Example: the text He said "hi" comes out as "He said ""hi""".
            if (field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return field;
            }

            return "\"" + field.Replace("\"", "\"\"") + "\"";
        }
    }
}
