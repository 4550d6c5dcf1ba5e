/*
 * Firmware file of type 1 whose header is a TridentFileHeader; DecodeFileHeader passes that type
 * to the header's own Decode, and Decode itself defers entirely to the base class.
 */
using Trident;
using System.IO;

namespace SytaDor.FileXfer.Ota
{
    public class ObFirmwareFileMatrix : ObFirmwareFile
    {
        public const int FILE_TYPE = 1;

        #region Implementation of the ObFirmwareFile abstract methods

        // abstract method implementations
        public override int FileType { get { return FILE_TYPE; } }
        /// <summary>
        /// The field initializer runs before any base constructor code, so the header object exists
        /// even if base code reads it during construction.
        /// </summary>
        public override TridentFileHeader FileHeader { get { return fileHeader; } }

        protected override void DecodeFileHeader(Stream stream)
        {
            fileHeader.Decode(FileType, stream);
        }

        #endregion Implementation of the ObFirmwareFile abstract methods


        #region Overrides of ObFirmwareFile

        public override void Decode(Stream stream)
        {
            base.Decode(stream);
        }

        #endregion Overrides of ObFirmwareFile

        // content
        TridentFileHeader fileHeader = new TridentFileHeader();
    }
}
