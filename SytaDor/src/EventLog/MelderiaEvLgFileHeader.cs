using System.IO;
using Trident;

namespace SytaDor.EventLog
{
    /// <summary>
    /// The header of an event log file from encoder version 1 on: the magic DA 7A BA 53 and the
    /// 16-bit encoder version. Version 0 files have no header; Decode gives version 0 for them.
    /// </summary>
    public class MelderiaEvLgFileHeader
    {
        private static readonly byte[] MAGIC =
        {
            (byte)MelderiaEventFactoryVersion1.MagicNumberBytes.BYTE_1, (byte)MelderiaEventFactoryVersion1.MagicNumberBytes.BYTE_2,
            (byte)MelderiaEventFactoryVersion1.MagicNumberBytes.BYTE_3, (byte)MelderiaEventFactoryVersion1.MagicNumberBytes.BYTE_4
        };

        public int EncoderVersion { get; set; }

        public void Encode(Stream os)
        {
            os.Write(MAGIC, 0, MAGIC.Length);
            ByteShift.PutUint16(EncoderVersion, os);
        }

        public void Decode(Stream ios)
        {
            EncoderVersion = 0;
            foreach (byte b in MAGIC)
            {
                if (ios.ReadByte() != b)
                {
                    return;
                }
            }
            EncoderVersion = ByteShift.GetUint16(ios);
        }
    }
}
