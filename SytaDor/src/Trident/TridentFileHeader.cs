using System.IO;

namespace Trident
{
    /// <summary>
    /// The fixed header in front of a file sent over the air: the version and the length of the
    /// body that follows, each a big-endian 32-bit number. The file type byte before it has been
    /// read already and is handed in.
    /// </summary>
    public class TridentFileHeader
    {
        public int FileType { get; protected set; }
        public long Version { get; protected set; }
        public long BodyLength { get; protected set; }

        public virtual void Decode(int fileType, Stream stream)
        {
            FileType = fileType;
            Version = ByteShift.GetUint32(stream);
            BodyLength = ByteShift.GetUint32(stream);
        }
    }

    /// <summary>
    /// The header of the enhanced firmware files: the plain header, then the CRC-32 of the body
    /// and a CRC-16 of the header bytes before it (the type byte included).
    /// </summary>
    public class TridentFileHeaderEnhanced : TridentFileHeader
    {
        private byte[] headerBytes = new byte[0];

        public long FileCrc { get; private set; }
        public int FileHeaderCrc { get; private set; }

        public override void Decode(int fileType, Stream stream)
        {
            base.Decode(fileType, stream);
            FileCrc = ByteShift.GetUint32(stream);
            FileHeaderCrc = ByteShift.GetUint16(stream);

            MemoryStream ms = new MemoryStream();
            ms.WriteByte((byte)fileType);
            ByteShift.PutUint32(Version, ms);
            ByteShift.PutUint32(BodyLength, ms);
            ByteShift.PutUint32(FileCrc, ms);
            headerBytes = ms.ToArray();
        }

        public int CalculateFileHeaderCrc()
        {
            return ByteShift.GetCrc16CCITT(headerBytes);
        }
    }
}
