using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SytaDor.Util;
using Trident;

namespace SytaDor.Fgps
{
    /// <summary>
    /// A site's Fast GPS history file: superframes one after another, each written big-endian as
    /// <code>
    /// u16 Repeater, u16 Slot, u16 FrameIndex, u16 FrameType, u16 HeaderFlags,
    /// u64 StartTime (ms since 1970-01-01 UTC), u16 TotalWindows,
    /// then 16 frames, each: u16 window count, and per window
    ///     u16 WindowNumber, u24 Suid, u16 Flags, u16 NumberOfRequests, u16 NumberOfResponses.
    /// </code>
    /// A window's FrameNumber is the position of its frame. The site's configuration names the
    /// network and site the file comes from.
    /// </summary>
    public class MelderiaFgpsHistDataFile
    {
        private static readonly DateTime JAVA_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public MelderiaFgpsHistDataFile(MelderiaConfig config)
        {
            Config = config;
            Superframes = new List<MelderiaFgpsSuperframe>();
        }

        /// <summary>
        /// Raised after each superframe read; Progress and Max are in bytes.
        /// </summary>
        public event EventHandler<HistoricalDataFileProgressEventArgs> DecodeProgress;

        public MelderiaConfig Config { get; private set; }

        public List<MelderiaFgpsSuperframe> Superframes { get; private set; }

        /// <summary>
        /// Reads superframes up to the end of the stream. Returns false when cancelled; a file that
        /// ends inside a superframe throws EndOfStreamException.
        /// </summary>
        public bool Decode(Stream input, CancellationToken ct)
        {
            Superframes.Clear();
            long length = input.Length;

            while (input.Position < length)
            {
                if (ct.IsCancellationRequested)
                {
                    return false;
                }

                Superframes.Add(DecodeSuperframe(input));

                EventHandler<HistoricalDataFileProgressEventArgs> handler = DecodeProgress;
                if (handler != null)
                {
                    handler(this, new HistoricalDataFileProgressEventArgs(input.Position, length));
                }
            }

            return true;
        }

        public void Encode(Stream output)
        {
            foreach (MelderiaFgpsSuperframe superframe in Superframes)
            {
                EncodeSuperframe(superframe, output);
            }
        }

        private static MelderiaFgpsSuperframe DecodeSuperframe(Stream input)
        {
            MelderiaFgpsSuperframe superframe = new MelderiaFgpsSuperframe();
            MelderiaFgpsSuperframeHeader header = superframe.Header;

            header.Repeater = ByteShift.GetUint16(input);
            header.Slot = ByteShift.GetUint16(input);
            header.FrameIndex = ByteShift.GetUint16(input);
            header.FrameType = (FgpsFrameType)ByteShift.GetUint16(input);
            header.HeaderFlags = (FgpsHeaderFlag)ByteShift.GetUint16(input);
            header.StartTime = DateTimeHelper.JavaTimeToDateTime((long)ByteShift.GetUint64(input));
            header.TotalWindows = ByteShift.GetUint16(input);

            for (int frame = 0; frame < MelderiaFgpsSuperframe.FRAME_COUNT; frame++)
            {
                int windowCount = ByteShift.GetUint16(input);
                for (int i = 0; i < windowCount; i++)
                {
                    MelderiaFgpsWindow window = new MelderiaFgpsWindow { FrameNumber = frame };
                    window.WindowNumber = ByteShift.GetUint16(input);
                    window.Suid = ByteShift.GetUint24FromBuf(input);
                    window.Flags = (MelderiaFgpsWindowFlags)ByteShift.GetUint16(input);
                    window.NumberOfRequests = ByteShift.GetUint16(input);
                    window.NumberOfResponses = ByteShift.GetUint16(input);
                    superframe.AddFrameWindow(frame, window);
                }
            }

            return superframe;
        }

        private static void EncodeSuperframe(MelderiaFgpsSuperframe superframe, Stream output)
        {
            MelderiaFgpsSuperframeHeader header = superframe.Header;

            ByteShift.PutUint16(header.Repeater, output);
            ByteShift.PutUint16(header.Slot, output);
            ByteShift.PutUint16(header.FrameIndex, output);
            ByteShift.PutUint16((int)header.FrameType, output);
            ByteShift.PutUint16((int)header.HeaderFlags, output);
            ByteShift.PutUint64((ulong)(header.StartTime.ToUniversalTime() - JAVA_EPOCH).TotalMilliseconds, output);
            ByteShift.PutUint16(header.TotalWindows, output);

            for (int frame = 0; frame < MelderiaFgpsSuperframe.FRAME_COUNT; frame++)
            {
                MelderiaFgpsFrame windows = superframe.GetFrame(frame);
                ByteShift.PutUint16(windows.Count, output);
                foreach (MelderiaFgpsWindow window in windows)
                {
                    ByteShift.PutUint16(window.WindowNumber, output);
                    ByteShift.PutUint24InBuf(window.Suid, output);
                    ByteShift.PutUint16((int)window.Flags, output);
                    ByteShift.PutUint16(window.NumberOfRequests, output);
                    ByteShift.PutUint16(window.NumberOfResponses, output);
                }
            }
        }
    }
}
