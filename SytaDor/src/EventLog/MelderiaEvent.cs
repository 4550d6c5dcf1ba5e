using System.IO;
using Trident;

namespace SytaDor.EventLog
{
    /// <summary>
    /// One record of the controller's event log. Each subclass gives its type id (EV_TYPE), its
    /// texts and its body; the factories frame the body into a log file.
    /// </summary>
    public abstract class MelderiaEvent
    {
        /// <summary>
        /// When the event happened, in Java milliseconds (see DateTimeHelper).
        /// </summary>
        public long TimeStamp;

        public abstract int EventType { get; }
        public abstract string Title { get; }
        public abstract string Details { get; }

        public abstract void EncodeBody(Stream os);
        public abstract void DecodeBody(Stream ios);

        /// <summary>
        /// The version 0 record: the 16-bit type, the 64-bit time stamp, the 16-bit body length,
        /// then the body.
        /// </summary>
        public void EncodeLegacy(Stream os)
        {
            MemoryStream body = new MemoryStream();
            EncodeBody(body);
            ByteShift.PutUint16(EventType, os);
            ByteShift.PutUint64((ulong)TimeStamp, os);
            ByteShift.PutUint16((int)body.Length, os);
            os.Write(body.ToArray(), 0, (int)body.Length);
        }

        /// <summary>
        /// Reads a version 0 record whose type has been read already.
        /// </summary>
        public void DecodeLegacy(Stream ios)
        {
            TimeStamp = (long)ByteShift.GetUint64(ios);
            byte[] body = new byte[ByteShift.GetUint16(ios)];
            ByteShift.ReadInput(ios, body, 0, body.Length);
            DecodeBody(new MemoryStream(body));
        }
    }
}
