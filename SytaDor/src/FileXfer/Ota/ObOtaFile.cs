using System.IO;
using System.IO.Compression;

using Trident;

namespace SytaDor.FileXfer.Ota
{
    /// <summary>
    /// Superclass of all file types transfered over the OTA interface to the radio
    /// </summary>
    public abstract class ObOtaFile
    {
        /// <summary>
        /// Used to determine the structure of the file and the expectations of the radio
        /// </summary>
        public abstract int FileType
        {
            get;
        }

        /// <summary>
        /// The header object for the file transfer
        /// </summary>
        public abstract TridentFileHeader FileHeader
        {
            get;
        }

        /// <summary>
        /// Decode a stream and inflate a file structure from it.  This method throws no
        /// exceptions.  It is the responsibility of the decoder to provide this object,
        /// and the responsibility of the caller of this method to ensure that the proper file
        /// specialization is passed when the file is decoded
        /// </summary>
        /// <param name="stream">The source of the raw OTA update file</param>
        public virtual void Decode(Stream stream)
        {
            // The base class reads only the header; subclasses read the body as well.
            DecodeFileHeader(stream);
        }

        /// <summary>
        /// Perform the operation of decoding of the raw file header information
        /// Specializations must define how this is performed for their own structure
        /// </summary>
        /// <param name="stream">Input stream containing OTA udpdate raw data</param>
        protected abstract void DecodeFileHeader(Stream stream);
    }

    /// <summary>
    /// Handles the fixed size header structure for all firmware files
    /// </summary>
    public abstract class ObFirmwareFile : ObOtaFile
    {
    }

    /// <summary>
    /// Applies inflation to a firmware file after a common header structure
    /// </summary>
    public abstract class ObFirmwareFileEnhanced : ObFirmwareFile
    {
        /// <summary>
        /// The calculated CRC for the file body
        /// </summary>
        private long calculatedFileCrc;

        /// <summary>
        /// We are a firmware file
        /// </summary>
        public override TridentFileHeader FileHeader
        {
            get
            {
                return enhFileHeader;
            }
        }

        private TridentFileHeaderEnhanced enhFileHeader = new TridentFileHeaderEnhanced();

        /// <summary>
        /// Return true if the CRC checksum matches the one contained in the file
        /// </summary>
        /// <returns>True if the file header crc and file crc match the header information</returns>
        public bool IsAllCrcValid()
        {
            // The header check runs first and short-circuits, so the body CRC is compared only
            // when the header is valid.
            return IsValidFileHeaderCrc() && IsValidFileCrc();
        }

        /// <summary>
        /// The first check we do, on the leading header
        /// </summary>
        /// <returns>True if the header crc matches the header information</returns>
        public bool IsValidFileHeaderCrc()
        {
            int calc = enhFileHeader.CalculateFileHeaderCrc();
            return enhFileHeader.FileHeaderCrc == calc;
        }

        /// <summary>
        /// The combination of the above and this one cause the file to be completely
        /// sent to the radio
        /// </summary>
        /// <returns></returns>
        public bool IsValidFileCrc()
        {
            return enhFileHeader.FileCrc == calculatedFileCrc;
        }

        /// <summary>
        /// Copy the source data from the stream into the bytes of the enhanced header
        /// </summary>
        /// <param name="stream">The input stream from which to read raw bytes</param>
        protected override void DecodeFileHeader(Stream stream)
        {
            // The header layout depends on FileType, so each subclass must return the correct
            // constant.
            enhFileHeader.Decode(FileType, stream);
        }

        /// <summary>
        /// Handle getting all the data from the stream and validating the checksum
        /// </summary>
        /// <param name="stream">The source of the OTA update follows</param>
        public override void Decode(Stream stream)
        {
            // The header must be read first so that only the body bytes after it are included in
            // the CRC.
            base.Decode(stream);
            MemoryStream bk = new MemoryStream();
            int rd = 0;
            // Reads in 32 KB blocks until end of stream; the whole body is held in memory.
            byte[] buffer = new byte[1 << 15];
            while ((rd = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                bk.Write(buffer,0,rd);
            }

            // The 32-bit CRC covers everything after the header; IsValidFileCrc is meaningful only
            // after Decode.
            calculatedFileCrc = ByteShift.GetCrc32(bk.ToArray());
        }
    }
}
