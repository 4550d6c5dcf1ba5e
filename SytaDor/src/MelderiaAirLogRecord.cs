using System.IO;
using Trident;

namespace SytaDor
{
    /// <summary>
    /// One call in the site's air-time log: when it started (Java milliseconds), who talked to
    /// whom and how long the channel was in use. On the wire and on disk: the 64-bit start time,
    /// the 24-bit source and target ids and the 32-bit duration in milliseconds.
    /// </summary>
    public class MelderiaAirLogRecord
    {
        public long StartTime;
        public int SourceId;
        public int TargetId;
        public long DurationMs;

        public void Encode(Stream os)
        {
            ByteShift.PutUint64((ulong)StartTime, os);
            ByteShift.PutUint24InBuf(SourceId, os);
            ByteShift.PutUint24InBuf(TargetId, os);
            ByteShift.PutUint32(DurationMs, os);
        }

        public void Decode(Stream ios)
        {
            StartTime = (long)ByteShift.GetUint64(ios);
            SourceId = ByteShift.GetUint24FromBuf(ios);
            TargetId = ByteShift.GetUint24FromBuf(ios);
            DurationMs = ByteShift.GetUint32(ios);
        }
    }
}
