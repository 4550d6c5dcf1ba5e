/*
 * Holds the controller's ADCC settings and turns them into a fixed-order binary record with Encode
 * and back with Decode. The record starts with the 64-bit Version, and Decode reads the later
 * fields only when the stored version reaches the value at which each field was added. Encode and
 * Decode must list the fields in the same order, since the record has no tags or lengths apart
 * from the SUID pool count. Two static helpers convert between a text form such as "1-3,7" and the
 * integer list kept in SuidPool, both bounded by POOL_ID_MIN_VAL and POOL_ID_MAX_VAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Trident;
using SytaDor.Util;

namespace SytaDor.Adcc
{
    /// <summary>
    /// Fields are public and mutable; a new instance carries the defaults below, and these stay in
    /// place for any field that Decode skips for an older record.
    /// </summary>
    public class AdccConfiguration
    {
        /// <summary>
        /// Written first by Encode; it is greater than every threshold checked in Decode, so
        /// decoding this class's own output reads every field.
        /// </summary>
        public const UInt64 Version = 73464968956674048;

        public bool EnableUserAuthentication = false;
        public bool EnableAirtimeFarming = true;

        public long AtrDownloadInterval = 60000;
        public List<int> SuidPool = new List<int>();
        public static int POOL_ID_MIN_VAL = 1;
        /// <summary>
        /// Ids are written in three bytes each, so this upper bound keeps values accepted by
        /// GetIntegerRange within 24 bits.
        /// </summary>
        public static int POOL_ID_MAX_VAL = 16776351; // 0xfffc9f

        public bool DeleteAirtimeFileAfterDownload = true;
        public bool EnableClientAtrDownload = true;
        public bool EnableClientAtrStreaming = true;

        public int ClientTcpControlPort = 10001;
        public int ClientUdpStartPort = 7700;

        public long PRIVATE_CALL_TIMER_MS = 5000; // only supported as from 72057594038976587
        public long QUEUE_CALL_TIMEOUT_MS = 30000; // same here

        public int GlobalTalkpathMax = 0;
        public int XriTcpListenPort = 36000;
        public int Xrt_Call_End_Hang_Time_Adjustment = 1000;

        /// <summary>
        /// Layout: 8-byte version, auth flag byte, 2-byte pool count, 3 bytes per pool id, farming
        /// flag, 4-byte interval, three flag bytes, two 2-byte ports, two 4-byte timers, 2-byte
        /// hang time, 2-byte listen port.
        /// </summary>
        public void Encode(Stream os)
        {
            ByteShift.PutUint64(Version, os);

            os.WriteByte((byte)((EnableUserAuthentication) ? 1 : 0));

            // The count is cast to UInt16, so a pool of more than 65535 ids writes a wrapped count
            // while every id is still written.
            ByteShift.PutUint16((UInt16)SuidPool.Count, os);
            foreach (var item in SuidPool)
            {
                ByteShift.PutUint24InBuf(item, os);
            }

            os.WriteByte((byte)((EnableAirtimeFarming) ? 1 : 0));
            // Longs and ints are narrowed by cast, so values above the field width keep only their
            // low bits (a port of 70000 becomes 4464).
            ByteShift.PutUint32((UInt32)AtrDownloadInterval, os);
            os.WriteByte((byte)((DeleteAirtimeFileAfterDownload) ? 1 : 0));

            os.WriteByte((byte)((EnableClientAtrDownload) ? 1 : 0));
            os.WriteByte((byte)((EnableClientAtrStreaming) ? 1 : 0));
            ByteShift.PutUint16((ushort)ClientTcpControlPort, os);
            ByteShift.PutUint16((ushort)ClientUdpStartPort, os);

            // 72057594038976587 onwards
            ByteShift.PutUint32((uint)PRIVATE_CALL_TIMER_MS, os);
            ByteShift.PutUint32((uint)QUEUE_CALL_TIMEOUT_MS, os);

            // 72620543993053349
            ByteShift.PutUint16((ushort)Xrt_Call_End_Hang_Time_Adjustment, os);

            // 73464968921481727
            ByteShift.PutUint16((ushort)XriTcpListenPort, os);
        }

        /// <summary>
        /// Expects the stream positioned at the start of a record written by Encode; ver is the
        /// writer's Version and decides how many trailing fields are present.
        /// </summary>
        public void Decode(Stream ios)
        {
            var ver = ByteShift.GetUint64(ios);

            // Only a byte equal to 1 gives true; 0, any other value, or -1 from ReadByte at end of
            // stream gives false.
            EnableUserAuthentication = ((ios.ReadByte() == 1) ? true : false);

            int suidPoolCount = ByteShift.GetUint16(ios);

            for (int i = 0; i < suidPoolCount; i++)
            {
                // Ids are appended to whatever SuidPool already holds, so decoding into a used
                // instance keeps its earlier entries.
                SuidPool.Add(ByteShift.GetUint24FromBuf(ios));
            }

            EnableAirtimeFarming = ((ios.ReadByte() == 1) ? true : false);

            AtrDownloadInterval = ByteShift.GetUint32(ios);
            DeleteAirtimeFileAfterDownload = ((ios.ReadByte() == 1) ? true : false);
            EnableClientAtrDownload = ((ios.ReadByte() == 1) ? true : false);
            EnableClientAtrStreaming = ((ios.ReadByte() == 1) ? true : false);
            ClientTcpControlPort = ByteShift.GetUint16(ios);
            ClientUdpStartPort = ByteShift.GetUint16(ios);

            // For a record whose version is below a threshold, the fields of that block are not
            // read and keep their current values.
            if (ver >= 72057594038976587) // 72057594038976587 onwards
            {
                PRIVATE_CALL_TIMER_MS = ByteShift.GetUint32(ios);
                QUEUE_CALL_TIMEOUT_MS = ByteShift.GetUint32(ios);
            }

            if (ver >= 72620543993053349) // 72620543993053349 onwards
            {
                Xrt_Call_End_Hang_Time_Adjustment = ByteShift.GetUint16(ios);
            }

            if (ver >= 73464968921481727) // 73464968921481727 onwards
            {
                XriTcpListenPort = ByteShift.GetUint16(ios);
            }
        }

        /// <summary>
        /// Parses comma-separated ids and dash ranges; "1-3,7" gives [1,2,3,7]. An empty string
        /// gives an empty list, and int.Parse throws on any non-numeric part.
        /// </summary>
        public static List<int> GetIntegerRange(string s)
        {
            List<int> ret = new List<int>();

            if (s.Length > 0)
            {
                string[] vals = s.Split(',');

                foreach (var val in vals)
                {
                    // Only the first two parts of a dash split are used, so "2-4-9" reads as 2 to
                    // 4.
                    if (val.Contains("-"))
                    {
                        string[] rangeVals = val.Split('-');
                        // The bounds are checked on each step: a range whose end exceeds
                        // POOL_ID_MAX_VAL or whose start is below POOL_ID_MIN_VAL adds nothing at
                        // all, e.g. "0-5" gives no ids rather than 1 to 5.
                        for (int i = int.Parse(rangeVals[0]), max = int.Parse(rangeVals[1]); (i <= max && max <= POOL_ID_MAX_VAL && i >= POOL_ID_MIN_VAL); i++)
                        {
                            ret.Add(i);
                        }
                    }
                    else
                    {
                        var single = int.Parse(val);
                        // Single values outside the pool bounds are dropped silently instead of
                        // raising an error.
                        if (single <= POOL_ID_MAX_VAL && single >= POOL_ID_MIN_VAL)
                        {
                            ret.Add(single);
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Inverse of GetIntegerRange: sorts the caller's list in place, then joins runs with a
        /// dash; [1,2,3,7] gives "1-3,7" and an empty list gives "".
        /// </summary>
        public static string GetRangeString(List<int> list)
        {
            StringBuilder builder = new StringBuilder();

            list.Sort();

            var rangeCounter = 0;
            bool isSingleSub = false;

            for (int i = 0; i < list.Count; i++)
            {
                // The first element is written as is; every later element is compared with its
                // predecessor.
                if (!isSingleSub)
                {
                    builder.Append(list[i]);
                    isSingleSub = true;
                    continue;
                }

                // A gap closes any open run with its last value before adding the new one; for
                // [1,2,3,7], at 7 the builder holds "1" and gets "-3" then ",7".
                if (list[i] - 1 != list[i - 1])
                {
                    if (rangeCounter > 0)
                    {
                        builder.Append("-" + list[i - 1]);
                        rangeCounter = 0;
                    }
                    builder.Append("," + list[i]);
                }
                else // is contiguous
                {
                    // At the end of the list a run is closed with a dash, but a pair of two
                    // contiguous values is written as "1,2", because the counter is still zero
                    // when the second one arrives.
                    if (i == list.Count - 1)
                    {
                        if (rangeCounter > 0)
                        {
                            builder.Append("-" + list[i]);
                        }
                        else
                        {
                            // Duplicates are not merged: [3,3] fails the contiguity test and gives
                            // "3,3".
                            builder.Append("," + list[i]);
                        }
                    }
                    else
                    {
                        rangeCounter++;
                    }
                }
            }

            return builder.ToString();
        }
    }
}
