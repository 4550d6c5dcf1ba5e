using System.IO.Compression;

using Trident;

namespace SytaDor.FileXfer.Ota
{
    /// <summary>
    /// Specialization of file type to handle the extended firmware types used in XRC 2000, XRT
    /// </summary>
    public class ObFirmwareFileParadise : ObFirmwareFileEnhanced
    {

        /// <summary>
        /// A constant to denote the differentiation between the EH firmware types
        /// </summary>
        public const int FILE_TYPE = 0x11;  // 17

        /// <summary>
        /// Just the constant value defined above...
        /// </summary>
        public override int FileType
        {
            get { return FILE_TYPE; }
        }
    }
}
