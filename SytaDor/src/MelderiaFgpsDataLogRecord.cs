/*
 * Parses a list of archive file names from a 16-bit entry count followed by strings, read until
 * the stream ends. The byte-array overload wraps the data in a MemoryStream and delegates to the
 * stream overload.
 */
using System.Collections.Generic;
using System.Text;
using System.IO; 
using Trident;

namespace SytaDor
{
    public class MelderiaFgpsDataLogRecord
    {

        public List<ArchiveFiles> af = new List<ArchiveFiles>();
        /// <summary>
        /// This field is static, so each parse overwrites one count shared by all callers; the loop
        /// ignores it and reads until Position reaches Length.
        /// </summary>
        public static int noEntries;
    
        public class ArchiveFiles
        {
            public string fileName = "";
        }

        public static List<MelderiaFgpsDataLogRecord.ArchiveFiles> ParseFiles(byte[] recs)
        {
            MemoryStream ms = new MemoryStream(recs);
            return ParseFiles(ms);
        }


        public static List<MelderiaFgpsDataLogRecord.ArchiveFiles> ParseFiles(Stream s)
        {
            List<MelderiaFgpsDataLogRecord.ArchiveFiles> tempListFiles = new List<MelderiaFgpsDataLogRecord.ArchiveFiles>();
            MelderiaFgpsDataLogRecord.noEntries = (int)ByteShift.GetUint16(s);
            while (s.Position != s.Length)
            {
                MelderiaFgpsDataLogRecord.ArchiveFiles tFidA = new MelderiaFgpsDataLogRecord.ArchiveFiles();
                tFidA.fileName = StringByteShift.GetString(s);
                tempListFiles.Add(tFidA);
            }
            return tempListFiles;
        }
    }
}
