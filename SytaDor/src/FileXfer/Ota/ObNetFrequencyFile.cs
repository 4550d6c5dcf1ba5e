/*
 * OTA file of type 0x02 that decodes a file header for its type and then a network id from one
 * 16-bit value.
 */
using System.IO;
using SytaDor.Util;
using Trident;

namespace SytaDor.FileXfer.Ota
{
    public class ObNetFrequencyFile : ObOtaFile
    {
        private TridentFileHeader fileHeader = new TridentFileHeader();
        public const int FILE_TYPE = 0x02;

        private int fileNetworkId;

        #region Public properties

        public override TridentFileHeader FileHeader
        {
            get { return this.fileHeader; }
        }

        public override int FileType
        {
            get
            {
                return FILE_TYPE;
            }
        }

        public int FileNetworkId
        {
            get
            {
                return fileNetworkId;
            }
        }

        #endregion Public properties

        #region Methods

        protected override void DecodeFileHeader( Stream stream )
        {
            // Passes FileType so that the header decode uses this class's type value.
            this.fileHeader.Decode( FileType, stream );
        }

        public override void Decode( Stream stream )
        {
            base.Decode( stream );

            // Reads after base.Decode has consumed its part of the stream and keeps the upper 12
            // bits, so 0x1234 becomes 0x123.
            fileNetworkId = ByteShift.GetUint16( stream ) >> 4;
        }

        #endregion Methods
    }
}
